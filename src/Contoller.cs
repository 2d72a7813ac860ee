/*
 * Switches between the tractor, excavator and trolley cameras in response to collisions, and sets
 * control flags on PlayerCar_Script. Start clears both static flags and shows only the tractor
 * camera. While islaod is true, Update forces the tractor view every frame and clears the brake
 * button. A "Controller" collision switches to the excavator. A "levelcomplete" collision,
 * accepted only once islevel is set, starts the trolley and swaps two objects.
 */
using System;
using System.Collections;

[Serializable]
public class Contoller : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera excavatorCamera;
	public UnityEngine.Camera tractorCamera;
	public UnityEngine.Camera trolleymoveCamera;
	[NonSerialized]
	public static bool islaod = false;
	[NonSerialized]
	public static bool islevel = false;

	public UnityEngine.GameObject levelcompsand;
	public UnityEngine.GameObject levelcompsand1;
	
	public void Start()
	{
		islaod = false;
		islevel = false;
		trolleymoveCamera.enabled = false;
		excavatorCamera.enabled = false;
		tractorCamera.enabled = true;
	}

	public void Update()
	{
		if (islaod)
		{
			excavatorCamera.enabled = false;
			tractorCamera.enabled = true;
			PlayerCar_Script.BrakeButtonPressed = false;
		}
	}

	/// <summary>
	/// Returning IEnumerator lets Unity run this as a coroutine, so the two-second wait delays only
	/// the saving and the completion flag.
	/// </summary>
	public IEnumerator OnCollisionEnter(UnityEngine.Collision collision)
	{
		if (collision.collider.tag == "Controller")
		{
			print("collision");
			excavatorCamera.enabled = true;
			tractorCamera.enabled = false;
			trolleymoveCamera.enabled = false;
			PlayerCar_Script.isCollider = true;
			PlayerCar_Script.ISControlls = true;
		}
		if (collision.collider.tag == "levelcomplete" && islevel)
		{
			print("levelcomplete");
			trolleymoveCamera.enabled = true;
			excavatorCamera.enabled = false;
			tractorCamera.enabled = false;
			PlayerCar_Script.ISControlls = false;
			trollymovment.ismove = true;
			levelcompsand1.SetActive(false);
			levelcompsand.SetActive(true);
			
			yield return new UnityEngine.WaitForSeconds(2);
			UnityEngine.PlayerPrefs.SetInt("ISAdd",1);
			UnityEngine.PlayerPrefs.Save();
			PlayerCar_Script.levelCompleted = true;
		}
	}
}
