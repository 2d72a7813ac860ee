using System;

/// <summary>
/// TouchTracker's rules for one finger on dumperscript's pedals and gear toggle.
/// </summary>
[Serializable]
public class dumperTouchTracker
{
	public int fingerId;
	public bool isDirty;
	public bool moveForward;
	public bool moveBackward;
	public bool brake;

	public dumperTouchTracker(UnityEngine.Touch firstTouch)
	{
		this.fingerId = firstTouch.fingerId;
		this.Begin(firstTouch);
		this.Update(firstTouch);
	}

	// The truck's statics that the tracker reads and sets; dumperTouchTracker1 points them at
	// dumperscript1's.
	public virtual UnityEngine.Rect ForwardRect { get { return dumperscript.btnForwardRect; } }
	public virtual UnityEngine.Rect BrakeRect { get { return dumperscript.btnBrakeRect; } }
	public virtual UnityEngine.Rect ParkingRect { get { return dumperscript.tglbtnParkingRect; } }
	public virtual bool ForwardPressed { set { dumperscript.ForwardButtonPressed = value; } }
	public virtual bool BrakePressed { set { dumperscript.BrakeButtonPressed = value; } }
	public virtual bool ParkingGear { get { return dumperscript.isParkingGear; } set { dumperscript.isParkingGear = value; } }
	public virtual float Drive { set { dumperscript.simplevaue = value; } }
	public virtual float BrakeValue { set { dumperscript.brakevaue = value; } }

	public virtual void Begin(UnityEngine.Touch touch)
	{
		// The rects have a top-left origin, so the touch's y is flipped.
		UnityEngine.Vector2 point = new UnityEngine.Vector2(touch.position.x, (UnityEngine.Screen.height - touch.position.y));
		if (ForwardRect.Contains(point))
		{
			ForwardPressed = true;
			if (ParkingGear)
				moveForward = true;
			else
				moveBackward = true;
		}
		if (BrakeRect.Contains(point))
		{
			BrakePressed = true;
			brake = true;
		}
		if (ParkingRect.Contains(point))
			ParkingGear = !ParkingGear;
	}

	/// <summary>
	/// A gear change while the pedal is held swaps the direction, as TouchTracker does.
	/// </summary>
	public virtual void Update(UnityEngine.Touch touch)
	{
		isDirty = true;
		if (moveForward)
		{
			if (ParkingGear)
				Drive = -0.9f;
			else
			{
				moveForward = false;
				moveBackward = true;
			}
		}
		if (moveBackward)
		{
			if (!ParkingGear)
				Drive = 0.9f;
			else
			{
				moveForward = true;
				moveBackward = false;
			}
		}
		if (brake)
			BrakeValue = 100;
	}

	public virtual void Clean()
	{
		isDirty = false;
	}

	/// <summary>
	/// Only the inputs this touch started are reset.
	/// </summary>
	public virtual void End()
	{
		if (moveForward || moveBackward)
		{
			moveForward = false;
			moveBackward = false;
			ForwardPressed = false;
			Drive = 0;
		}
		if (brake)
		{
			brake = false;
			BrakePressed = false;
			BrakeValue = 0;
		}
	}
}
