/*
 * Drags the assigned object under each finger whose touch begins or moves over a collider within
 * 100 units of the main camera. When several touches hit, the last one in the frame wins.
 */
using System;

[Serializable]
public class TouchMove : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject @object;

	public void Update()
	{
		for (int h = 0; h < UnityEngine.Input.touches.Length; h++)
		{
			UnityEngine.Touch touch = UnityEngine.Input.touches[h];
			UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(touch.position);
			
			UnityEngine.RaycastHit hit;
			
			if (UnityEngine.Physics.Raycast(ray, out hit, 100.0f))
			{
				if (((touch.phase == UnityEngine.TouchPhase.Began) || (touch.phase == UnityEngine.TouchPhase.Moved)))
				{
					// This is the hit's depth along the camera's forward axis. Placing the object
					// 0.5 units nearer keeps it in front of that surface.
					float dist = UnityEngine.Camera.main.transform.InverseTransformPoint(hit.point).z;
					@object.transform.position = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(touch.position.x, touch.position.y, (dist - 0.5f)));
				}
			}
		}
	}
}
