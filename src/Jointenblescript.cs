/*
 * Swaps which vehicle is active when this object's trigger meets a collider tagged Joint: car1 is
 * enabled and car2 disabled.
 */
using UnityEngine;

[System.Serializable]
public class Jointenblescript : MonoBehaviour {
	public GameObject car1;
	public GameObject car2;
	public static bool isstart;
	public GUIStyle startbg;
	
	public void Start () {
		isstart = false;
	}
	public void OnTriggerEnter( Collider  other ) {
		if (other.collider.tag == "Joint") {
			car1.SetActive(true);
			car2.SetActive(false);
			print("isstart"+isstart);
		}
	}
	
	public void OnGUI () {
	}
}
