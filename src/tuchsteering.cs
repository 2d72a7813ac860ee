using System;

[Serializable]
public class tuchsteering : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// A finger on the left 400 pixels steers: x 200 is straight ahead, 0 is full left and 400
	/// full right. With no finger there the wheels straighten.
	/// </summary>
	public virtual void Update()
	{
		float axis = 0;
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
		{
			if (touch.position.x < 400)
			{
				axis = UnityEngine.Mathf.Clamp((touch.position.x - 200) / 200, -1, 1);
				break;
			}
		}
		Steer(axis);
	}

	public virtual void Steer(float axis)
	{
		PlayerCar_Script.xAxis = axis;
	}
}
