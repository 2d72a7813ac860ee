/*
 * Moves three linked objects from keyboard keys and on-screen repeat buttons: one object tilts
 * about its forward axis, another slides along world x, and the base turns about its up axis.
 * Update applies key input, then recomputes three limit flags from positions and rotations. OnGUI
 * reads the same flags to gate its buttons. Start has to run first, because it caches the screen
 * size used by every button rectangle and loads all textures and the lifting sound from Resources.
 */
using UnityEngine;

[System.Serializable]
public class j : MonoBehaviour
{
    public GameObject lefterrotation;

    public GameObject lefterposition;

    public GameObject @base;

    public GameObject uppercollider_area;

    public GameObject lowercollider_area;

    public GameObject uperlimit;

    public GameObject downlimit;

    public GameObject detactionobject;

    bool upper_boolean = true;

    /// <summary>
    /// False while the tilt sits at the lower collider's rotation. It blocks only the downward
    /// tilt, from the d key and the lower left button.
    /// </summary>
    bool lower_boolean = true;

    /// <summary>
    /// False while the detection object is within 0.3 on x of uperlimit. It blocks +x sliding from
    /// the h key and the upper right button.
    /// </summary>
    bool upperlimit_boolean = true;

    /// <summary>
    /// False while the detection object is within 0.2 on x of downlimit. It blocks -x sliding from
    /// the l key and the lower right button.
    /// </summary>
    bool downlimit_boolean = true;

    /// <summary>
    /// Degrees a second: times the frame's time, it is the angle passed to Rotate, so a held
    /// control turns the part as fast at any frame rate, with the axis sign choosing the direction.
    /// </summary>
    float rotationspeed = 4f;

    /// <summary>
    /// Screen width and height in pixels, read once in Start, so the layout keeps the startup size.
    /// At 1920 by 1080, the raise button starts at 1612.8, 702 and is 134.4 by 108.
    /// </summary>
    int w;

    int h;

    public GUIStyle AramLUpTexture;

    public GUIStyle AramLDownTexture;

    public GUIStyle AramLHUpTexture;

    public GUIStyle AramLHDownTexture;

    public GUIStyle bodyCLTexture;

    public GUIStyle bodyCRTexture;

    public Texture2D lengtexture;

    public Texture2D highttexture;

    public Texture2D movetexture;

    public AudioClip liftersound;

    /// <summary>
    /// Each style gets its own normal image, plus one image shared by its hover and pressed states.
    /// Both up/down pairs reuse the same files.
    /// </summary>
    public virtual void Start()
    {
        w = Screen.width;
        h = Screen.height;
        lengtexture = (Texture2D)Resources.Load("controlls/Length");
        highttexture = (Texture2D)Resources.Load("controlls/height");
        movetexture = (Texture2D)Resources.Load("controlls/move");
        liftersound = (AudioClip)Resources.Load("sound/Lifting");
        AramLUpTexture.normal.background = (Texture2D)Resources.Load("controlls/up");
        AramLUpTexture.hover.background = (Texture2D)Resources.Load("controlls/Top-Hov");
        AramLUpTexture.active.background = (Texture2D)Resources.Load("controlls/Top-Hov");
        AramLDownTexture.normal.background = (Texture2D)Resources.Load("controlls/down");
        AramLDownTexture.hover.background = (Texture2D)Resources.Load("controlls/Down-Hov");
        AramLDownTexture.active.background = (Texture2D)Resources.Load("controlls/Down-Hov");
        AramLHUpTexture.normal.background = (Texture2D)Resources.Load("controlls/up");
        AramLHUpTexture.hover.background = (Texture2D)Resources.Load("controlls/Top-Hov");
        AramLHUpTexture.active.background = (Texture2D)Resources.Load("controlls/Top-Hov");
        AramLHDownTexture.normal.background = (Texture2D)Resources.Load("controlls/down");
        AramLHDownTexture.hover.background = (Texture2D)Resources.Load("controlls/Down-Hov");
        AramLHDownTexture.active.background = (Texture2D)Resources.Load("controlls/Down-Hov");
        bodyCLTexture.normal.background = (Texture2D)Resources.Load("controlls/Left");
        bodyCLTexture.hover.background = (Texture2D)Resources.Load("controlls/left-Hov");
        bodyCLTexture.active.background = (Texture2D)Resources.Load("controlls/left-Hov");
        bodyCRTexture.normal.background = (Texture2D)Resources.Load("controlls/Right");
        bodyCRTexture.hover.background = (Texture2D)Resources.Load("controlls/Right-Hov");
        bodyCRTexture.active.background = (Texture2D)Resources.Load("controlls/Right-Hov");
    }

    /// <summary>
    /// Key moves run before the limit flags are recomputed, so each frame's moves are gated by the
    /// flags from the previous frame.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetKey("u"))
            lefterrotation.transform.Rotate(Vector3.forward, rotationspeed * Time.deltaTime);

        // Slides 0.5 units a second along world x, which is about 0.0083 per frame at 60 frames a
        // second.
        if (Input.GetKey("h") && upperlimit_boolean)
            lefterposition.transform.Translate(new Vector3(0.5f, 0, 0)
                    * Time.deltaTime, Space.World);

