/*
 * Reuses dumperTouchTracker's rules for the second truck. Each overridden property reads or writes
 * dumperscript1's statics instead of dumperscript's, so Begin, Update and End run unchanged on
 * that truck's buttons, gear and pedal values.
 */
using System;

/// <summary>
/// dumperTouchTracker on dumperscript1's pedals and gear toggle.
/// </summary>
[Serializable]
public class dumperTouchTracker1 : dumperTouchTracker
{
	/// <summary>
	/// The base constructor calls Begin and Update through the virtual properties, so even the
	/// first touch already reaches dumperscript1.
	/// </summary>
	public dumperTouchTracker1(UnityEngine.Touch firstTouch) : base(firstTouch)
	{
	}

	public override UnityEngine.Rect ForwardRect { get { return dumperscript1.btnForwardRect; } }
	public override UnityEngine.Rect BrakeRect { get { return dumperscript1.btnBrakeRect; } }
	public override UnityEngine.Rect ParkingRect { get { return dumperscript1.tglbtnParkingRect; } }
	public override bool ForwardPressed { set { dumperscript1.ForwardButtonPressed = value; } }
	public override bool BrakePressed { set { dumperscript1.BrakeButtonPressed = value; } }
	public override bool ParkingGear { get { return dumperscript1.isParkingGear; } set { dumperscript1.isParkingGear = value; } }
	public override float Drive { set { dumperscript1.simplevaue = value; } }
	public override float BrakeValue { set { dumperscript1.brakevaue = value; } }
}
