using System;
using System.Collections;

[Serializable]
public class colliders : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip diconnectbodysounds;

	public void Start()
	{
		diconnectbodysounds = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Glass_Break-sample_artist-958181291");
	}

	public void Update()
	{
	}

	/// <summary>
	/// One second after a collision with the ground, this marks the car as crashed, sets ISAdd and
	/// plays the glass sound, once however many of the collision's contact points touch the ground.
	/// </summary>
	public IEnumerator OnCollisionEnter(UnityEngine.Collision collision)
	{
		for (int h = 0; h < collision.contacts.Length; h++)
		{
			if(collision.contacts[h].otherCollider.tag.Equals("ground"))
			{
				yield return new UnityEngine.WaitForSeconds(1);
				
				UnityEngine.PlayerPrefs.SetInt("ISAdd",1);
				UnityEngine.PlayerPrefs.Save();
				PlayerCar_Script.isCrashed = true;
				this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(diconnectbodysounds);
				yield break;
			}
		}
	}
}
