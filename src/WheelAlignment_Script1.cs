/*
 * Moves and spins a visible wheel to match its WheelCollider each frame, and spawns the slip
 * prefab where the tyre slides sideways.
 */
using UnityEngine;
using System;

[Serializable]
public class WheelAlignment_Script1 : MonoBehaviour {
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	float RotationValue;
	
	public void Update () {
		RaycastHit h =  new RaycastHit();
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		
		// The ray reaches the wheel's lowest point, suspension plus radius. On a hit the wheel
		// centre sits one radius above the ground; otherwise it sits at full extension.
		if ( Physics.Raycast (ColliderCenterPoint, -CorrespondingCollider.transform.up, out h,(CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius) )) {
			transform.position = h.point + (CorrespondingCollider.transform.up* CorrespondingCollider.radius);
		}
		else
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		
		
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle, 0);
		// rpm × 6 gives degrees a second: 100 rpm is 600 degrees a second, or 12 degrees in a 0.02
		// second frame.
		RotationValue += CorrespondingCollider.rpm * (360/60)*Time.deltaTime;
		
		WheelHit CorrespondingGroundHit =  new WheelHit();
		CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
		
		if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 2f && SlipPrefab) {
			Instantiate(SlipPrefab,CorrespondingGroundHit.point,Quaternion.identity);
		}
	}
}
