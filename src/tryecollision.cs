using UnityEngine;

public class tryecollision : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void OnCollisionEnter(Collision collision) {
		
		foreach (ContactPoint contact in collision.contacts) {

			// This matches the collider's tag, and it checks every contact point.
			if(contact.otherCollider.tag.Equals("ground"))
			{			
				// With no Save call here, the flag reaches disk on the next save or when the app
				// quits.
				PlayerPrefs.SetInt ("ISAdd",1);

				PlayerCar_Script.isCrashed=true;
				
			}
		}
	}
}
