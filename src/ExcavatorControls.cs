/*
 * Drives an excavator's cab, boom, arm and bucket by rotating their transforms, from held keys in
 * Update and from held on-screen buttons in OnGUI. Both paths use the same axes and speeds. The
 * static flags gate every boom, arm and bucket direction, but cab turning is never gated. Start
 * resets the flags and loads the textures each button style shows. The on-screen controls appear
 * only while the PlayerCar_Script flags allow them.
 */
using UnityEngine;

[System.Serializable]
public class ExcavatorControls : MonoBehaviour {
	/// <summary>
	/// The four parts turned by this script; each must be assigned before its key or button is
	/// used, since both paths read its transform.
	/// </summary>
	public GameObject CAB;
	public GameObject Boom;
	public GameObject ARM;
	public GameObject Bucket;
	public GameObject Boomup;
	/// <summary>
	/// Static, so each flag is shared by every instance and outlives a scene load; Start sets them
	/// again. A false value blocks that direction for both the keys and the on-screen buttons.
	/// </summary>
	public static bool ISboomup = true;
	public static bool ISboomdown = true;
	public static bool  ISArmup = true;
	public static bool ISArmdown = true;
	public static bool  ISBucketup = true;
	public  static bool  ISBucketdown = true;

	public GUIStyle BoomupTexture;
	public GUIStyle BoomdownTexture;
	public GUIStyle CapleftTexture;
	public GUIStyle CapRightTexture;
	public GUIStyle ArmUpTextur;
	public GUIStyle ArmDownTexture;
	public GUIStyle BucketupTexture;
	public GUIStyle BucketdownTexture;

	public Texture2D rightbg;

	public AudioClip liftersound;

	public void Start () {
		// Re-arms all six directions, because the static flags keep whatever value an earlier
		// scene or instance left.
		ISboomup = ISboomdown = ISArmup = ISArmdown = ISBucketup = ISBucketdown = true;
		// Resources.Load combined with as gives null if the asset is missing or of another type,
		// which leaves the field null.
		rightbg = Resources.Load("controlls/BT_BG") as Texture2D;
		liftersound = Resources.Load("controlls/Lifting") as AudioClip;
		// Every state of a style gets the same image, so a button does not change its look when
		// hovered or pressed.
		BoomupTexture.normal.background = Resources.Load("controlls/BoomUp") as Texture2D;
		BoomupTexture.hover.background = Resources.Load("controlls/BoomUp") as Texture2D;
		BoomupTexture.active.background = Resources.Load("controlls/BoomUp") as Texture2D;
		BoomdownTexture.normal.background = Resources.Load("controlls/BoomDown") as Texture2D;
		BoomdownTexture.hover.background = Resources.Load("controlls/BoomDown") as Texture2D;
		BoomdownTexture.active.background = Resources.Load("controlls/BoomDown") as Texture2D;
		CapleftTexture.normal.background = Resources.Load("controlls/CapLeft") as Texture2D;
		CapleftTexture.hover.background = Resources.Load("controlls/CapLeft") as Texture2D;
		CapleftTexture.active.background = Resources.Load("controlls/CapLeft") as Texture2D;
		CapRightTexture.normal.background = Resources.Load("controlls/CapRight") as Texture2D;
		CapRightTexture.hover.background =Resources.Load("controlls/CapRight") as Texture2D;
		CapRightTexture.active.background =Resources.Load("controlls/CapRight") as Texture2D;
		ArmUpTextur.normal.background = Resources.Load("controlls/ArmUp") as Texture2D;
		ArmUpTextur.hover.background = Resources.Load("controlls/ArmUp") as Texture2D;
		ArmUpTextur.active.background = Resources.Load("controlls/ArmUp") as Texture2D;
		ArmDownTexture.normal.background = Resources.Load("controlls/ArmDown") as Texture2D;
		ArmDownTexture.hover.background = Resources.Load("controlls/ArmDown") as Texture2D;
		ArmDownTexture.active.background = Resources.Load("controlls/ArmDown") as Texture2D;
		BucketupTexture.normal.background = Resources.Load("controlls/BucketUp") as Texture2D;
		BucketupTexture.hover.background = Resources.Load("controlls/BucketUp") as Texture2D;
		BucketupTexture.active.background = Resources.Load("controlls/BucketUp") as Texture2D;
		BucketdownTexture.normal.background = Resources.Load("controlls/BucketDown") as Texture2D;
		BucketdownTexture.hover.background = Resources.Load("controlls/BucketDown") as Texture2D;
		BucketdownTexture.active.background = Resources.Load("controlls/BucketDown") as Texture2D;
	}


