/*
 * Runs the main menu screen. Start loads textures from Resources into the button styles, stores
 * default settings and lays out each rect on an 800x480 design grid, scaled to the current screen
 * by GetWidth and GetHeight. OnGUI then draws one of three views each GUI pass, chosen by two
 * flags. When showAbout is set it draws a lone back button. Otherwise it draws the menu or the
 * exit confirmation, depending on isExit. Update flips isExit on the Escape key, and the sound
 * toggle saves its choice in PlayerPrefs under "Sound" while setting the global listener volume.
 */
using UnityEngine;
using System;

[Serializable]
public class MainMenuNew : MonoBehaviour {
	public Texture2D backgroundScreen1;
	public Texture2D backgroundScreen2;
	public Texture2D backgroundScreen3;
	public Texture2D logo;
	public Rect logorect;
	public Texture2D logo1;
	public Texture2D bottomLine;
	public Texture2D Exitbg;
	public GUIStyle playStyle;
	public GUIStyle rateStyle;
	public GUIStyle moreStyle;
	public GUIStyle aboutStyle;
	public GUIStyle exitStyle;
	public GUIStyle backStyle;
	public GUIStyle trymebtn;
    public GUIStyle quitbtn;
    public GUIStyle SoundOff;
    public GUIStyle SoundOn;
    
    public Rect backgroundScreenPos1;
    public Rect backgroundScreenPos2;
    public Rect backgroundScreenPos3;
    public Rect logoPos;
    public Rect logoPos1;
    public Rect bottomLinePos;
    public Rect menuPos;
    public Rect playPos;
    public Rect ratePos;
    public Rect morePos;
    public Rect aboutCPos;
    public Rect exitPos;
    public Rect aboutPos;
    public Rect backPos;
    /// <summary>
    /// Set by Escape in Update and cleared by the try button; while it is true, the exit panel
    /// replaces the menu.
    /// </summary>
    public bool isExit = false;
    /// <summary>
    /// Set by the about button and cleared by the back button; while it is true, OnGUI draws only
    /// the back button.
    /// </summary>
    public bool showAbout = false;

    private bool isheyzapads = true;

	public virtual void Start() {
       
        // Resets the "ISAdd" preference to 0 on every menu start and writes it to disk at once.
        PlayerPrefs.SetInt("ISAdd", 0);
        PlayerPrefs.Save();

        isExit = false;
        // Any stored value other than "On" or "Off", including a missing key, becomes "On" with
        // full volume, so one of the two toggle buttons in showGUI matches the setting.
        if (PlayerPrefs.GetString("Sound") != "On" && PlayerPrefs.GetString("Sound") != "Off")
        {
            PlayerPrefs.SetString("Sound", "On");
            PlayerPrefs.Save();
            AudioListener.volume = 1f;
        }

		backgroundScreen1 =Resources.Load("MainMenu/bg") as Texture2D;

        Exitbg = Resources.Load("MainMenu/Game-Exit") as Texture2D;
        
        logo = Resources.Load("MainMenu/tital") as Texture2D;

		playStyle.normal.background = Resources.Load("MainMenu/Start-off") as Texture2D;;
		playStyle.hover.background = Resources.Load("MainMenu/Start-off") as Texture2D;;
		playStyle.active.background = Resources.Load("MainMenu/Start-off") as Texture2D;;

		rateStyle.normal.background = Resources.Load("MainMenu/share-off") as Texture2D;;
		rateStyle.hover.background = Resources.Load("MainMenu/share-off") as Texture2D;;
		rateStyle.active.background = Resources.Load("MainMenu/share-off") as Texture2D;;

        SoundOff.normal.background = Resources.Load("MainMenu/sound_off") as Texture2D; ;
        SoundOff.hover.background = Resources.Load("MainMenu/sound_off") as Texture2D; ;
        SoundOff.active.background = Resources.Load("MainMenu/sound_off") as Texture2D; ;

        SoundOn.normal.background = Resources.Load("MainMenu/sound_on") as Texture2D; ;
        SoundOn.hover.background = Resources.Load("MainMenu/sound_on") as Texture2D; ;
        SoundOn.active.background = Resources.Load("MainMenu/sound_on") as Texture2D; ;

		moreStyle.normal.background = Resources.Load("MainMenu/more-off") as Texture2D;;
		moreStyle.hover.background = Resources.Load("MainMenu/more-off") as Texture2D;;
		moreStyle.active.background = Resources.Load("MainMenu/more-off") as Texture2D;;

		quitbtn.normal.background = Resources.Load("MainMenu/Quit") as Texture2D;
		quitbtn.hover.background = Resources.Load("MainMenu/Quit") as Texture2D;
		quitbtn.active.background = Resources.Load("MainMenu/Quit") as Texture2D;

		trymebtn.normal.background = Resources.Load("MainMenu/TryMe") as Texture2D;
		trymebtn.hover.background = Resources.Load("MainMenu/TryMe") as Texture2D;
		trymebtn.active.background = Resources.Load("MainMenu/TryMe") as Texture2D;

		// Unlike the other styles, the back button loads from the Resources root and uses a
		// separate image for hover and press.
		backStyle.normal.background = Resources.Load("back") as Texture2D;
		backStyle.hover.background = Resources.Load("back-on") as Texture2D;
		backStyle.active.background = Resources.Load("back-on") as Texture2D;
		
		// Coordinates are given in the 800x480 design space. Start runs once, so these rects are
		// not recomputed if the screen size changes later.
		backgroundScreenPos1=new Rect(0,0,GetWidth(800),GetHeight(480));
		logorect=new Rect(GetWidth(415) , GetHeight(70) , GetWidth(360) , GetHeight(220));
		playPos = new Rect(GetWidth(660),GetHeight(280),GetWidth(130),GetHeight(130));
		ratePos	= new Rect(GetWidth(570),GetHeight(290),GetWidth(100),GetHeight(100));
		morePos	= new Rect(GetWidth(485),GetHeight(290),GetWidth(100),GetHeight(100));
		aboutPos = new Rect(GetWidth(50),GetHeight(350),GetWidth(250),GetHeight(59));
		exitPos = new Rect(GetWidth(720),GetHeight(380),GetWidth(72),GetHeight(72));
		aboutCPos = new Rect(0,0,GetWidth(800),GetHeight(480));
		backPos = new Rect(GetWidth(10) , GetHeight(438) , GetWidth(104) , GetHeight(40));
	}
	public virtual void OnEnable() {
	}

	
	public virtual void Update () 
	{
        // Each Escape press toggles the exit panel, so pressing it again while the panel shows
        // returns to the menu.
        if (Input.GetKeyDown(KeyCode.Escape)) isExit = !isExit;
	}

