/*
 * Destroys its object 0.2 seconds after it first touches the ground and decrements
 * Controller.woodfall once. isCollide stops any later ground contact from counting again.
 */
using System;
using System.Collections;

[Serializable]
public class woodcollision1 : UnityEngine.MonoBehaviour
{
	private bool isCollide;

	public IEnumerator OnCollisionEnter(UnityEngine.Collision collision)
	{
		for (int h = 0; h < collision.contacts.Length; h++)
		{
			if (collision.contacts[h].otherCollider.tag.Equals("ground") && !isCollide)
			{
				isCollide=true;
				yield return new UnityEngine.WaitForSeconds(.2f);
				
				Controller.woodfall--;
				
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
}
