/*
 * Drives a wheel-collider vehicle and its touch HUD for one level. Update reads the space key,
 * tilt and the public statics simplevaue, brakevaue and xAxis (which this class reads but never
 * assigns) to set motor torque, brake torque and steering, then picks a gear. It sets
 * levelCompleted when the vehicle named by the PlayerCar preference is within 0.8 units of
 * "parkingarea" on x and z. OnGUI runs only while Controller.start is set; it draws the controls,
 * tracks elapsed time, and turns levelCompleted, isCrashed, timeOver or isPaused into a frozen
 * game (timeScale 0, rigidbody asleep, steering component disabled) with a dialog.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class dumperscript1 : MonoBehaviour
{
	[NonSerialized]
	private static int iTime = 0;

	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public float[] GearRatio;

	public int CurrentGear;

	public GUIStyle labels;

	private Texture ForwardButtonNormalText;

	private Texture ForwardButtonActiveText;

	private Texture2D TitleTexture;

	private Texture2D levelfailedtxture;

	private Texture2D LevelPausedTexture;

	private Texture ParkingToggleBtn;

	private Texture TimerBackground;

	private Texture CoinBG;

	private Texture ReverseToggleBtn;

	public GUIStyle RestartButtonStyle;

	public GUIStyle LevelsButtonStyle;

	public GUIStyle NextButtonStyle;

	public GUIStyle PausedButtonStyle;

	public GUIStyle HaronButtonStyle;

	public GUIStyle ResumeButtonStyle;

	private Texture BrakeButtonNormalText;

	private Texture BrakeButtonActiveText;

	/// <summary>
	/// These statics keep their values across scene reloads and are shared by every instance. Start
	/// resets only isCrashed, TrailerParked and CameraViewChanged.
	/// </summary>
	[NonSerialized]
	public static bool ForwardButtonPressed = false;

	[NonSerialized]
	public static bool BackwardButtonPressed = false;

	[NonSerialized]
	public static bool CameraViewChanged = false;

	[NonSerialized]
	public static bool isParkingGear = true;

	[NonSerialized]
	public static bool crashed = true;

	[NonSerialized]
	public static bool BrakeButtonPressed = false;

	private bool levelCompleted = false;

	[NonSerialized]
	public static bool isCrashed = false;

	private bool timeOver = false;

	[NonSerialized]
	public static bool cemratuch = true;

	/// <summary>
	/// Set in Start from an 800x480 reference layout scaled to the current screen by GetWidth and
	/// GetHeight.
	/// </summary>
	[NonSerialized]
	public static Rect btnForwardRect;

	[NonSerialized]
	public static Rect btnForwardRect1;

	[NonSerialized]
	public static Rect btnBackwardRect;

	[NonSerialized]
	public static Rect tglbtnParkingRect;

	[NonSerialized]
	public static Rect btnBrakeRect;

	[NonSerialized]
	public static Rect btnBrakeRect1;

	private Rect GroupRect;

	private Rect CameraRect;

	private Rect pauseRect;

	private Rect HaronRect;

	private Rect DialogBoxRect;

	private AudioClip Haronsound;

	public GameObject truckengin;

	private int score;

	[NonSerialized]
	public static bool TrailerParked = false;

	/// <summary>
	/// Trackers in creation order. trackerLookup maps fingerId to tracker, and an ended finger's
	/// entry is set to null rather than removed.
	/// </summary>
	public ArrayList trackers;

	public Hashtable trackerLookup;

	private bool isDeathAds;

	private bool ScoreUpdate;

	public float EngineTorque;

	public float MaxEngineRPM;

	public float MinEngineRPM;

	[NonSerialized]
	public static float simplevaue = 0;

	[NonSerialized]
	public static float brakevaue = 0;

	private float EngineRPM;

	public GUISkin mainskin;

	private bool doWindow0;

	private gamestate1 gmstate;

	[NonSerialized]
	public static float xAxis;

	private AudioClip enginstartsound;

	public AudioClip Idlesound;

	private bool ispauseads;

	private bool isPaused;

	private bool isAdCalled;

	private bool issleepede;

	private int w;

	private int h;

	/// <summary>
	/// Awake sets this from Time.time. Every showgui pass then overwrites it with whole seconds
	/// since level load minus 6, which is the value compared against timeDuration.
	/// </summary>
	private int startTime;

	private int Etimer;

	/// <summary>
	/// Holds startTime at the moment of pausing, so resuming can extend timeDuration by the paused
	/// span.
	/// </summary>
	private int timer;

	public double timeDuration;

	public ConfigurableJoint myJoint;

	private int level;

	/// <summary>
	/// Field defaults. Serialized public fields such as EngineTorque, MaxEngineRPM and timeDuration
	/// are replaced by inspector values when Unity deserializes the component.
	/// </summary>
	public dumperscript1()
	{
		trackers = new ArrayList();
		trackerLookup = new Hashtable();
		isDeathAds = true;
		EngineTorque = 50;
		MaxEngineRPM = 300;
		MinEngineRPM = 100;
		gmstate = gamestate1.play;
		ispauseads = true;
		timeDuration = 160;
	}

	public virtual void Awake()
	{
		level = Application.loadedLevel;
		startTime = (int)Time.time;
	}

	public virtual void Start()
	{
		// Only the exact values "On" and "Off" change the volume; any other stored value leaves it
		// as it is.
		if (PlayerPrefs.GetString("Sound") == "On")
		{
			AudioListener.volume = 1;
		}
		else if (PlayerPrefs.GetString("Sound") == "Off")
		{
			AudioListener.volume = 0;
		}
		isCrashed = false;
		Time.timeScale = 1;
		w = Screen.width;
		h = Screen.height;
		TrailerParked = false;
		// Places the center of mass 0.5 units below the body origin, which makes the vehicle
		// harder to roll over.
		rigidbody.centerOfMass = new Vector3(0, -0.5f, 0);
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
		// Example: on a 1600x960 screen, GetWidth(730) gives 1460 and GetHeight(305) gives 610.
		btnForwardRect = new Rect(GetWidth(730), GetHeight(305), GetWidth(60), GetHeight(120));
		btnForwardRect1 = new Rect(GetWidth(730), GetHeight(305), GetWidth(60), GetHeight(110));
		btnBrakeRect = new Rect(GetWidth(600), GetHeight(365), GetWidth(120), GetHeight(59));
		btnBrakeRect1 = new Rect(GetWidth(600), GetHeight(365), GetWidth(120), GetHeight(49));
		btnBackwardRect = new Rect(GetWidth(180), GetHeight(185), GetWidth(100), GetHeight(69));
		tglbtnParkingRect = new Rect(GetWidth(670), GetHeight(205), GetWidth(100), GetHeight(80));
		GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
		// Unlike the other rects, this one uses fixed pixel offsets and sizes instead of scaled
		// values.
		DialogBoxRect = new Rect(Screen.width / 2 - 380, Screen.height / 2 - 250, 300, 300);
		CameraRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
		pauseRect = new Rect(GetWidth(730), GetHeight(8), GetWidth(60), GetHeight(59));
		HaronRect = new Rect(GetWidth(620), GetHeight(30), GetWidth(80), GetHeight(35));
		CameraViewChanged = false;
		labels.normal.textColor = Color.yellow;
		// Font size follows screen width: 36/800 of 1280 pixels gives 57.
		labels.fontSize = GetWidth(36);
		labels.font = (Font)Resources.Load("Courier");
		myJoint = (ConfigurableJoint)GetComponent("ConfigurableJoint");
		// The engine-start clip plays once, and the idle clip starts looping 2 seconds later on
		// the same AudioSource.
		audio.PlayOneShot(enginstartsound);
		audio.clip = Idlesound;
		audio.PlayDelayed(2);
	}

	public virtual void Update()
	{
		// Any woodfall count of 5 or less sets isCrashed again on every frame, so the crash dialog
		// follows in showgui.
		if (Controller.woodfall <= 5)
		{
			isCrashed = true;
		}
		// Looked up every frame. The parking check below needs this object and truckengin to be
		// non-null. If PlayerCar matches none of the three names, truckengin keeps its previous or
		// inspector value.
		GameObject parkingArea = GameObject.Find("parkingarea");
		if (PlayerPrefs.GetString("PlayerCar") == "kipplader")
		{
			truckengin = GameObject.Find("kipplader");
		}
		else if (PlayerPrefs.GetString("PlayerCar") == "kipplader1")
		{
			truckengin = GameObject.Find("kipplader1");
		}
		else if (PlayerPrefs.GetString("PlayerCar") == "Logger")
		{
			truckengin = GameObject.Find("Truck");
		}
		// Brake torque is reset to 0 when space is released, so the Mathf.Max with brakevaue below
		// starts each frame from 0 or 30.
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
		// Escape pauses during play. When a dialog is showing, Escape loads LevelsMenu instead. It
		// is ignored while already paused.
		if (Input.GetKeyDown(KeyCode.Escape) && !isPaused)
		{
			if (gmstate == gamestate1.play)
			{
				isPaused = true;
				audio.Pause();
				timer = startTime;
				transform.rigidbody.Sleep();
			}
			else
			{
				Application.LoadLevel("LevelsMenu");
			}
		}
		// Drag grows with speed: at 25 m/s it is 0.1.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		// Example: front wheel rpm values of 100 and 120 with gear ratio 2 give an EngineRPM of
		// 220. ShiftGears may change CurrentGear, which affects the next frame's torque.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		ShiftGears();
		// Pitch is 1 plus the rpm fraction, capped at 2. EngineRPM 150 with a maximum of 300 gives
		// 1.5, and anything at or above the maximum gives 2.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
		if (audio.pitch > 2f)
		{
			audio.pitch = 2f;
		}
		// An axis-aligned square with a half-width of 0.8 around the parking area, ignoring
		// height. Once set, levelCompleted is never cleared by this class.
		if (truckengin.transform.position.x <= parkingArea.transform.position.x + 0.8f && truckengin.transform.position.x >= parkingArea.transform.position.x - 0.8f && truckengin.transform.position.z <= parkingArea.transform.position.z + 0.8f && truckengin.transform.position.z >= parkingArea.transform.position.z - 0.8f)
		{
			levelCompleted = true;
		}
		if (Controller.start)
		{
			// Torque is divided by the gear ratio and negated. With EngineTorque 50, ratio 2 and
			// simplevaue 1, each wheel gets -25.
			FrontLeftWheel.motorTorque = -EngineTorque / GearRatio[CurrentGear] * simplevaue;
			FrontRightWheel.motorTorque = -EngineTorque / GearRatio[CurrentGear] * simplevaue;
			// "steering" uses xAxis for up to 10 degrees per unit, and "accelometer" uses device
			// tilt for 15 degrees per unit. Any other setting leaves the steer angle unchanged.
			if (PlayerPrefs.GetString("TurnControl") == "steering")
			{
				((dumpertuchsteering1)GetComponent(typeof(dumpertuchsteering1))).enabled = true;
				FrontLeftWheel.steerAngle = 10 * xAxis;
				FrontRightWheel.steerAngle = 10 * xAxis;
			}
			if (PlayerPrefs.GetString("TurnControl") == "accelometer")
			{
				((dumpertuchsteering1)GetComponent(typeof(dumpertuchsteering1))).enabled = false;
				FrontLeftWheel.steerAngle = 15 * Input.acceleration.x;
				FrontRightWheel.steerAngle = 15 * Input.acceleration.x;
			}
			// While Controller.start is set the brake pedal's value stands unless the space-key
			// braking, set earlier in the same frame, is stronger.
			FrontLeftWheel.brakeTorque = Mathf.Max(FrontLeftWheel.brakeTorque, brakevaue);
			FrontRightWheel.brakeTorque = Mathf.Max(FrontRightWheel.brakeTorque, brakevaue);
		}
		// Touch cycle: Clean every tracker, then update or create one per current touch, then end
		// every tracker whose isDirty is false.
		foreach (dumperTouchTracker1 tracker in trackers)
		{
			tracker.Clean();
		}
		foreach (Touch touch in Input.touches)
		{
			// The Hashtable indexer returns null for a fingerId that was never added or whose
			// entry was nulled by EndTracking.
			dumperTouchTracker1 tracker = (dumperTouchTracker1)trackerLookup[touch.fingerId];
			if (tracker != null)
			{
				tracker.Update(touch);
			}
			else
			{
				tracker = BeginTracking(touch);
			}
		}
		// Ended trackers are collected first because removing from trackers while enumerating it
		// would throw InvalidOperationException.
		ArrayList lostTrackers = new ArrayList();
		foreach (dumperTouchTracker1 tracker in trackers)
		{
			if (!tracker.isDirty)
			{
				lostTrackers.Add(tracker);
			}
		}
		foreach (dumperTouchTracker1 tracker in lostTrackers)
		{
			EndTracking(tracker);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		ContactPoint[] contacts = collision.contacts;
		for (int i = 0; i < contacts.Length; i++)
		{
			// A contact with any collider tagged "trafic" marks a crash.
			if (contacts[i].otherCollider.tag.Equals("trafic"))
			{
				isCrashed = true;
			}
		}
	}

	public virtual dumperTouchTracker1 BeginTracking(Touch touch)
	{
		dumperTouchTracker1 tracker = new dumperTouchTracker1(touch);
		trackers.Add(tracker);
		trackerLookup[touch.fingerId] = tracker;
		return tracker;
	}

	public virtual void EndTracking(dumperTouchTracker1 tracker)
	{
		tracker.End();
		trackers.Remove(tracker);
		// The entry is nulled rather than removed, which reads the same as a missing key in
		// Update.
		trackerLookup[tracker.fingerId] = null;
	}

	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event. Etimer is computed after showgui,
	/// so it uses the startTime that showgui just refreshed.
	/// </summary>
	public virtual void OnGUI()
	{
		if (Controller.start)
		{
			showgui();
			Etimer = (int)(timeDuration - startTime);
		}
	}

	/// <summary>
	/// Order matters here: controls are drawn only in play state, then success is checked, then
	/// crash, then the timer is refreshed, then time-over, then pause.
	/// </summary>
	public virtual void showgui()
	{
		if (gmstate == gamestate1.play)
		{
			playstate();
			Time.timeScale = 1;
			((dumpertuchsteering1)GetComponent(typeof(dumpertuchsteering1))).enabled = true;
		}
		// Success requires no crash and no pause. This branch runs on every GUI pass, but
		// ScoreUpdate limits the preference writes to the first pass.
		if (levelCompleted && !isCrashed && !isPaused)
		{
			Time.timeScale = 0;
			transform.rigidbody.Sleep();
			// Score is the remaining seconds: with timeDuration 160 and startTime 100 the score is
			// 60.
			score = (int)(timeDuration - startTime);
			// Only scenes with a build index below 9 save progress. Scene 3, for example, stores
			// its score and writes LockedLevel4 = 4.
			if (Application.loadedLevel < 9 && !ScoreUpdate)
			{
				PlayerPrefs.SetInt(Application.loadedLevelName, score);
				PlayerPrefs.SetInt("LockedLevel" + (Application.loadedLevel + 1), Application.loadedLevel + 1);
				PlayerPrefs.SetInt("TOTALCOINS", PlayerPrefs.GetInt("TOTALCOINS") + Controller.woodfall);
				PlayerPrefs.Save();
				ScoreUpdate = true;
			}
			((dumpertuchsteering1)GetComponent(typeof(dumpertuchsteering1))).enabled = false;
			gmstate = gamestate1.nonplay;
			ShowDialog(Dialogs1.Success);
			audio.Pause();
		}
		else if (isCrashed && !isPaused && !levelCompleted)
		{
			rigidbody.Sleep();
			Time.timeScale = 0;
			((dumpertuchsteering1)GetComponent(typeof(dumpertuchsteering1))).enabled = false;
			gmstate = gamestate1.nonplay;
			ShowDialog(Dialogs1.Crashed);
		}
		// Example: 50.7 seconds since load gives (int)44.7 = 44.
		startTime = (int)(Time.timeSinceLevelLoad - 6);
		if (Controller.start)
		{
			// Once startTime reaches timeDuration, timeOver stays true for the rest of the scene.
			if (startTime < timeDuration)
			{
				labels.font = (Font)Resources.Load("Courier");
				if (!isCrashed && !isPaused && !levelCompleted)
				{
					GUI.Box(new Rect(0.06f * w, 0.14f * h, 200, 40), string.Empty + Controller.woodfall, labels);
				}
			}
			else
			{
				timeOver = true;
			}
		}
		if (timeOver && !isCrashed)
		{
			transform.rigidbody.Sleep();
			Time.timeScale = 0;
			((dumpertuchsteering1)GetComponent(typeof(dumpertuchsteering1))).enabled = false;
			gmstate = gamestate1.nonplay;
			ShowDialog(Dialogs1.TimeOver);
			audio.Pause();
		}
		if (isPaused && !timeOver && !isCrashed)
		{
			transform.rigidbody.Sleep();
			Time.timeScale = 0;
			((dumpertuchsteering1)GetComponent(typeof(dumpertuchsteering1))).enabled = false;
			gmstate = gamestate1.nonplay;
			ShowDialog(Dialogs1.Paused);
			// ispauseads starts true and is never set back, so this Pause runs only on the first
			// paused pass of the scene. Both pause triggers already call audio.Pause themselves.
			if (ispauseads)
			{
				audio.Pause();
				ispauseads = false;
			}
		}
	}

	public virtual void playstate()
	{
		// Restarts the engine loop after resume or after a dialog paused it.
		if (!audio.isPlaying)
		{
			audio.Play();
		}
		if (ForwardButtonPressed)
		{
			GUI.DrawTexture(btnForwardRect1, ForwardButtonActiveText);
		}
		else
		{
			GUI.DrawTexture(btnForwardRect, ForwardButtonNormalText);
		}
		if (isParkingGear)
		{
			GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
		}
		else
		{
			GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);
		}
		if (BrakeButtonPressed)
		{
			GUI.DrawTexture(btnBrakeRect1, BrakeButtonActiveText);
		}
		else
		{
			GUI.DrawTexture(btnBrakeRect, BrakeButtonNormalText);
		}
		GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.02f, Screen.width * 0.15f, Screen.height * 0.14f), TimerBackground);
		GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.12f, Screen.width * 0.13f, Screen.height * 0.1f), CoinBG);
		// Same pause steps as the Escape path in Update, including capturing timer for the resume
		// adjustment.
		if (GUI.Button(pauseRect, string.Empty, PausedButtonStyle))
		{
			isPaused = true;
			audio.Pause();
			timer = startTime;
			transform.rigidbody.Sleep();
		}
		if (GUI.Button(HaronRect, string.Empty, HaronButtonStyle))
		{
			audio.PlayOneShot(Haronsound);
		}
		// Assigned after this pass's controls are drawn, so the skin applies to later GUI calls,
		// including the dialogs and the next pass.
		GUI.skin = mainskin;
	}

	/// <summary>
	/// Each dialog is drawn inside GroupRect on the scaled 800x480 layout. Button heights also use
	/// GetWidth, so the buttons stay square on any aspect ratio.
	/// </summary>
	public virtual void ShowDialog(Dialogs1 dialog)
	{
		if (dialog == Dialogs1.Success)
		{
			GUI.BeginGroup(GroupRect);
			GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), TitleTexture);
			if (GUI.Button(new Rect(GetWidth(540), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, LevelsButtonStyle))
			{
				Application.LoadLevel("MainMenu");
			}
			if (GUI.Button(new Rect(GetWidth(315), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			if (GUI.Button(new Rect(GetWidth(90), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, NextButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			GUI.EndGroup();
		}
		else if (dialog == Dialogs1.Crashed)
		{
			GUI.BeginGroup(GroupRect);
			GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), levelfailedtxture);
			if (GUI.Button(new Rect(GetWidth(150), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
				isCrashed = false;
			}
			if (GUI.Button(new Rect(GetWidth(450), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, LevelsButtonStyle))
			{
				Application.LoadLevel("MainMenu");
			}
			GUI.EndGroup();
		}
		else if (dialog == Dialogs1.TimeOver)
		{
			GUI.BeginGroup(GroupRect);
			GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), levelfailedtxture);
			if (GUI.Button(new Rect(GetWidth(150), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			if (GUI.Button(new Rect(GetWidth(450), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, LevelsButtonStyle))
			{
				Application.LoadLevel("MainMenu");
			}
			GUI.EndGroup();
		}
		else if (dialog == Dialogs1.Paused)
		{
			GUI.BeginGroup(GroupRect);
			GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), LevelPausedTexture);
			if (GUI.Button(new Rect(GetWidth(90), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, ResumeButtonStyle))
			{
				isPaused = false;
				gmstate = gamestate1.play;
				// Extends the time limit by the time spent paused: timer holds startTime captured
				// at pause, and startTime is recomputed on every GUI pass, so pausing at startTime
				// 40 and resuming at startTime 49 adds 9 seconds to timeDuration.
				timeDuration += startTime - timer;
			}
			if (GUI.Button(new Rect(GetWidth(315), GetHeight(195), GetWidth(180), GetWidth(180)), string.Empty, RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			if (GUI.Button(new Rect(GetWidth(540), GetHeight(195), GetWidth(167), GetWidth(180)), string.Empty, LevelsButtonStyle))
			{
				Application.LoadLevel("MainMenu");
			}
			GUI.EndGroup();
		}
	}

	/// <summary>
	/// Shifting up picks the lowest gear index that keeps the left wheel's rpm times its ratio
	/// below MaxEngineRPM; shifting down picks the highest index above MinEngineRPM. Example:
	/// ratios {4,2,1}, left rpm 100, max 300 gives 400, then 200, so gear 1. With no match the gear
	/// stays.
	/// </summary>
	public virtual void ShiftGears()
	{
		if (EngineRPM >= MaxEngineRPM)
		{
			int appropriateGear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					appropriateGear = i;
					break;
				}
			}
			CurrentGear = appropriateGear;
		}
		if (EngineRPM <= MinEngineRPM)
		{
			int appropriateGear = CurrentGear;
			for (int j = GearRatio.Length - 1; j >= 0; j--)
			{
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
				{
					appropriateGear = j;
					break;
				}
			}
			CurrentGear = appropriateGear;
		}
	}

	/// <summary>
	/// Scales a y value from a 480-pixel reference to the screen, truncating: 240 on a 1080-high
	/// screen gives 540.
	/// </summary>
	public virtual int GetHeight(float value)
	{
		float percentage = value * 100 / 480;
		return (int)(Screen.height * percentage / 100);
	}

	/// <summary>
	/// Scales an x value from an 800-pixel reference: 400 on a 1920-wide screen gives 960.
	/// </summary>
	public virtual int GetWidth(float value)
	{
		float percentage = value * 100 / 800;
		return (int)(Screen.width * percentage / 100);
	}

	public virtual void Main()
	{
	}
}
