/*
 * Loads a break sound and failure-screen button textures at start. On a collision with an object
 * named RedBlock, it stores the ISAdd preference, marks the player car as crashed through a static
 * flag, and plays the break sound.
 */
using UnityEngine;

public class trailerscript : MonoBehaviour {


	public AudioClip breaksoud;
	public AudioClip diconnectbodysounds;
	public bool isCrashed=false;


	Rect GroupRect;

	public Texture2D levelfailedtxture;
	public GUIStyle RestartButtonStyle;
	public GUIStyle LevelsButtonStyle;
	public ConfigurableJoint myJoint;

	// Use this for initialization
	public virtual void Start () {

		myJoint = (ConfigurableJoint)GetComponent("ConfigurableJoint"); 

		breaksoud = (AudioClip)Resources.Load ("Glass_Break-jane_doe-958181291");



		// A 350 by 350 box whose corner sits 200 pixels left of and above the screen center; on an
		// 800x600 screen it starts at (200,100).
		GroupRect = new Rect(Screen.width/2-200,Screen.height/2-200,350,350);


		levelfailedtxture = ((Texture2D)Resources.Load ("failed-frame"));

		RestartButtonStyle.normal.background =((Texture2D)Resources.Load ("restart-btn-off"));
		RestartButtonStyle.hover.background = ((Texture2D)Resources.Load ("restart-btn-on"));

		RestartButtonStyle.active.background = ((Texture2D)Resources.Load ("restart-btn-on"));


		LevelsButtonStyle.normal.background =((Texture2D)Resources.Load ("main-menu-btn-off"));
		LevelsButtonStyle.hover.background = ((Texture2D)Resources.Load ("main-menu-btn-on"));

		LevelsButtonStyle.active.background = ((Texture2D)Resources.Load ("main-menu-btn-on"));


	}



	// Update is called once per frame
	public virtual void Update () {

		GameObject car  = GameObject.Find ("trailer");
		GameObject redbody  = GameObject.Find ("parksimble");
	}
	

	public virtual void OnCollisionEnter(Collision collision) {


		foreach (ContactPoint contact in collision.contacts) {
			// Each contact with RedBlock repeats the preference write and the sound, so one
			// collision with several contact points plays the sound several times.
			if(contact.otherCollider.name.Equals("RedBlock"))
			{			
				
				PlayerPrefs.SetInt ("ISAdd",1);
				PlayerPrefs.Save();
				PlayerCar_Script.isCrashed=true;
				
				GetComponent<AudioSource> ().PlayOneShot(breaksoud);
				
			}
		}
	}
}