        if (Input.GetKey("l") && downlimit_boolean)
            lefterposition.transform.Translate(-new Vector3(0.5f, 0, 0)
                    * Time.deltaTime, Space.World);
       
        if (Input.GetKey("d") && lower_boolean)
            lefterrotation.transform.Rotate(-Vector3.forward,
                    rotationspeed * Time.deltaTime);

        if (Input.GetKey("."))
            @base.transform.Rotate(Vector3.up, rotationspeed * Time.deltaTime);

        if (Input.GetKey(","))
            @base.transform.Rotate(-Vector3.up, rotationspeed * Time.deltaTime);

        // transform.rotation is a quaternion, so this compares raw quaternion z components, not
        // angles, within 0.0003 either side.
        if (lefterrotation.transform.rotation.z <= lowercollider_area.transform.rotation.z + 0.0003f &&
            lefterrotation.transform.rotation.z >= lowercollider_area.transform.rotation.z - 0.0003f)
            lower_boolean = false;

        else
            lower_boolean = true;

        // The band is 0.4 wide, far more than the roughly 0.0083 a 60 fps frame moves, so lowering
        // halts inside it rather than stepping over it.
        if (detactionobject.transform.position.x <= downlimit.transform.position.x + 0.2f &&
            detactionobject.transform.position.x >= downlimit.transform.position.x - 0.2f)
        {
            print("reaced");
            downlimit_boolean = false;
        }

        else
            downlimit_boolean = true;

        // The upper band is wider, 0.3 either side of uperlimit.
        if (detactionobject.transform.position.x <= uperlimit.transform.position.x + 0.3f &&
            detactionobject.transform.position.x >= uperlimit.transform.position.x - 0.3f)
            upperlimit_boolean = false;

        else
            upperlimit_boolean = true;
    }

    public virtual void OnGUI()
    {
        crancontrolls();
    }

    public virtual void crancontrolls()
    {
        // These background images are drawn before the buttons, and their rectangles enclose them,
        // so the buttons sit on top.
        GUI.DrawTexture(new Rect(0.834f * w, 0.582f * h, 0.08f * w, 0.32f * h),
                lengtexture);
        GUI.DrawTexture(new Rect(0.626f * w, 0.582f * h, 0.08f * w, 0.32f * h),
                highttexture);
        GUI.DrawTexture(new Rect(0.097f * w, 0.7f * h, 0.185f * w, 0.2f * h),
                movetexture);


        // RepeatButton is true on each pass while held. It comes first in the && so the button is
        // still drawn when the limit flag is false; every gated button below keeps this order.
        if (GUI.RepeatButton(new Rect(0.84f * w, 0.65f * h, 0.07f * w, 0.1f * h),
                            string.Empty, AramLUpTexture) && upperlimit_boolean)
        {
            lefterposition.transform.Translate(new Vector3(0.5f, 0, 0) * Time.deltaTime,
                    Space.World);
            // Starts a new one-shot on every pass while held, through the component's AudioSource,
            // so the sounds overlap.
            audio.PlayOneShot(liftersound);
        }


        if (GUI.RepeatButton(new Rect(0.84f * w, 0.8f * h, 0.07f * w, 0.1f * h), string.Empty,
                            AramLDownTexture) && downlimit_boolean)
        {
            print("hello");
            lefterposition.transform.Translate(-new Vector3(0.5f, 0, 0) * Time.deltaTime,
                    Space.World);
            audio.PlayOneShot(liftersound);
        }

        // Upward tilt has no flag check, unlike the downward button.
        if (GUI.RepeatButton(new Rect(0.63f * w, 0.65f * h, 0.07f * w, 0.1f * h),
                string.Empty, AramLHUpTexture))
        {
            lefterrotation.transform.Rotate(Vector3.forward, rotationspeed * Time.deltaTime);
            audio.PlayOneShot(liftersound);
        }


        if (GUI.RepeatButton(new Rect(0.63f * w, 0.8f * h, 0.07f * w, 0.1f * h), string.Empty,
                            AramLHDownTexture) && lower_boolean)
        {
            lefterrotation.transform.Rotate(-Vector3.forward,
                    rotationspeed * Time.deltaTime);
            audio.PlayOneShot(liftersound);
        }

        // The left button turns the base about -up, like the comma key; the right button matches
        // the full stop key.
        if (GUI.RepeatButton(new Rect(0.1f * w, 0.76f * h, 0.08f * w, 0.14f * h),
                            string.Empty, bodyCLTexture))
        {
            @base.transform.Rotate(-Vector3.up, rotationspeed * Time.deltaTime);
            audio.PlayOneShot(liftersound);
        }

        if (GUI.RepeatButton(new Rect(0.2f * w, 0.76f * h, 0.08f * w, 0.14f * h),
                string.Empty, bodyCRTexture))
        {
            @base.transform.Rotate(Vector3.up, rotationspeed * Time.deltaTime);
            audio.PlayOneShot(liftersound);

        }
    }
}
