/// <summary>
/// Drives a vehicle's two front WheelColliders from static input values (throttle, brake, steering
/// and button flags), detects a crash against an object named "RedBlock", runs a level countdown
/// and draws the immediate-mode HUD with its end and pause dialogs. Start clears every shared
/// static flag, loads textures and sounds from Resources and builds screen rectangles scaled from
/// an 800x480 layout. Each Update applies braking, gear shifts, motor torque, steering and engine
/// pitch, then refreshes the touch trackers. OnGUI shows an objective button until it is tapped,
/// then showgui advances the clock, draws the controls through playstate and picks a dialog from
/// the outcome flags. Scores, level unlocks and the "ISAdd" flag are written to PlayerPrefs.
/// </summary>
[System.Serializable]
public class PlayerCar_Script : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Only these two wheels receive brake, motor and steering values in Update and ApplyBreak.
    /// </summary>
    public UnityEngine.WheelCollider FrontLeftWheel;
    public UnityEngine.WheelCollider FrontRightWheel;
    public UnityEngine.Texture Starttexture;
    public UnityEngine.Texture buttontexture;
    public UnityEngine.Texture Timebg;
    public UnityEngine.GUIStyle labels;
    public UnityEngine.GUIStyle controlstexture;
    public UnityEngine.Texture ForwardButtonNormalText;
    public UnityEngine.Texture Objective;
    public UnityEngine.Texture ForwardButtonActiveText;
    /// <summary>
    /// In this class it is only cleared in Start and read by playstate to choose between the normal
    /// and active accelerator textures.
    /// </summary>
    [System.NonSerialized]
    public static bool ForwardButtonPressed;
    public UnityEngine.Texture2D TitleTexture;
    public UnityEngine.Texture2D warningtexture;
    public UnityEngine.Texture2D levelfailedtxture;
    public UnityEngine.Texture2D LevelPausedTexture;
    public UnityEngine.Texture ParkingToggleBtn;
    public UnityEngine.Texture ReverseToggleBtn;
    public UnityEngine.GUIStyle CameraButtonStyle;
    public UnityEngine.GUIStyle RestartButtonStyle;
    public UnityEngine.GUIStyle LevelsButtonStyle;
    public UnityEngine.GUIStyle NextButtonStyle;
    public UnityEngine.GUIStyle PausedButtonStyle;
    public UnityEngine.GUIStyle ResumeButtonStyle;
    public UnityEngine.Texture2D steeringtexture;
    [System.NonSerialized]
    public static bool BackwardButtonPressed;
    [System.NonSerialized]
    public static bool CameraViewChanged;
    [System.NonSerialized]
    public static bool BrakeButtonPressed;
    /// <summary>
    /// Nothing in this class sets it true; showgui reads it to save the score, unlock the next
    /// level and show the success dialog.
    /// </summary>
    [System.NonSerialized]
    public static bool levelCompleted;
    /// <summary>
    /// Set by OnCollisionEnter when the car touches an object named "RedBlock"; it stops the clock
    /// and selects the crashed dialog.
    /// </summary>
    [System.NonSerialized]
    public static bool isCrashed;
    /// <summary>
    /// Set by showgui once startTime reaches timeDuration.
    /// </summary>
    [System.NonSerialized]
    public static bool timeOver;
    /// <summary>
    /// While false, showgui draws the on-screen controls and enables tuchsteering on every GUI
    /// pass; nothing here sets it true.
    /// </summary>
    [System.NonSerialized]
    public static bool ISControlls;
    /// <summary>
    /// The layout rectangles are static and rebuilt in Start, scaled from the 800x480 layout by
    /// GetWidth and GetHeight.
    /// </summary>
    [System.NonSerialized]
    public static UnityEngine.Rect btnForwardRect;
    /// <summary>
    /// A slightly lower, shorter rectangle used only when the accelerator is drawn in its active
    /// state.
    /// </summary>
    [System.NonSerialized]
    public static UnityEngine.Rect btnForwardRect1;
    [System.NonSerialized]
    public static UnityEngine.Rect btnBackwardRect;
    [System.NonSerialized]
    public static UnityEngine.Rect tglbtnParkingRect;
    [System.NonSerialized]
    public static UnityEngine.Rect btnBrakeRect;
    [System.NonSerialized]
    public static UnityEngine.Rect btnBrakeRect1;
    private UnityEngine.Rect GroupRect;
    private UnityEngine.Rect CameraRect;
    private UnityEngine.Rect pauseRect;
    public UnityEngine.Texture BrakeButtonNormalText;
    public UnityEngine.Texture BrakeButtonActiveText;
    private UnityEngine.Rect DialogBoxRect;
    /// <summary>
    /// Indexed by CurrentGear in Update and scanned by ShiftGears, so it must hold at least one
    /// entry and CurrentGear must stay within its bounds.
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear;
    [System.NonSerialized]
    public static bool TrailerParked;
    public int score;
    /// <summary>
    /// trackers lists the live TouchTrackers and trackerLookup maps a fingerId to its tracker;
    /// BeginTracking and EndTracking keep the two in step.
    /// </summary>
    public System.Collections.ArrayList trackers = new System.Collections.ArrayList();
    public System.Collections.Hashtable trackerLookup = new System.Collections.Hashtable();
    /// <summary>
    /// When true, Update ends with ApplyBreak, which overrides this frame's torque values; nothing
    /// in this class sets it true.
    /// </summary>
    [System.NonSerialized]
    public static bool isCollider;
    /// <summary>
    /// Thresholds that make ShiftGears change gear; MaxEngineRPM also scales the engine pitch.
    /// </summary>
    public float MaxEngineRPM = 300.0F;
    public float MinEngineRPM = 100.0F;
    /// <summary>
    /// Multiplies the motor torque in Update, so 0 gives no drive and a negative value drives
    /// backwards.
    /// </summary>
    [System.NonSerialized]
    public static float simplevaue;
    /// <summary>
    /// A floor for the front brake torque, applied after the space key has been read.
    /// </summary>
    [System.NonSerialized]
    public static float brakevaue;
    /// <summary>
    /// The mean front-wheel rpm times the current gear ratio, recomputed at the start of each
    /// Update before gears are shifted.
    /// </summary>
    private float EngineRPM;
    public UnityEngine.GUISkin mainskin;
    private bool doWindow0 = false;
    public UnityEngine.GUIStyle style;
    /// <summary>
    /// Advanced by setCameraView in the order Normal, BackView, topview, steeringview, then back to
    /// Normal.
    /// </summary>
    private eCameraAngles cameraCurrentView = eCameraAngles.Normal;
    /// <summary>
    /// Escape pauses only while this is play; in any other state it loads the levels menu.
    /// </summary>
    private egamestate gmstate = egamestate.play;
    /// <summary>
    /// Read by playstate on every GUI pass to choose the engine torque and the gear toggle texture.
    /// </summary>
    [System.NonSerialized]
    public static bool isParkingGear = true;
    [System.NonSerialized]
    public static bool crashed = true;
    /// <summary>
    /// Overwritten by playstate on every pass through the controls, so a value set elsewhere lasts
    /// only until the next GUI call.
    /// </summary>
    [System.NonSerialized]
    public static float EngineTorque = 50.0F;
    /// <summary>
    /// Steering input; the front wheels turn 10 degrees per unit, so 0.5 gives 5 degrees and -1
    /// gives -10.
    /// </summary>
    [System.NonSerialized]
    public static float xAxis;
    public UnityEngine.AudioSource aud;
    [System.NonSerialized]
    public static UnityEngine.AudioClip diconnectbodysounds;
    public UnityEngine.AudioClip enginstartsound;
    public UnityEngine.AudioClip Idlesound;
    /// <summary>
    /// setCameraView sets it true for the back view and false for every other view.
    /// </summary>
    [System.NonSerialized]
    public static bool cemratuch = true;
    public bool isPaused;
    /// <summary>
    /// Screen size captured once in Start; the timer label is positioned from these and does not
    /// follow a later resolution change.
    /// </summary>
    public int w;
    public int h;
    /// <summary>
    /// Awake seeds it with whole seconds since the game started; once the HUD runs, showgui
    /// replaces it with whole seconds since the level loaded, plus one.
    /// </summary>
    public int startTime;
    /// <summary>
    /// Seconds left, computed in OnGUI after showgui returns, so the label drawn inside showgui
    /// shows the value from the previous GUI pass.
    /// </summary>
    public int Etimer;
    /// <summary>
    /// The startTime at the moment of pausing; the resume button compares against it to extend
    /// timeDuration.
    /// </summary>
    public int timer;
    /// <summary>
    /// Level time limit in seconds; the resume button lengthens it by the time spent paused.
    /// </summary>
    public double timeDuration = 160;
    [System.NonSerialized]
    public static UnityEngine.ConfigurableJoint myJoint;
    public float startingTime = 5;
    /// <summary>
    /// False until the objective button is tapped; nothing in the HUD, clock or dialogs runs before
    /// that.
    /// </summary>
    public bool isStart;
    [System.NonSerialized]
    public static bool loadparking;
    public UnityEngine.GUIStyle Objective1;
	public UnityEngine.GUIStyle Objective2;
    /// <summary>
    /// Latches that let a crash and a time-out each write the "ISAdd" preference only once.
    /// </summary>
    public bool OnceComplete;
    public bool OnceOver;
    /// <summary>
    /// Time.time counts from the start of the game, not the level; showgui replaces this value once
    /// the HUD starts.
    /// </summary>
    public virtual void  Awake (){
		startTime = (int)UnityEngine.Time.time;
	}
    public virtual void  Start (){
		
		// Time.timeScale is global and outlives scene loads, so it is put back to normal speed
		// here.
		UnityEngine.Time.timeScale = 1.0F;
		w = UnityEngine.Screen.width;
		
		h = UnityEngine.Screen.height;
		// Static fields are shared and keep their values across LoadLevel, so each level start
		// clears every flag here, before any GUI pass reads them.
		TrailerParked = false;
		isStart = false;
		loadparking = false;
		ForwardButtonPressed = false;
		BackwardButtonPressed = false;
		ForwardButtonPressed = false;
		BackwardButtonPressed = false; 
		CameraViewChanged = false;
		BrakeButtonPressed = false;
		
		levelCompleted = false;
		isCrashed = false; 
		
		isParkingGear = true;
		EngineTorque = 50.0F;
		
		ISControlls = false;
		
		crashed = false;
		isCollider = false;
		loadparking = false;
		timeOver = false;
		isPaused = false;
		OnceComplete=false;
		OnceOver=false;
		isCrashed = false;
		
    	// centerOfMass is in the body's local space, so setting y to 0 moves it to the height of
    	// the transform's origin, which keeps the car from tipping as easily when the mesh's own
    	// centre sits higher.
    	UnityEngine.Vector3 centerOfMass = this.GetComponent<UnityEngine.Rigidbody>().centerOfMass;
    	centerOfMass.y = 0;
    	this.GetComponent<UnityEngine.Rigidbody>().centerOfMass = centerOfMass;

		// These assignments replace any textures set in the Inspector; Resources.Load with an "as"
		// cast yields null when the asset is missing or of another type.
		ForwardButtonNormalText = (UnityEngine.Resources.Load("Gameplay/accelerator") as UnityEngine.Texture);
		ForwardButtonActiveText = (UnityEngine.Resources.Load("Gameplay/accelerator_h") as UnityEngine.Texture);
		ParkingToggleBtn = (UnityEngine.Resources.Load("Gameplay/parking") as UnityEngine.Texture);
		ReverseToggleBtn = (UnityEngine.Resources.Load("Gameplay/reverse") as UnityEngine.Texture);
		BrakeButtonNormalText = (UnityEngine.Resources.Load("Gameplay/Brake") as UnityEngine.Texture);
		BrakeButtonActiveText= (UnityEngine.Resources.Load("Gameplay/brake_h") as UnityEngine.Texture);
		TitleTexture = (UnityEngine.Resources.Load("Dialog/level-cmplted-frame") as UnityEngine.Texture2D);
		warningtexture = (UnityEngine.Resources.Load("warning") as UnityEngine.Texture2D);
		levelfailedtxture = (UnityEngine.Resources.Load("Dialog/failed-frame") as UnityEngine.Texture2D);
		Timebg= (UnityEngine.Resources.Load("Gameplay/timebg") as UnityEngine.Texture);
		
		// All three states share one background, so the button looks the same on hover and press.
		Objective1.normal.background = (UnityEngine.Resources.Load("Gameplay/jointtex") as UnityEngine.Texture2D);
		Objective1.hover.background = (UnityEngine.Resources.Load("Gameplay/jointtex") as UnityEngine.Texture2D);
		Objective1.active.background = (UnityEngine.Resources.Load("Gameplay/jointtex") as UnityEngine.Texture2D);
        Objective2.normal.background = (UnityEngine.Resources.Load("Gameplay/loadingtex") as UnityEngine.Texture2D);
		Objective2.hover.background = (UnityEngine.Resources.Load("Gameplay/loadingtex") as UnityEngine.Texture2D);
		Objective2.active.background = (UnityEngine.Resources.Load("Gameplay/loadingtex") as UnityEngine.Texture2D);
		
		CameraButtonStyle.normal.background = (UnityEngine.Resources.Load("Gameplay/camera") as UnityEngine.Texture2D);
		CameraButtonStyle.hover.background = (UnityEngine.Resources.Load("Gameplay/camera") as UnityEngine.Texture2D);
		CameraButtonStyle.active.background = (UnityEngine.Resources.Load("Gameplay/camera") as UnityEngine.Texture2D);
		diconnectbodysounds = (UnityEngine.Resources.Load("Glass_Break-sam_sample-958181291") as UnityEngine.AudioClip);
		enginstartsound = (UnityEngine.Resources.Load("startsound") as UnityEngine.AudioClip);
		Idlesound = (UnityEngine.Resources.Load("EngineIdle") as UnityEngine.AudioClip);
		LevelPausedTexture = (UnityEngine.Resources.Load("Dialog/pause-menu-frame") as UnityEngine.Texture2D);
		controlstexture.normal.background = (UnityEngine.Resources.Load("controlls/Lifter") as UnityEngine.Texture2D);
		controlstexture.hover.background = (UnityEngine.Resources.Load("controlls/Lifter-Hov") as UnityEngine.Texture2D);
		controlstexture.active.background = (UnityEngine.Resources.Load("controlls/Lifter-Hov") as UnityEngine.Texture2D);
		RestartButtonStyle.normal.background = (UnityEngine.Resources.Load("Dialog/restart-off") as UnityEngine.Texture2D);
		RestartButtonStyle.hover.background = (UnityEngine.Resources.Load("Dialog/restart-off") as UnityEngine.Texture2D);
		RestartButtonStyle.active.background = (UnityEngine.Resources.Load("Dialog/restart-off") as UnityEngine.Texture2D);
		LevelsButtonStyle.normal.background = (UnityEngine.Resources.Load("Dialog/Menu") as UnityEngine.Texture2D);
		LevelsButtonStyle.hover.background = (UnityEngine.Resources.Load("Dialog/Menu") as UnityEngine.Texture2D);
		LevelsButtonStyle.active.background = (UnityEngine.Resources.Load("Dialog/Menu") as UnityEngine.Texture2D);
		NextButtonStyle.normal.background = (UnityEngine.Resources.Load("Dialog/Next") as UnityEngine.Texture2D);
		NextButtonStyle.hover.background = (UnityEngine.Resources.Load("Dialog/Next") as UnityEngine.Texture2D);
		NextButtonStyle.active.background = (UnityEngine.Resources.Load("Dialog/Next") as UnityEngine.Texture2D);
		PausedButtonStyle.normal.background = (UnityEngine.Resources.Load("Gameplay/pause") as UnityEngine.Texture2D);
		PausedButtonStyle.hover.background = (UnityEngine.Resources.Load("Gameplay/pause") as UnityEngine.Texture2D);
		PausedButtonStyle.active.background = (UnityEngine.Resources.Load("Gameplay/pause") as UnityEngine.Texture2D);
		ResumeButtonStyle.normal.background = (UnityEngine.Resources.Load("Dialog/Resume") as UnityEngine.Texture2D);
		ResumeButtonStyle.hover.background = (UnityEngine.Resources.Load("Dialog/Resume") as UnityEngine.Texture2D);
		ResumeButtonStyle.active.background = (UnityEngine.Resources.Load("Dialog/Resume") as UnityEngine.Texture2D);
		// Positions are given in the 800x480 layout; on a 1600x960 screen GetWidth(720) is 1440
		// and GetHeight(280) is 560.
		btnForwardRect = new UnityEngine.Rect(GetWidth(720), GetHeight(280), GetWidth(60), GetHeight(139));
		btnForwardRect1 = new UnityEngine.Rect(GetWidth(720), GetHeight(295), GetWidth(60), GetHeight(125));
		btnBackwardRect = new UnityEngine.Rect(GetWidth(180), GetHeight(40), GetWidth(150), GetHeight(69));
		tglbtnParkingRect = new UnityEngine.Rect(GetWidth(720), GetHeight(120), GetWidth(40), GetHeight(130));
		
		btnBrakeRect = new UnityEngine.Rect(GetWidth(590), GetHeight(340), GetWidth(100), GetHeight(69));
		btnBrakeRect1 = new UnityEngine.Rect(GetWidth(590), GetHeight(345), GetWidth(100), GetHeight(59));
		GroupRect = new UnityEngine.Rect(0, 0, GetWidth(800), GetHeight(480));
        
		
		DialogBoxRect = new UnityEngine.Rect(UnityEngine.Screen.width/2-380,UnityEngine.Screen.height/2-250,300,300);
		
		CameraRect = new UnityEngine.Rect(GetWidth(10), GetHeight(60), GetWidth(60), GetHeight(59));
		pauseRect = new UnityEngine.Rect(GetWidth(10), GetHeight(10), GetWidth(60), GetHeight(59));
		CameraViewChanged = false;
		cameraCurrentView = eCameraAngles.Normal;
		
		labels.normal.textColor=UnityEngine.Color.black;
				// The font size follows screen width: GetWidth(30) on a 1280-wide screen gives 48.
				labels.fontSize = GetWidth(30);
				labels.font = (UnityEngine.Resources.Load("28 Days Later_0") as UnityEngine.Font);
				// The start sound plays now as a one-shot, and the idle clip is set as the
				// source's clip and starts two seconds later.
				this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(enginstartsound);
				this.GetComponent<UnityEngine.AudioSource>().clip = Idlesound;
				this.GetComponent<UnityEngine.AudioSource>().PlayDelayed(2.0F);;
	}
    public virtual void  Update (){
		// Holding space applies 1500 to both front brakes; releasing it sets them to 0 before the
		// brake pedal value is combined in.
		if((UnityEngine.Input.GetKey("space")))
		{
			BrakeButtonPressed = true;
		}
		else
		{
			BrakeButtonPressed = false;
		}
		 
		if(BrakeButtonPressed)
		{
			this.FrontLeftWheel.brakeTorque = 1500;
			this.FrontRightWheel.brakeTorque = 1500;
		}		
		else
		{
			this.FrontLeftWheel.brakeTorque = 0;
			this.FrontRightWheel.brakeTorque = 0;

		}
		// In play, Escape pauses: audio stops, the pause start is kept in timer and showgui then
		// shows the paused dialog.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			if(gmstate == egamestate.play)
			{
				isPaused = true;
				UnityEngine.PlayerPrefs.SetInt("ISAdd", 1);
				UnityEngine.PlayerPrefs.Save();
				this.GetComponent<UnityEngine.AudioSource>().Pause();
				timer = startTime;
			}
			else
			{
				UnityEngine.Application.LoadLevel("LevelsMenu");
			}
		}
		// Drag grows with speed: at 25 m/s it is 0.1.
		this.GetComponent<UnityEngine.Rigidbody>().drag = this.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude / 250;
		// Example: wheels at 200 and 220 rpm in a gear with ratio 1.5 give (200+220)/2*1.5 = 315.
		EngineRPM = (this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
        // Shifting here means the torque below already uses the new gear's ratio.
        ShiftGears();

		// Pitch is 1 at rest and rises with rpm, capped at 2: with MaxEngineRPM 300, 150 rpm gives
		// 1.5 and 600 rpm gives 3, clamped to 2; Abs makes reversing sound the same.
		this.GetComponent<UnityEngine.AudioSource>().pitch = UnityEngine.Mathf.Abs((EngineRPM / MaxEngineRPM) )+ 1.0F;
		if (!(this.GetComponent<UnityEngine.AudioSource>().pitch <= 2.0F))
		{
			this.GetComponent<UnityEngine.AudioSource>().pitch = 2.0F;
		}
		// Torque falls as the ratio rises: 50 / 2 * 1 gives 25, and 50 / 4 * 1 gives 12.5.
		this.FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * simplevaue;
        this.FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * simplevaue;
        // The stronger of the space key's brake, set above, and the brake pedal's.
        this.FrontLeftWheel.brakeTorque = UnityEngine.Mathf.Max(this.FrontLeftWheel.brakeTorque, brakevaue);
        this.FrontRightWheel.brakeTorque = UnityEngine.Mathf.Max(this.FrontRightWheel.brakeTorque, brakevaue);
        this.FrontLeftWheel.steerAngle = 10 * xAxis;
        this.FrontRightWheel.steerAngle = 10 * xAxis;



        //multi touch tracking
		foreach(TouchTracker tracker in trackers)
		{
			// Clean runs on every tracker before this frame's touches are applied; afterwards a
			// tracker whose isDirty is false counts as a lifted finger and is ended.
			tracker.Clean();
		}
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
		{
			// The Hashtable returns null both for an unknown fingerId and for one cleared by
			// EndTracking, and either case starts a new tracker.
			TouchTracker tracker = (TouchTracker)trackerLookup[touch.fingerId];
			if (tracker != null)
			{
				tracker.Update(touch);
			}
			else
			{
				BeginTracking(touch);
			}
		}
		// Lost trackers are gathered first because removing from trackers while enumerating it
		// would make the ArrayList enumerator throw.
		System.Collections.ArrayList lostTrackers = new System.Collections.ArrayList();
		foreach(TouchTracker tracker in trackers)
		{
			if (!tracker.isDirty)
			{
				lostTrackers.Add(tracker);
			}
		}
		foreach(TouchTracker tracker in lostTrackers)
		{
			EndTracking(tracker);
		}           
		
		// Running last, ApplyBreak replaces the torque set above, so the brake becomes 100 even
		// while space is held.
		if (isCollider == true)
		{
			ApplyBreak();
		}
	}
    /// <summary>
    /// Every contact is checked, so one collision with several contact points on "RedBlock" plays
    /// the glass sound once per contact.
    /// </summary>
    public virtual void  OnCollisionEnter (UnityEngine.Collision collision){
		UnityEngine.ContactPoint[] contacts = collision.contacts;
		for (int i = 0; i < contacts.Length; i++)

		{ 
			if (contacts[i].otherCollider.name.Equals("RedBlock"))
			{
				isCrashed = true;
				this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(diconnectbodysounds);
				// The preference is written on the first RedBlock hit only; later hits still set
				// isCrashed and play the sound.
				if(!OnceComplete)
				{
					OnceComplete=true;
					UnityEngine.PlayerPrefs.SetInt("ISAdd", 1);
					UnityEngine.PlayerPrefs.Save();
				}

			}
		}
	}
    /// <summary>
    /// Adds the tracker to both collections; a fingerId already in the lookup is simply pointed at
    /// the new tracker.
    /// </summary>
    public virtual TouchTracker BeginTracking (UnityEngine.Touch touch){
        TouchTracker tracker = new TouchTracker(touch);
        trackers.Add(tracker);
        trackerLookup[touch.fingerId] = tracker;
        return tracker;
	}
    /// <summary>
    /// The lookup entry is set to null rather than removed, which Update treats the same as an
    /// unknown finger.
    /// </summary>
    public virtual void  EndTracking (TouchTracker tracker){
        tracker.End();
        trackers.Remove(tracker);
        trackerLookup[tracker.fingerId] = null;
	}
    public virtual void  OnGUI (){
		// Which objective image is shown depends only on the GameObject's name: the tractor model
		// gets Objective1 and any other object gets Objective2.
		if(this.gameObject.name == "Model_Vehicles_Tractor_LOD0")
			{
				if(!isStart )
				{
					// The button covers the middle 40% of the screen in each direction, starting
					// at 30%; tapping it starts the clock and HUD.
					if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width*0.3F,UnityEngine.Screen.height*0.3F,UnityEngine.Screen.width * 0.4F,UnityEngine.Screen.height * 0.4F),string.Empty,Objective1))
					{
						isStart = true;
					}
				}

			}
		else
			{
			
				if (!isStart )
				{
					if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width*0.3F,UnityEngine.Screen.height*0.3F,UnityEngine.Screen.width * 0.4F,UnityEngine.Screen.height * 0.4F),string.Empty,Objective2))
					{
									isStart = true;
					}

				}
				
			
			}
			
			// OnGUI can run several times per frame, once per GUI event, so showgui and its
			// PlayerPrefs writes repeat within a frame.
			if (isStart)
			{
				showgui ();
				Etimer  = (int)(timeDuration - startTime);
			}
	}
    public virtual void  showgui (){
		// tuchsteering must be on the same GameObject, or the cast gives null and enabling it
		// throws.
		if(!ISControlls)
		{	UnityEngine.MonoBehaviour.print("!ISControlls" + "" + !ISControlls);
			playstate();
			(GetComponent(typeof(tuchsteering)) as tuchsteering).enabled = true;
		}
		if(!levelCompleted && !isCrashed && !isPaused)
		{
		// The clock advances only while no outcome or pause is active: 12.7 seconds after load
		// gives 13, and it holds its value while paused.
		startTime = (int)(UnityEngine.Time.timeSinceLevelLoad + 1);
		
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(GetWidth(590),GetHeight(10),GetWidth(200),GetHeight(60)),Timebg);

		}
		// With the default limit of 160 the level ends once startTime reaches 160, that is after
		// about 159 seconds.
		if((startTime < timeDuration))
			{

			// The label's position follows the screen fractions, but its 200x40 size is fixed in
			// pixels.
			UnityEngine.GUI.Box(new UnityEngine.Rect(0.77F* w, 0.05F * h, 200, 40), ("Time : " + TimerFormat.FormatTime(Etimer)),labels);
			}
			else
			{
				timeOver = true;
				if(!OnceOver)
				{
					OnceOver=true;
					UnityEngine.PlayerPrefs.SetInt("ISAdd", 1);
					UnityEngine.PlayerPrefs.Save();
				}
			}

		
		// score is the seconds left. From scene index 3, the unlock key is "LockedLevel4", set to
		// 4. These writes repeat on every GUI pass while the flag stays set.
		if(levelCompleted && !isCrashed)
		{
			score = (int)(timeDuration - startTime);
			UnityEngine.PlayerPrefs.SetInt(UnityEngine.Application.loadedLevelName,score);
			UnityEngine.PlayerPrefs.SetInt("LockedLevel"+ (UnityEngine.Application.loadedLevel + 1), UnityEngine.Application.loadedLevel + 1);
			UnityEngine.PlayerPrefs.Save();
			(GetComponent(typeof(tuchsteering)) as tuchsteering).enabled = false;
			gmstate = egamestate.nonplay;
			ShowDialog(eDialogs.Success);
		}
		
		// The crash dialog needs only that the level is not completed, so it is shown even if time
		// has also run out.
		if(levelCompleted == false && isCrashed == true)
		{
			UnityEngine.MonoBehaviour.print("crashed");
			gmstate = egamestate.nonplay;
			(GetComponent(typeof(tuchsteering)) as tuchsteering).enabled = false;
                ShowDialog(eDialogs.Crashed);
		}
		if(timeOver == true && isCrashed == false && levelCompleted == false)
		{
						gmstate = egamestate.nonplay;
						(GetComponent(typeof(tuchsteering)) as tuchsteering).enabled = false;
						UnityEngine.MonoBehaviour.print("time over");
             ShowDialog(eDialogs.TimeOver);
		}
		
        // Once time is over or the car has crashed, the paused dialog is not shown even if
        // isPaused is set.
        if(isPaused && !timeOver && !isCrashed)
		{
			gmstate = egamestate.nonplay;
            (GetComponent(typeof(tuchsteering)) as tuchsteering).enabled = false;
            ShowDialog(eDialogs.Paused);
		}
	}
    /// <summary>
    /// The accelerator, gear toggle and brake are drawn as plain textures; only the camera and
    /// pause buttons take clicks here.
    /// </summary>
    public virtual void  playstate (){
		if (ForwardButtonPressed) 
		{
			UnityEngine.GUI.DrawTexture(btnForwardRect1,ForwardButtonActiveText);
		}
		else
		{
			UnityEngine.GUI.DrawTexture(btnForwardRect,ForwardButtonNormalText);
		}
		
		// Because EngineTorque is chosen here, a change of isParkingGear reaches the wheels only
		// after the next GUI pass through the controls.
		if(isParkingGear)
		{
		   // Forward has the full torque, and reverse, below, a lower one.
		   EngineTorque = 50.0F;
		   UnityEngine.GUI.DrawTexture(tglbtnParkingRect,ParkingToggleBtn);
		}
		else
		{
			EngineTorque = 30;
			UnityEngine.GUI.DrawTexture(tglbtnParkingRect,ReverseToggleBtn);
		}
		
		if (BrakeButtonPressed) 
		{
			UnityEngine.GUI.DrawTexture(btnBrakeRect,BrakeButtonActiveText);
		}
		else
		{
			 UnityEngine.GUI.DrawTexture(btnBrakeRect,BrakeButtonNormalText);
		}
		
		
		//CameraButton:
		if(UnityEngine.GUI.Button(CameraRect,string.Empty,CameraButtonStyle))
		{
			setCameraView();
		}
		
		//PauseButton:
		if(UnityEngine.GUI.Button(pauseRect,string.Empty,PausedButtonStyle))
		{
			UnityEngine.PlayerPrefs.SetInt("ISAdd", 1);
			UnityEngine.PlayerPrefs.Save();
			isPaused = true;
			timer = startTime;
			// Sleep stops the rigidbody until something wakes it; Time.timeScale is not changed,
			// so the level clock keeps running.
			this.transform.GetComponent<UnityEngine.Rigidbody>().Sleep();
		}

		// Assigned after the controls are drawn, so the skin affects only GUI calls made later.
		UnityEngine.GUI.skin = mainskin;
}
    /// <summary>
    /// Called on every GUI pass while a dialog is up, so the audio is paused again each time; each
    /// dialog fills GroupRect, and its buttons are placed in that group's coordinates.
    /// </summary>
    public virtual void  ShowDialog (eDialogs dialog){
		this.GetComponent<UnityEngine.AudioSource>().Pause();
		if(dialog == eDialogs.Success)
		{
		UnityEngine.GUI.BeginGroup(GroupRect);
		UnityEngine.GUI.DrawTexture  (new UnityEngine.Rect(GetWidth(0), GetHeight(0), GetWidth(800),GetHeight(480)), TitleTexture); 
        
		// Levels menu, restart and next level sit side by side at 30, 285 and 530 in the 800-wide
		// layout; next loads the scene at the current build index plus one.
		if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(30),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,LevelsButtonStyle))
            UnityEngine.Application.LoadLevel ("LevelsMenu");
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(285),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,RestartButtonStyle))
            	UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
            	if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(530),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,NextButtonStyle))
            		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
            		UnityEngine.GUI.EndGroup();
		}
		else if(dialog == eDialogs.Crashed)
		{
		UnityEngine.GUI.BeginGroup(GroupRect);
		UnityEngine.GUI.DrawTexture  (new UnityEngine.Rect(GetWidth(0), GetHeight(0), GetWidth(800),GetHeight(480)), levelfailedtxture); 
        // Failure dialogs offer only restart and levels menu, centred at 125 and 425.
        if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(125),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,RestartButtonStyle))
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(425),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,LevelsButtonStyle))
            	UnityEngine.Application.LoadLevel ("LevelsMenu");
            	UnityEngine.GUI.EndGroup();
		}
		else if(dialog == eDialogs.TimeOver)
		{
		UnityEngine.GUI.BeginGroup(GroupRect);
		UnityEngine.GUI.DrawTexture  (new UnityEngine.Rect(GetWidth(0), GetHeight(0), GetWidth(800),GetHeight(480)), levelfailedtxture); 
        if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(125),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,RestartButtonStyle))
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(425),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,LevelsButtonStyle))
            	UnityEngine.Application.LoadLevel ("LevelsMenu");
            	UnityEngine.GUI.EndGroup();
		}
		else if(dialog == eDialogs.Paused)
		{
		UnityEngine.GUI.BeginGroup(GroupRect);
		UnityEngine.GUI.DrawTexture  (new UnityEngine.Rect(GetWidth(0), GetHeight(0), GetWidth(800),GetHeight(480)), LevelPausedTexture); 
			// Resuming clears the pause, restarts the idle clip after two seconds and returns to
			// play, so Escape pauses again.
			if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(30),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,ResumeButtonStyle))
			{
				isPaused = false;
				this.GetComponent<UnityEngine.AudioSource>().clip = Idlesound;
				this.GetComponent<UnityEngine.AudioSource>().PlayDelayed(2.0F);
				gmstate = egamestate.play;
				// Time.timeScale stays at 1 while paused, so the level clock keeps running. The
				// pause length, on startTime's own clock, is added back to the duration instead.
				// Paused at startTime 41 and resumed at 52.3 (startTime 53), the limit grows by 12.
				timeDuration += (int)(UnityEngine.Time.timeSinceLevelLoad + 1) - timer;
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(285),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,RestartButtonStyle))
				UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
				if(UnityEngine.GUI.Button(new UnityEngine.Rect(GetWidth(530),GetHeight(220),GetWidth(240),GetHeight(115)),string.Empty,LevelsButtonStyle))
					UnityEngine.Application.LoadLevel ("LevelsMenu");
					UnityEngine.GUI.EndGroup();
		}
	}
    /// <summary>
    /// Each call moves the child named "Main Camera" to the next view; FindChild returns null if
    /// that child is missing, and the first dereference then throws.
    /// </summary>
    public virtual void  setCameraView (){
		if(cameraCurrentView == eCameraAngles.Normal)
		{
			UnityEngine.MonoBehaviour.print("normal view");
			CameraViewChanged = true;
			cemratuch = true;
			// The back view first resets the camera to the car's position and rotation, then turns
			// it about 180 degrees and puts it 10 units ahead and 6 up, looking back at the car.
			UnityEngine.Transform mainCamera = this.transform.FindChild("Main Camera");
			mainCamera.position = this.transform.position;
			mainCamera.rotation = UnityEngine.Quaternion.identity;
			mainCamera.rotation = this.transform.rotation;
			mainCamera.Rotate(new UnityEngine.Vector3(26.1409f,180,2.52682f));
            mainCamera.position = mainCamera.position + this.transform.forward * 10 + this.transform.up * 6;
			cameraCurrentView = eCameraAngles.BackView;
		}
		else if(cameraCurrentView == eCameraAngles.BackView)
		{
			
			cemratuch = false;
            // This view also starts from the car's pose and places the camera 20 units behind and
            // 3 up, turned slightly down.
            UnityEngine.Transform mainCamera = this.transform.FindChild("Main Camera");
			mainCamera.position = this.transform.position;
			mainCamera.rotation = UnityEngine.Quaternion.identity;
			mainCamera.rotation = this.transform.rotation;
			mainCamera.Rotate(new UnityEngine.Vector3(13.1409f,369.7499f,1.52682f));
			mainCamera.position = mainCamera.position + this.transform.forward * -20 + this.transform.up * 3;
			cameraCurrentView = eCameraAngles.topview;
		}
		else if(cameraCurrentView == eCameraAngles.topview)
		{
			cemratuch = false;
			// Rotate and Translate work in the camera's local space by default, so this view is
			// built on the previous view's pose rather than on the car's.
			this.transform.FindChild("Main Camera").transform.Rotate(new UnityEngine.Vector3(-21.80141F, 0, 0));
			this.transform.FindChild("Main Camera").transform.Translate(new UnityEngine.Vector3(0, 14, 8));
			this.transform.FindChild("Main Camera").transform.Rotate(new UnityEngine.Vector3(70, 0, 0));
			
			cameraCurrentView = eCameraAngles.steeringview;
		}
		else if(cameraCurrentView == eCameraAngles.steeringview)
		{
			cemratuch = false;
			// Also relative to the current pose, so the Normal view reached here depends on the
			// steps made since the last reset in the back view.
			this.transform.FindChild("Main Camera").transform.Translate(new UnityEngine.Vector3(-5.8F, 20F, 20.08F));
			this.transform.FindChild("Main Camera").transform.Rotate(new UnityEngine.Vector3(75.7F, 177.5075F, -4.945145E-06F));
			cameraCurrentView = eCameraAngles.Normal;
			CameraViewChanged = false;
		}
}
    /// <summary>
    /// Both checks can run in one call. With ratios {4,3,2}, MaxEngineRPM 300 and a left wheel at
    /// 80 rpm in gear 0, EngineRPM is 320, so the scan tries 80*4 = 320, then 80*3 = 240 and picks
    /// gear 1.
    /// </summary>
    public virtual void  ShiftGears (){
		int tempGear;
        if (EngineRPM >= MaxEngineRPM)
        {
            tempGear = CurrentGear;

            for (int i = 0; i < GearRatio.Length; i++)
            {
                // The scan uses only the left wheel's rpm, though EngineRPM averages both wheels;
                // if no gear qualifies, CurrentGear stays as it was.
                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    tempGear = i;

                    break;
                }
            }
            CurrentGear = tempGear;

        }
        // When reversing, wheel rpm is negative, so EngineRPM is below the minimum but no gear
        // gives a product above it, and the gear is kept.
        if (EngineRPM <= MinEngineRPM)

        {
            tempGear = CurrentGear;

            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                {
                    tempGear = j;

                    break;
                }
            }
            CurrentGear = tempGear;



        }
	}
    /// <summary>
    /// Scales a height from the 480-high layout: 240 on a 720-high screen gives 360, truncated to
    /// an int.
    /// </summary>
    public virtual int GetHeight (float value){
		float precentage= ((value*100)/480);
    	return (int)(UnityEngine.Screen.height * precentage / 100);
	}
    /// <summary>
    /// Cuts drive to zero and sets both front brakes to 100 for the current frame only, because
    /// Update sets the wheels again next frame.
    /// </summary>
    public virtual void  ApplyBreak (){
		if(isCollider == true)
		{
			UnityEngine.MonoBehaviour.print("Brake");
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			
			FrontLeftWheel.brakeTorque = 100;
			FrontRightWheel.brakeTorque = 100;
		}
	}
    /// <summary>
    /// Scales a width from the 800-wide layout: 400 on a 1280-wide screen gives 640, truncated to
    /// an int.
    /// </summary>
    public virtual int GetWidth (float value){
		float precentage= ((value*100)/800);
    	return (int)(UnityEngine.Screen.width * precentage / 100);
	}
    public virtual void  Main (){
}
}
