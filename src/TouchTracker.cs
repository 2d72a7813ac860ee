/*
 * Tracks one finger on the on-screen driving buttons and writes its state into static fields on
 * PlayerCar_Script. The constructor runs Begin and then Update with the first touch. Begin chooses
 * which buttons this finger pressed. Each later Update reapplies throttle or brake, and End
 * releases only what this finger held.
 */
using System;

[Serializable]
public class TouchTracker
{
	[Serializable]
	public enum eDirections
	{
		Right,
		Left,
		Down,
		Up,
	}

	public int fingerId;
	public UnityEngine.Touch touch;

	public bool isDirty;
	public float totalTime;
	public UnityEngine.Touch firstTouch;

	private UnityEngine.Transform cube;
	private UnityEngine.Camera cameraC;

	public bool gearChanged;
	public UnityEngine.Transform target;
	public bool moveForward;
	public bool moveBackward;
	public bool brake;
	public PlayerCar_Script player;
	public bool Accelerate;
	public bool isSteering;
	public bool steer;
	public bool m = true;
	public bool cs;
	public bool steering;


	public TouchTracker(UnityEngine.Touch firstTouch)
	{
		this.fingerId = firstTouch.fingerId;
		this.firstTouch = firstTouch;
		this.Begin(firstTouch);
		this.Update(firstTouch);
	}

	public virtual void Begin(UnityEngine.Touch touch)
	{
		// Flips y so it is measured from the top of the screen. For example, on a 1080-high screen
		// a touch at y 100 tests as 980.
		UnityEngine.Vector2 point = new UnityEngine.Vector2(touch.position.x, (UnityEngine.Screen.height - touch.position.y));
		
		if (PlayerCar_Script.btnForwardRect.Contains(point))
		{
			PlayerCar_Script.ForwardButtonPressed = true;
			// The gear sets the direction: with isParkingGear true the forward button means
			// moveForward, and otherwise it means moveBackward.
			if(((PlayerCar_Script.isParkingGear == true) && (PlayerCar_Script.ForwardButtonPressed == true)))
			{
				moveForward = true;
			}
			else if((!PlayerCar_Script.isParkingGear && (PlayerCar_Script.ForwardButtonPressed == true)))
			{
				moveBackward = true;
			}
		}
		if(PlayerCar_Script.btnBrakeRect.Contains(point))
		{
			PlayerCar_Script.BrakeButtonPressed = true;
			brake = true;
		}
		if(PlayerCar_Script.tglbtnParkingRect.Contains(point))
		{
			// Each press flips isParkingGear, which Update then reads to choose the sign of
			// simplevaue.
			isSteering = true;
			if(!PlayerCar_Script.isParkingGear)
				PlayerCar_Script.isParkingGear = true;
				else
				PlayerCar_Script.isParkingGear = false;
		}
	}

	public virtual void Update(UnityEngine.Touch touch)
	{
		this.touch = touch;
		UnityEngine.Vector2 point = new UnityEngine.Vector2 (touch.position.x, (UnityEngine.Screen.height - touch.position.y));
		isDirty = true;
		// If the gear changes while the button is held, these branches swap the flags. For
		// example, moveForward with isParkingGear now false becomes moveBackward, which then sets
		// simplevaue to 0.9 in the same call.
		if(moveForward)
		{
			if (PlayerCar_Script.isParkingGear == true)
			{
				PlayerCar_Script.simplevaue = -0.9f;
			}
			else
			{
				PlayerCar_Script.isParkingGear = false;
				moveForward = false;
				moveBackward = true;
			}
		}
		if(moveBackward)
		{
			if(!PlayerCar_Script.isParkingGear)
			{
				PlayerCar_Script.simplevaue = 0.9f;
			}
			else
			{
				PlayerCar_Script.isParkingGear = true;
				moveForward = true;
				moveBackward = false;
			}
		}
		if (brake == true)
		{
			PlayerCar_Script.brakevaue = 100;
			PlayerCar_Script.brakevaue = 100;
		}
	}

	public virtual void Clean()
	{
		isDirty = false;
	}

	/// <summary>
	/// Zeroes the shared throttle or brake only if this finger was holding it.
	/// </summary>
	public virtual void End()
	{
		if(moveForward)
		{
			moveForward = false;
			PlayerCar_Script.ForwardButtonPressed = false;
			PlayerCar_Script.simplevaue = 0;
		}
		if(moveBackward)
		{
			moveBackward = false;
			PlayerCar_Script.ForwardButtonPressed = false;
			PlayerCar_Script.simplevaue = 0;
		}
		if(brake)
		{
			brake = false;
			PlayerCar_Script.BrakeButtonPressed = false;
			PlayerCar_Script.brakevaue = 0;
			PlayerCar_Script.brakevaue = 0;
		}
		UnityEngine.Vector2 swipeMove = touch.position - firstTouch.position;
		swipeMove /= totalTime;
	}
}
