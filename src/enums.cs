/*
 * Declares serializable enumerations whose members are named after camera views, dialogs and a
 * play or non-play state. Several appear two or three times under different names with identical
 * member lists, each numbered from zero in order.
 */
using System;

[Serializable]
public enum CameraAngles
{
    Normal,
    topview,
    steeringview,
    BackView,
}

[Serializable]
public enum Dialogs
{
    Success,
    Crashed,
    TimeOver,
    Paused,
    warning,
}

[Serializable]
public enum Dialogs1
{
    Success,
    Crashed,
    TimeOver,
    Paused,
    warning,
}

[Serializable]
public enum eCameraAngles
{
    Normal,
    topview,
    steeringview,
    BackView,
}

[Serializable]
public enum eDialogs
{
    Success,
    Crashed,
    TimeOver,
    Paused,
    warning,
}

[Serializable]
public enum egamestate
{
    play,
    nonplay,
}

[Serializable]
public enum gamestate
{
    play,
    nonplay,
}

[Serializable]
public enum gamestate1
{
    play,
    nonplay,
}