	public virtual void OnGUI() {
        if (showAbout) showAboutWindow();
		else showGUI (); 
	}


    public virtual void showGUI()
    {
        if (isExit == false)
        {
            GUI.DrawTexture(backgroundScreenPos1, backgroundScreen1);

            GUI.DrawTexture(logorect, logo);

            if (GUI.Button(playPos, string.Empty, playStyle)) Application.LoadLevel("LevelsMenu");

            if (GUI.Button(ratePos, string.Empty, rateStyle))
                SocialNetworks.ShareURL("excavator construction simulator", "https://play.google.com/store/apps/details?id=com.example.excavator.construction.simulator");

            if (GUI.Button(morePos, string.Empty, moreStyle))  Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");

            if (GUI.Button(aboutPos, string.Empty, aboutStyle)) showAbout = true;

            // Both toggle buttons share one square rect, because the height also uses
            // Screen.width. The stored setting decides which button is drawn, and a click flips
            // the setting, saves it and sets AudioListener.volume.
            if ((PlayerPrefs.GetString("Sound") == "Off") && GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.03f, Screen.width * 0.08f, Screen.width * 0.08f), string.Empty, SoundOff))
            {
                PlayerPrefs.SetString("Sound", "On");
                PlayerPrefs.Save();
                AudioListener.volume = 1f;
            }
            if ((PlayerPrefs.GetString("Sound") == "On") && GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.03f, Screen.width * 0.08f, Screen.width * 0.08f), string.Empty, SoundOn))
            {
                PlayerPrefs.SetString("Sound", "Off");
                PlayerPrefs.Save();
                AudioListener.volume = 0;
            }
        }
        // This is checked separately rather than as an else, so after the try button clears isExit
        // the menu reappears on the next pass.
        if (isExit)
        {
            GUI.DrawTexture(new Rect(GetWidth(0), GetHeight(0), GetWidth(800), GetHeight(480)), Exitbg);
            if (GUI.Button(new Rect(GetWidth(125), GetHeight(220), GetWidth(240), GetHeight(115)), string.Empty, trymebtn))
            {
                isExit = false;
            }
            if (GUI.Button(new Rect(GetWidth(425), GetHeight(220), GetWidth(240), GetHeight(115)), string.Empty, quitbtn))
            {
                
                Application.Quit();
            }
        }
		
	}

	public virtual void showAboutWindow() {
		if(GUI.Button(backPos,string.Empty,backStyle))  showAbout = false;
	}

	/// <summary>
	/// Scales a y coordinate from the 480-pixel design height to the screen. On a 1080-pixel
	/// screen, 240 gives h = 50 (percent) and returns 540; the cast truncates toward zero.
	/// </summary>
	public virtual int GetHeight(float value)  {
		float h = value * 100 / 480;		
		return   (int)(Screen.height * h / 100);
	}

	/// <summary>
	/// Applies the same scaling to x against an 800-pixel design width. On a 1600-pixel screen, 400
	/// gives h = 50 and returns 800.
	/// </summary>
	public virtual int GetWidth(float value)  {
		float h = value * 100 / 800;		
		return   (int)(Screen.width * h / 100);
	}

	public virtual void Main() {
	}

}
