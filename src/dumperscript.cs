/*
 * Drives a dump truck with Unity physics and draws its touch HUD and end-of-level dialogs. Each
 * frame, Update turns the front wheels' average rpm and the current gear ratio into an engine RPM.
 * ShiftGears then picks a gear, and Update applies motor torque, steering and brake torque to the
 * two front wheels. Update also checks for parking, crash and touch input. OnGUI runs only while
 * Controller.start is true and hands off to showgui, which shows the HUD during play or one of the
 * Success, Crashed, TimeOver or Paused dialogs. Static input fields such as simplevaue, brakevaue,
 * xAxis and the button flags are only read by this class, and Start must run before OnGUI because
 * it builds every rect and texture the GUI uses.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class dumperscript : MonoBehaviour
{
    [NonSerialized]
    static int iTime;
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackRightWheel;
    /// <summary>
    /// Indexed by CurrentGear in Update: the ratio multiplies wheel rpm into engine RPM and divides
    /// EngineTorque, so the array must be non-empty and CurrentGear must lie inside it, or Update
    /// throws on its first frame.
    /// </summary>
    public float[] GearRatio;
    /// <summary>
    /// Rewritten by ShiftGears every frame, so a value set in the inspector only holds until the
    /// first shift.
    /// </summary>
    public int CurrentGear;
    /// <summary>
    /// Style for the coin count box; Start overwrites its colour, font and size with a size scaled
    /// to screen width.
    /// </summary>
    public GUIStyle labels;
    Texture ForwardButtonNormalText;
    Texture ForwardButtonActiveText;
    private Texture2D TitleTexture;
    private Texture2D levelfailedtxture;
    private Texture2D LevelPausedTexture;
    Texture ParkingToggleBtn;
    Texture TimerBackground;
    Texture CoinBG;
    Texture ReverseToggleBtn;
    Texture2D Rockets;
    public GUIStyle RestartButtonStyle;
    public GUIStyle LevelsButtonStyle;
    public GUIStyle NextButtonStyle;
    public GUIStyle PausedButtonStyle;
    public GUIStyle HaronButtonStyle;
    public GUIStyle ResumeButtonStyle;
    Texture BrakeButtonNormalText;
    Texture BrakeButtonActiveText;
    [NonSerialized]
    public static bool ForwardButtonPressed = false;
    [NonSerialized]
    public static bool BackwardButtonPressed;
    [NonSerialized]
    public static bool CameraViewChanged = false;
    [NonSerialized]
    public static bool BrakeButtonPressed = false;
    private bool levelCompleted;
    /// <summary>
    /// Static, so it outlives a scene load; Start resets it. It is set when Controller.woodfall
    /// drops to 5 or below, or on contact with a collider tagged "trafic".
    /// </summary>
    [NonSerialized]
    public static bool isCrashed = false;
    private bool timeOver = false;
    /// <summary>
    /// Static rects built in Start from an 800x480 design layout scaled to the current screen.
    /// </summary>
    [NonSerialized]
    public static Rect btnForwardRect;
    [NonSerialized]
    public static Rect btnForwardRect1, btnBackwardRect, tglbtnParkingRect, btnBrakeRect, btnBrakeRect1;
    Rect GroupRect, CameraRect, pauseRect, HaronRect;
    Rect DialogBoxRect;
    AudioClip Haronsound;
    int score;

    /// <summary>
    /// Chooses between the parking and reverse textures on the toggle; this class only reads it.
    /// </summary>
    [NonSerialized]
    public static bool isParkingGear = true;
    [NonSerialized]
    public static bool TrailerParked = false;

    [NonSerialized]
    public static bool crashed = true;
    [NonSerialized]
    public static bool cemratuch = true;

    /// <summary>
    /// Live touch trackers; BeginTracking adds to both this list and trackerLookup (keyed by
    /// fingerId), and EndTracking removes from the list but only nulls the lookup entry.
    /// </summary>
    public ArrayList trackers = new ArrayList();
    public Hashtable trackerLookup = new Hashtable();

    bool isDeathAds = true;
    bool ScoreUpdate;

    /// <summary>
    /// Divided by the current gear ratio before being applied, so higher ratios give less wheel
    /// torque.
    /// </summary>
    public float EngineTorque = 50.0f;
    /// <summary>
    /// Upshift threshold in ShiftGears and the divisor for the engine sound pitch.
    /// </summary>
    public float MaxEngineRPM = 300.0f;
    public float MinEngineRPM = 100.0f;
    [NonSerialized]
    public static float simplevaue = 0;
    [NonSerialized]
    public static float brakevaue = 0;

    /// <summary>
    /// Average of the two front wheel rpms times the current ratio, e.g. rpms 100 and 140 with
    /// ratio 2.5 give 120 × 2.5 = 300.
    /// </summary>
    private float EngineRPM;
    public GUISkin mainskin;
    bool doWindow0 = false;
    /// <summary>
    /// Cycled by setCameraView in the order Normal, BackView, topview, steeringview, then back to
    /// Normal.
    /// </summary>
    CameraAngles cameraCurrentView = CameraAngles.Normal;
    /// <summary>
    /// play draws the HUD; every dialog branch sets nonplay, and only Resume sets it back to play.
    /// </summary>
    gamestate gmstate = gamestate.play;

    /// <summary>
    /// Steering input multiplied by 10 into a steer angle when TurnControl is "steering".
    /// </summary>
    [NonSerialized]
    public static float xAxis;

    AudioClip enginstartsound;
    public AudioClip Idlesound;
    bool ispauseads = true;

    #region extra

    /// <summary>
    /// isPaused is set by Escape or the pause button and cleared only by Resume.
    /// </summary>
    bool isPaused, isAdCalled, issleepede;
    /// <summary>
    /// Screen size captured once in Start, used to place the coin label.
    /// </summary>
    int w, h;
    /// <summary>
    /// Set in Awake from Time.time, then overwritten on every showgui pass as whole seconds since
    /// level load minus 6, and compared against timeDuration.
    /// </summary>
    int startTime;
    int Etimer;
    /// <summary>
    /// Snapshot of startTime taken when pausing, used on Resume to extend timeDuration.
    /// </summary>
    int timer;
    /// <summary>
    /// Time limit in the same units as startTime; with the default 160 and the 6-second offset,
    /// time runs out once timeSinceLevelLoad reaches 166.
    /// </summary>
    public double timeDuration = 160;

    public ConfigurableJoint myJoint;

    #endregion

    private int level;

    /// <summary>
    /// startTime from here is only a starting value; showgui replaces it as soon as the GUI runs.
    /// </summary>
    public virtual void Awake()
    {
        level = Application.loadedLevel;
        startTime = (int)Time.time;
    }

    // Use this for initialization

    public virtual void Start()
    {
        #region extra

        // "On" sets full volume and "Off" mutes; any other or missing value leaves the listener
        // volume unchanged.
        if (PlayerPrefs.GetString("Sound") == "On")
            AudioListener.volume = 1f;
        else if (PlayerPrefs.GetString("Sound") == "Off")
            AudioListener.volume = 0;


        // These flags are static and timeScale is global, and both persist across LoadLevel, so a
        // dialog that froze time or a previous crash must be undone here.
        isCrashed = false;
        levelCompleted = false;
        Time.timeScale = 1;

        w = Screen.width;
        h = Screen.height;

        TrailerParked = false;

        // Moves the centre of mass half a unit below the body origin, which makes the truck harder
        // to tip over.
        rigidbody.centerOfMass = new Vector3(0, -0.5f, 0);
        #endregion

        #region UI Materials
        Haronsound = Resources.Load("Car Horn") as AudioClip;

        ForwardButtonNormalText = (Texture)Resources.Load("accelerator");

        ForwardButtonActiveText = (Texture)Resources.Load("accelerator_h");

        ParkingToggleBtn = (Texture)Resources.Load("parking");

        TimerBackground = (Texture)Resources.Load("timer");

        CoinBG = (Texture)Resources.Load("timerds");

        ReverseToggleBtn = (Texture)Resources.Load("reverse");

        BrakeButtonNormalText = (Texture)Resources.Load("brake");

        BrakeButtonActiveText = (Texture)Resources.Load("brake_h");

        TitleTexture = (Texture2D)Resources.Load("level-cmplted-frame");

        levelfailedtxture = (Texture2D)Resources.Load("failed-frame");

        enginstartsound = (AudioClip)Resources.Load("startsound");

        LevelPausedTexture = (Texture2D)Resources.Load("pause-menu-frame");

        // Normal, hover and active use the same texture, so these buttons look the same when
        // pressed; the horn style below is the one that switches to a highlighted texture.
        RestartButtonStyle.normal.background = (Texture2D)Resources.Load("restart-btn-off");
        RestartButtonStyle.hover.background = (Texture2D)Resources.Load("restart-btn-off");
        RestartButtonStyle.active.background = (Texture2D)Resources.Load("restart-btn-off");

        LevelsButtonStyle.normal.background = (Texture2D)Resources.Load("main-menu-btn-off");
        LevelsButtonStyle.hover.background = (Texture2D)Resources.Load("main-menu-btn-off");
        LevelsButtonStyle.active.background = (Texture2D)Resources.Load("main-menu-btn-off");

        NextButtonStyle.normal.background = (Texture2D)Resources.Load("next-btn-off");
        NextButtonStyle.hover.background = (Texture2D)Resources.Load("next-btn-off");
        NextButtonStyle.active.background = (Texture2D)Resources.Load("next-btn-off");

        PausedButtonStyle.normal.background = (Texture2D)Resources.Load("pause");
        PausedButtonStyle.hover.background = (Texture2D)Resources.Load("pause");
        PausedButtonStyle.active.background = (Texture2D)Resources.Load("pause");

        HaronButtonStyle.normal.background = (Texture2D)Resources.Load("horn");
        HaronButtonStyle.hover.background = (Texture2D)Resources.Load("horn_h");
        HaronButtonStyle.active.background = (Texture2D)Resources.Load("horn_h");

        ResumeButtonStyle.normal.background = (Texture2D)Resources.Load("resume-btn-off");
        ResumeButtonStyle.hover.background = (Texture2D)Resources.Load("resume-btn-off");
        ResumeButtonStyle.active.background = (Texture2D)Resources.Load("resume-btn-off");
        #endregion

        #region Controls And Buttons
        // Positions are in 800x480 design units; e.g. on a 1600x960 screen GetWidth(730) gives
        // 1460. The "1" variants are 10 design units shorter and are drawn while the button is
        // pressed.
        btnForwardRect = new Rect(GetWidth(730), GetHeight(305), GetWidth(60), GetHeight(120));
        btnForwardRect1 = new Rect(GetWidth(730), GetHeight(305), GetWidth(60), GetHeight(110));
        btnBrakeRect = new Rect(GetWidth(600), GetHeight(365), GetWidth(120), GetHeight(59));
        btnBrakeRect1 = new Rect(GetWidth(600), GetHeight(365), GetWidth(120), GetHeight(49));
        btnBackwardRect = new Rect(GetWidth(180), GetHeight(185), GetWidth(100), GetHeight(69));
        tglbtnParkingRect = new Rect(GetWidth(670), GetHeight(205), GetWidth(100), GetHeight(80));
        GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
        DialogBoxRect = new Rect(Screen.width / 2 - 380, Screen.height / 2 - 250, 300, 300);
        CameraRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
        pauseRect = new Rect(GetWidth(730), GetHeight(8), GetWidth(60), GetHeight(59));
        HaronRect = new Rect(GetWidth(620), GetHeight(300), GetWidth(80), GetHeight(35)); ;
        CameraViewChanged = false;
        cameraCurrentView = CameraAngles.Normal;
        #endregion

        #region GUI Style labels

        labels.normal.textColor = Color.yellow;
        // 36 design units: 36 px at 800 wide, 72 px at 1600 wide.
        labels.fontSize = GetWidth(36);

        labels.font = (Font)Resources.Load("Courier");

        #endregion

        #region Engine Sound at start
        myJoint = (ConfigurableJoint)this.GetComponent("ConfigurableJoint");

        // The start sound plays once, and the idle clip becomes the main clip and begins after 2
        // seconds.
        audio.PlayOneShot(enginstartsound);
        audio.clip = Idlesound;
        audio.PlayDelayed(2.0f);
        #endregion
    }

    // Update is called once per frame

    public virtual void Update()
    {

        // Uses the same flag as a traffic collision, so a low wood count ends the run through the
        // Crashed dialog.
        if (Controller.woodfall <= 5)
        {
            isCrashed = true;
        }
        // Looked up by name every frame; the scene must contain an object named "parkingarea", or
        // the position test below throws.
        GameObject TrailerArea = GameObject.Find("parkingarea");
        // The truck is parked when its x and z are each within 0.8 units of "parkingarea".
        if (transform.position.x <= TrailerArea.transform.position.x + 0.8f && transform.position.x >= TrailerArea.transform.position.x - 0.8f && transform.position.z <= TrailerArea.transform.position.z + 0.8f && transform.position.z >= TrailerArea.transform.position.z - 0.8f)
        {
            // Never cleared, so once the truck enters the box the level stays completed even if it
            // drives out again.
            levelCompleted = true;
        }

        // Runs before the torque block so that the brakevaue floor below can combine with this key
        // brake.
        if (Input.GetKey("space"))
        {
            FrontLeftWheel.brakeTorque = 30;
            FrontRightWheel.brakeTorque = 30;
        }
        else
        {
            FrontLeftWheel.brakeTorque = 0;
            FrontRightWheel.brakeTorque = 0;
        }

        // While paused, Escape does nothing; when a dialog is up but the game is not paused, it
        // leaves for the levels menu.
        if (Input.GetKeyDown(KeyCode.Escape) && !isPaused)
        {
            if (gmstate == gamestate.play)
            {
                isPaused = true;
                audio.Pause();
                timer = startTime;
                transform.rigidbody.Sleep();
            }
            else
                Application.LoadLevel("LevelsMenu");
        }
        // Drag grows with speed, e.g. 25 m/s gives drag 0.1.
        rigidbody.drag = rigidbody.velocity.magnitude / 250;
        EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2.0f) * GearRatio[CurrentGear];

        // Runs after EngineRPM is computed and before torque is applied, so this frame's torque
        // already uses the new gear.
        this.ShiftGears();

        // Pitch is 1 + |RPM/Max|, capped at 2; e.g. RPM 150 with Max 300 gives 1.5.
        audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;

        if (audio.pitch > 2.0f)
        {
            audio.pitch = 2.0f;
        }

        if (Controller.start)
        {
            // E.g. torque 50, ratio 2 and throttle 1 give 25 on each front wheel.
            FrontLeftWheel.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * simplevaue;

            FrontRightWheel.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * simplevaue;

            #region 1st Press Direction Control
            
            // With a TurnControl value other than these two, the steer angles keep their last
            // value.
            if (PlayerPrefs.GetString("TurnControl") == "steering")
            {
                ((dumpertuchsteering)this.GetComponent(typeof(dumpertuchsteering))).enabled = true;
                FrontLeftWheel.steerAngle = 10 * xAxis;
                FrontRightWheel.steerAngle = 10 * xAxis;
            }
            else if (PlayerPrefs.GetString("TurnControl") == "accelometer")
            {
                ((dumpertuchsteering)this.GetComponent(typeof(dumpertuchsteering))).enabled = false;
                FrontLeftWheel.steerAngle = 15 * Input.acceleration.x;
                FrontRightWheel.steerAngle = 15 * Input.acceleration.x;
            }
           
            #endregion
            // While Controller.start is true, the brake pedal's value stands unless the space key's
            // brake, set earlier in the same frame, is stronger.
            FrontLeftWheel.brakeTorque = Mathf.Max(FrontLeftWheel.brakeTorque, brakevaue);
            FrontRightWheel.brakeTorque = Mathf.Max(FrontRightWheel.brakeTorque, brakevaue);
        }
        // Every tracker is cleaned first, and each current touch then updates its tracker or
        // starts a new one; trackers whose isDirty is still false after that are ended.
        foreach (dumperTouchTracker tracker in trackers)
        {
            tracker.Clean();
        }
        Touch[] touches = Input.touches;
        for (int i = 0; i < touches.Length; i++)
        {
            Touch touch = touches[i];
            dumperTouchTracker tracker = trackerLookup[touch.fingerId] as dumperTouchTracker;
            if (tracker != null)
            {
                tracker.Update(touch);
            }
            else
            {
                tracker = BeginTracking(touch);

            }
        }
        // The copy is needed because EndTracking removes from trackers, and changing an ArrayList
        // while foreach walks it throws InvalidOperationException.
        ArrayList trackersCopy = new ArrayList();
        foreach (dumperTouchTracker tracker in trackers)
        {
            if (!tracker.isDirty)
            {
                trackersCopy.Add(tracker);
            }
        }
        foreach (dumperTouchTracker tracker in trackersCopy)
        {
            EndTracking(tracker);
        }
    }

    /// <summary>
    /// Tag comparison is exact and case-sensitive; any single matching contact point is enough.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            if (contact.otherCollider.tag.Equals("trafic"))
            {
                isCrashed = true;
            }
        }
    }

    /// <summary>
    /// A fingerId already in the lookup has its entry overwritten by the new tracker.
    /// </summary>
    public virtual dumperTouchTracker BeginTracking(Touch touch)
    {
        dumperTouchTracker tracker = new dumperTouchTracker(touch);
        trackers.Add(tracker);
        trackerLookup[touch.fingerId] = tracker;
        return tracker;
    }

    /// <summary>
    /// The lookup key stays with a null value, so a later touch with the same fingerId finds null
    /// and starts a new tracker.
    /// </summary>
    public virtual void EndTracking(dumperTouchTracker tracker)
    {
        tracker.End();
        trackers.Remove(tracker);
        trackerLookup[tracker.fingerId] = null;
    }


    /// <summary>
    /// Unity can call OnGUI several times per frame, once for each GUI event, so every state change
    /// in showgui repeats on each pass.
    /// </summary>
    public virtual void OnGUI()
    {
        if (Controller.start)
        {
            showgui();
            Etimer = (int)(timeDuration - startTime);
        }
    }

    public virtual void showgui()
    {
        if (gmstate == gamestate.play)
        {
            playstate();
            // In play state this re-enables the touch steering component on every pass, whatever
            // the TurnControl mode.
            Time.timeScale = 1;
            ((dumpertuchsteering)this.GetComponent(typeof(dumpertuchsteering))).enabled = true;
        }

        #region On Completion of Level
        // A crash takes priority over parking, and a paused game defers the success dialog until
        // Resume.
        if (levelCompleted && !isCrashed)
        {
            if (!isPaused)
            {
                Time.timeScale = 0;
                transform.rigidbody.Sleep();
                // Remaining seconds, e.g. 160 - 100 = 60.
                score = (int)(timeDuration - startTime);
                // ScoreUpdate keeps repeated GUI passes from saving more than once. Only scene
                // indices below 9 save: for index 3 the score goes under the scene name, key
                // "LockedLevel4" gets 4, and the wood count is added to TOTALCOINS.
                if (Application.loadedLevel < 9 && !ScoreUpdate)
                {
                    PlayerPrefs.SetInt(Application.loadedLevelName, score);
                    PlayerPrefs.SetInt("LockedLevel" + (Application.loadedLevel + 1), Application.loadedLevel + 1);
                    PlayerPrefs.SetInt("TOTALCOINS", PlayerPrefs.GetInt("TOTALCOINS") + Controller.woodfall);
                    PlayerPrefs.Save();
                    ScoreUpdate = true;
                }
                ((dumpertuchsteering)this.GetComponent(typeof(dumpertuchsteering))).enabled = false;
                gmstate = gamestate.nonplay;
                if (isDeathAds)
                {
                    isDeathAds = false;
                }

                ShowDialog(Dialogs.Success);
                this.audio.Pause();
            }
        }
        else if (isCrashed && !isPaused && !levelCompleted)
        {
            rigidbody.Sleep();
            Time.timeScale = 0;
            ((dumpertuchsteering)this.GetComponent(typeof(dumpertuchsteering))).enabled = false;
            gmstate = gamestate.nonplay;
            ShowDialog(Dialogs.Crashed);
        }
        #endregion

        // Truncates to whole seconds, e.g. 50.7 seconds after load gives 44.
        startTime = (int)(Time.timeSinceLevelLoad - 6);

        #region game timer
        if (Controller.start)
        {
            // timeOver latches once startTime reaches the limit; nothing in this class clears it.
            if (startTime < timeDuration)
            {
                labels.font = (Font)Resources.Load("Courier");
                if (!isCrashed && !isPaused && !levelCompleted)
                    GUI.Box(new Rect(0.06f * w, 0.14f * h, 200, 40), "" + Controller.woodfall, labels);
            }
            else
                timeOver = true;
        }

        // Unlike the success branch, this one ignores isPaused.
        if (timeOver && !isCrashed)
        {
            transform.rigidbody.Sleep();
            Time.timeScale = 0;
            ((dumpertuchsteering)this.GetComponent(typeof(dumpertuchsteering))).enabled = false;
            gmstate = gamestate.nonplay;
            ShowDialog(Dialogs.TimeOver);

            this.audio.Pause();
        }

        // ispauseads is never set back to true, so this audio pause runs only on the first pause
        // of the level.
        if (isPaused && !timeOver && !isCrashed)
        {
            transform.rigidbody.Sleep();
            Time.timeScale = 0;
            ((dumpertuchsteering)this.GetComponent(typeof(dumpertuchsteering))).enabled = false;
            gmstate = gamestate.nonplay;
            ShowDialog(Dialogs.Paused);



            if (ispauseads)
            {
                this.audio.Pause();
                ispauseads = false;
            }

        }
        #endregion
    }

    public virtual void playstate()
    {
        // Restarts the main clip when play resumes after a pause or dialog.
        if (!this.audio.isPlaying)
            this.audio.Play();

        if (ForwardButtonPressed)
            GUI.DrawTexture(btnForwardRect1, ForwardButtonActiveText);
        else
            GUI.DrawTexture(btnForwardRect, ForwardButtonNormalText);

        if (isParkingGear)
            GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
        else
            GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);

        if (BrakeButtonPressed)
            GUI.DrawTexture(btnBrakeRect1, BrakeButtonActiveText);
        else
            GUI.DrawTexture(btnBrakeRect, BrakeButtonNormalText);

        GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.02f, Screen.width * 0.15f, Screen.height * 0.14f), TimerBackground);

        GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.12f, Screen.width * 0.13f, Screen.height * 0.10f), CoinBG);

        // Same steps as the Escape key; the freeze and the Paused dialog follow later in this same
        // showgui pass through the isPaused branch.
        if (GUI.Button(pauseRect, "", PausedButtonStyle))
        {
            isPaused = true;
            this.audio.Pause();
            timer = startTime;
            transform.rigidbody.Sleep();
        }

        if (GUI.Button(HaronRect, "", HaronButtonStyle))
        {
            this.audio.PlayOneShot(Haronsound);
        }
        
        // Only affects GUI calls made after this point, such as dialogs drawn later in the pass.
        GUI.skin = mainskin;
    }

    /// <summary>
    /// Each dialog draws a full 800x480 frame inside GroupRect. Button heights use GetWidth, so the
    /// buttons stay square on any screen, and a pressed button loads its scene at once.
    /// </summary>
    public virtual void ShowDialog(Dialogs dialog)
    {

        if (dialog == Dialogs.Success)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), TitleTexture);

            if (GUI.Button(new Rect(GetWidth(540), GetHeight(195), GetWidth(180), GetWidth(180)), "", LevelsButtonStyle))
                Application.LoadLevel("MainMenu");

            if (GUI.Button(new Rect(GetWidth(315), GetHeight(195), GetWidth(180), GetWidth(180)), "", RestartButtonStyle))
                Application.LoadLevel(Application.loadedLevelName);

            if (GUI.Button(new Rect(GetWidth(90), GetHeight(195), GetWidth(180), GetWidth(180)), "", NextButtonStyle))
                Application.LoadLevel(Application.loadedLevel + 1);

            GUI.EndGroup();
        }
        else if (dialog == Dialogs.Crashed)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), levelfailedtxture);
            // Clears the static flag as well, although Start resets it after the reload too.
            if (GUI.Button(new Rect(GetWidth(150), GetHeight(195), GetWidth(180), GetWidth(180)), "", RestartButtonStyle))
            {
                Application.LoadLevel(Application.loadedLevelName);
                isCrashed = false;
            }
            if (GUI.Button(new Rect(GetWidth(450), GetHeight(195), GetWidth(180), GetWidth(180)), "", LevelsButtonStyle))
            {
                Application.LoadLevel("MainMenu");
            }
            GUI.EndGroup();
        }
        else if (dialog == Dialogs.TimeOver)
        {

            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), levelfailedtxture);
            if (GUI.Button(new Rect(GetWidth(150), GetHeight(195), GetWidth(180), GetWidth(180)), "", RestartButtonStyle))
                Application.LoadLevel(Application.loadedLevelName);

            if (GUI.Button(new Rect(GetWidth(450), GetHeight(195), GetWidth(180), GetWidth(180)), "", LevelsButtonStyle))
                Application.LoadLevel("MainMenu");

            GUI.EndGroup();

        }
        else if (dialog == Dialogs.Paused)
        {

            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), LevelPausedTexture);
            // The next pass goes through the play branch, which restores timeScale to 1 and
            // re-enables steering.
            if (GUI.Button(new Rect(GetWidth(90), GetHeight(195), GetWidth(180), GetWidth(180)), "", ResumeButtonStyle))
            {
                isPaused = false;
                gmstate = gamestate.play;
                // Extends the time limit by how far startTime, recomputed on every GUI pass, has
                // moved since it was stored at pause, so the paused span does not count against the
                // player.
                timeDuration += startTime - timer;
            }

            if (GUI.Button(new Rect(GetWidth(315), GetHeight(195), GetWidth(180), GetWidth(180)), "", RestartButtonStyle))
                Application.LoadLevel(Application.loadedLevelName);

            if (GUI.Button(new Rect(GetWidth(540), GetHeight(195), GetWidth(180), GetWidth(180)), "", LevelsButtonStyle))
                Application.LoadLevel("MainMenu");

            GUI.EndGroup();

        }
    }

    /// <summary>
    /// Each call advances one view. The first two branches rebuild the camera pose from the truck's
    /// own transform. The last two apply relative moves and turns, so they depend on the pose the
    /// previous branch left.
    /// </summary>
    public virtual void setCameraView()
    {

        if (cameraCurrentView == CameraAngles.Normal)
        {

            CameraViewChanged = true;

            cemratuch = true;
            // FindChild searches only the truck's direct children; a child named "Main Camera"
            // must exist.
            transform.FindChild("Main Camera").transform.position = transform.position;

            transform.FindChild("Main Camera").transform.rotation = Quaternion.identity;

            transform.FindChild("Main Camera").transform.rotation = transform.rotation;
            transform.FindChild("Main Camera").transform.Rotate(new Vector3(26.14090f, 369.7499f, 2.52682f));

            // The offset is 15 units behind the truck and 12 above, along the truck's own axes.
            transform.FindChild("Main Camera").transform.position = transform.FindChild("Main Camera").transform.position + transform.forward * (-15) + transform.up * 12;
            cameraCurrentView = CameraAngles.BackView;
        }
        else if (cameraCurrentView == CameraAngles.BackView)
        {
            cemratuch = false;

            transform.FindChild("Main Camera").transform.position = transform.position;

            transform.FindChild("Main Camera").transform.rotation = Quaternion.identity;

            transform.FindChild("Main Camera").transform.rotation = transform.rotation;

            transform.FindChild("Main Camera").transform.Rotate(new Vector3(13.14090f, 369.7499f, 1.52682f));

            transform.FindChild("Main Camera").transform.position = transform.FindChild("Main Camera").transform.position + transform.forward * (-20) + transform.up * 8;
            cameraCurrentView = CameraAngles.topview;

        }
        else if (cameraCurrentView == CameraAngles.topview)
        {
            cemratuch = false;

            // These moves are relative to the BackView pose, so skipping a step in the cycle would
            // leave the camera somewhere else.
            transform.FindChild("Main Camera").transform.Rotate(new Vector3(-21.80141f, 0f, 0f));
            transform.FindChild("Main Camera").transform.Translate(new Vector3(0, 14, 8));
            transform.FindChild("Main Camera").transform.Rotate(new Vector3(70, 0, 0));
            cameraCurrentView = CameraAngles.steeringview;
        }
        else if (cameraCurrentView == CameraAngles.steeringview)
        {
            cemratuch = false;

            transform.FindChild("Main Camera").transform.Translate(new Vector3(-5.8f, 20, 20.08f));
            transform.FindChild("Main Camera").transform.Rotate(new Vector3(75.700f, 177.5075f, -0.000004945145f));
            cameraCurrentView = CameraAngles.Normal;
            CameraViewChanged = false;
            cameraCurrentView = CameraAngles.Normal;

        }
    }

    /// <summary>
    /// Upshift picks the lowest index whose ratio keeps the left wheel below MaxEngineRPM, e.g.
    /// ratios {4,3,2}, Max 300, rpm 90: 360 fails and 270 fits, giving gear 1. Downshift scans from
    /// the top for a ratio above MinEngineRPM, e.g. Min 100, rpm 40: 80 fails and 120 fits, again
    /// gear 1. If no ratio qualifies, the gear is kept. Only the left wheel's rpm is used here, not
    /// the average.
    /// </summary>
    public virtual void ShiftGears()
    {
        int AppropriateGear;

        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;

            for (int i = 0; i < GearRatio.Length; i++)
            {

                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }

        if (EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                {
                    AppropriateGear = j;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
    }

    /// <summary>
    /// Scales from the 480-unit design height, e.g. 240 on a 1080-pixel screen is 50% and gives
    /// 540; the cast truncates.
    /// </summary>
    public virtual int GetHeight(float value)
    {
        float input = (value * 100) / 480;
        return (int)((Screen.height * input) / 100);
    }

    /// <summary>
    /// Scales from the 800-unit design width, e.g. 730 on a 1280-pixel screen is 91.25% and gives
    /// 1168.
    /// </summary>
    public virtual int GetWidth(float value)
    {
        float input = (value * 100) / 800;
        return (int)((Screen.width * input) / 100);
    }
    
    public virtual void Main()
    {
    }
}
