/*
 * Moves the object backward along its own axis every frame at a fixed speed. It destroys itself
 * when any contact of a collision is with a collider named "Cube", and it logs collision and
 * trigger events.
 */
using UnityEngine;

public class AICarControlScript : MonoBehaviour {
	public GameObject playerCar;
	public GameObject SecondComputerCar;
	public GameObject track;
	public bool turn = true;
	public bool turnToLeft ;
	public bool turnToRight ;
	public float RotationInterval ;
	public float RotatedLastTime ;
	public float DeltaAngle ;
	public float TrackWidth ;
	public float DistanceFromRoadCenter ;
	public float AngleAdjustingFac ;
	public float Speed ;

	public void  Start (){
		Speed = 5;
		// DeltaAngle is derived from Speed and must follow its assignment; with Speed 5 it is
		// 5/230, about 0.0217.
		DeltaAngle = Speed / 230;
	}
	
	public void  Update (){
		transform.Translate(Vector3.back*Time.deltaTime*Speed);
	}
	
	public void  OnCollisionEnter ( Collision collision  ){
		print("collision1");
		foreach( ContactPoint contact   in collision.contacts ){
			print("coll  " + contact.otherCollider.name);          
			if(contact.otherCollider.name.Equals("Cube")){
				print ("collision2");
				Destroy(gameObject);
			}
		}
	}

	public void  OnTriggerEnter (  Collider other    ){
		print ("collision3");
	}



}