	public void Update () {
		// With a float second argument, Rotate takes the vector as the axis and the float as the
		// angle in degrees. A negated vector turns the other way. The angle is degrees a second
		// times the frame's time, so a part turns as fast at any frame rate.
		if(Input.GetKey ("l"))
			CAB.transform.Rotate(-new Vector3(0, .5f, 0), 50f * Time.deltaTime);
		
		if(Input.GetKey ("r"))
			CAB.transform.Rotate(new Vector3(0, .5f, 0), 50f * Time.deltaTime);
		
		// Negative x means up for the boom, arm and bucket alike. At 60 frames a second the boom
		// moves 25 × 1/60 ≈ 0.42 degrees a frame, and the cab and bucket move twice that.
		if(Input.GetKey ("u") && ISboomup)
			Boom.transform.Rotate(-new Vector3(.5f, 0, 0), 25f * Time.deltaTime);
		
		if(Input.GetKey ("d") && ISboomdown)
			Boom.transform.Rotate(new Vector3(.5f, 0, 0), 25f * Time.deltaTime);
		
		if(Input.GetKey ("y") && ISArmdown)
			ARM.transform.Rotate(new Vector3(.5f, 0, 0), 25f * Time.deltaTime);
		
		if(Input.GetKey ("t") && ISArmup)
			ARM.transform.Rotate(-new Vector3(.5f, 0, 0), 25f * Time.deltaTime);
		
		if(Input.GetKey ("n") && ISBucketup)
			Bucket.transform.Rotate(-new Vector3(.5f, 0, 0), 50f * Time.deltaTime);
		
		if(Input.GetKey ("m") && ISBucketdown)
			Bucket.transform.Rotate(new Vector3(.5f, 0, 0), 50f * Time.deltaTime);
	}

	public void OnGUI () {
		// All three conditions must hold, so after a crash or time-out the buttons vanish. The
		// keys in Update keep working.
		if(PlayerCar_Script.ISControlls && !PlayerCar_Script.isCrashed && !PlayerCar_Script.timeOver)
			controls ();
	}
	public void controls ()
	{
		//++++++++++++++ BOOm+++++++++++++++++
		if(GUI.RepeatButton(new Rect(Screen.width * 0.10f,Screen.height * 0.65f,Screen.width * 0.12f,Screen.height * 0.13f), "",BoomupTexture) && ISboomup) {
			Boom.transform.Rotate(-new Vector3(.5f, 0, 0), 25f * Time.deltaTime);
			// Starts a new one-shot on each call while the button is held, so the clips overlap;
			// this needs an AudioSource on this object.
			audio.PlayOneShot(liftersound);
		}
		if(GUI.RepeatButton(new Rect(Screen.width * 0.10f,Screen.height * 0.79f,Screen.width * 0.12f,Screen.height * 0.13f), "",BoomdownTexture) && ISboomdown) {
			Boom.transform.Rotate(new Vector3(.5f, 0, 0), 25f * Time.deltaTime);
			audio.PlayOneShot(liftersound);
		}
		//+++++++++++++++++ EXCAVATOR ROTATION ++++++++++++++++++
		if(GUI.RepeatButton(new Rect(Screen.width * 0.020f,Screen.height * 0.70f,Screen.width * 0.07f,Screen.height * 0.14f),"",CapleftTexture)) {
			CAB.transform.Rotate(-new Vector3(0, .5f, 0), 50f * Time.deltaTime);
			audio.PlayOneShot(liftersound);
		}
		if(GUI.RepeatButton(new Rect(Screen.width * 0.230f,Screen.height * 0.70f,Screen.width * 0.07f,Screen.height * 0.14f),"",CapRightTexture)) {
			CAB.transform.Rotate(new Vector3(0, .5f, 0), 50f * Time.deltaTime);
			audio.PlayOneShot(liftersound);
		}
		//+++++++++++++++ ARM ++++++++++++++++++++
		GUI.DrawTexture (new Rect(Screen.width * 0.870f ,Screen.height * 0.65f,Screen.width * 0.12f,Screen.height * 0.27f),rightbg);
		if(GUI.RepeatButton(new Rect(Screen.width * 0.870f,Screen.height * 0.65f,Screen.width * 0.12f,Screen.height * 0.13f), "",ArmUpTextur)  && ISArmup) {
			ARM.transform.Rotate(-new Vector3(.5f, 0, 0), 25f * Time.deltaTime);
			audio.PlayOneShot(liftersound);
		}
		if(GUI.RepeatButton(new Rect(Screen.width * 0.870f,Screen.height * 0.79f,Screen.width * 0.12f,Screen.height * 0.13f), "",ArmDownTexture)  && ISArmdown)	{
			ARM.transform.Rotate(new Vector3(.5f, 0, 0), 25f * Time.deltaTime);
			audio.PlayOneShot(liftersound);
		}
		//+++++++++++++++ Bucket++++++++++++++++++
		GUI.DrawTexture (new Rect(Screen.width * 0.730f ,Screen.height * 0.65f,Screen.width * 0.12f,Screen.height * 0.27f),rightbg);
		if(GUI.RepeatButton(new Rect(Screen.width * 0.730f,Screen.height * 0.65f,Screen.width * 0.12f,Screen.height * 0.13f), "",BucketupTexture)  && ISBucketup){
			Bucket.transform.Rotate(-new Vector3(.5f, 0, 0), 50f * Time.deltaTime);
			audio.PlayOneShot(liftersound);
		}
		if(GUI.RepeatButton(new Rect(Screen.width * 0.730f,Screen.height * 0.79f,Screen.width * 0.12f,Screen.height * 0.13f), "",BucketdownTexture)  && ISBucketdown) {
			Bucket.transform.Rotate(new Vector3(.5f, 0, 0), 50f * Time.deltaTime);
			audio.PlayOneShot(liftersound);
		}
	}
}
