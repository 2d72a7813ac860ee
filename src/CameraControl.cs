/*
 * Orbits a camera around a target while a touch that began inside a central screen band is held.
 * Update tracks touches and sets the held flag. LateUpdate acts only when that flag and the static
 * PlayerCar_Script.cemratuch are both set. It accumulates mouse-axis input into yaw and clamped
 * pitch, then places the camera 5 up and 40 back from the target along that rotation. Start
 * positions the camera once, behind and above the target.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	
	public Transform target;
	public float distance;
	public float height;
	
	public Transform myTransform;
	
	public float xSpeed = 150.0f;
	public float ySpeed = 120.0f;
	
	int yMinLimit = 10;
	int yMaxLimit = 80;
	
	float x = 0.0f;
	float y = 0.0f;
	
	bool CamButtonDown = false;
	
	public Quaternion rotation ;
	public Vector3 position ;
	
	public int currentRotationAngle ;
	public int currentHeight ;
	public Quaternion currentRotation ;
	public int wantedHeight;
	public int wantedRotationAngle;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public bool steering = false;
	public PlayerCar_Script player = null;

	public void   Awake (){
		myTransform = transform;
	}
	
	public void  Start (){
		CamButtonDown = false;
		steering = false;
		if(target == null)
			return;
		CameraSetup();
		player = (PlayerCar_Script)GetComponent(typeof(PlayerCar_Script));
		
	}
	
	public void Update()
	{
		foreach (Touch touch in Input.touches) 
		{
			if (touch.phase == TouchPhase.Began)
			{
				// The band starts 400 pixels from the left and leaves 350 on the right, so on a
				// 1920-wide screen it spans x 400 to 1570.
				Rect touchArea = new Rect(400, 0, Screen.width-750, Screen.height);
				Vector2 touchP = new Vector2(touch.position.x, Screen.height-touch.position.y);
				if(touchArea.Contains(touchP))
					CamButtonDown = true;
				else
					CamButtonDown = false;
			}
			if (touch.phase == TouchPhase.Ended)
				CamButtonDown = false;
		}
	}
	
	public void   LateUpdate (){
		
		if(target != null && CamButtonDown)
		{
			 if(PlayerCar_Script.cemratuch)
			 {
			
				x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
				y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
		        y = ClampAngle(y, yMinLimit, yMaxLimit);
		
		        rotation = Quaternion.Euler(y, x, 0);
		        position = rotation * new Vector3(0.0f, 5.0f, -40.0f) + target.position;
		
				myTransform.rotation = rotation;
		        myTransform.position = position;
			 }
		}
	}


public void CameraSetup()
{
	myTransform.position = target.position + (transform.forward* -20) +(transform.up * 15);
	myTransform.LookAt(target);
}
	
	public static float ClampAngle (float angle ,float min ,float max) {
		
		// Wraps by 360 only once before clamping, so 370 becomes 10, which the clamp then keeps
		// within min and max.
		if(angle < -360)
			angle += 360;
		
		if(angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
