using System;

[Serializable]
public class Controller : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// The logs still on the truck; woodcollision1 lowers it as each one falls.
	/// </summary>
	[NonSerialized]
	public static int woodfall;
	/// <summary>
	/// Set once the 6-second intro is over; the trucks count their clock from then.
	/// </summary>
	[NonSerialized]
	public static bool start;

	/// <summary>
	/// Statics outlive a scene load, so both are set again for the new level.
	/// </summary>
	public virtual void Start()
	{
		woodfall = FindObjectsOfType(typeof(woodcollision1)).Length;
		start = false;
	}

	public virtual void Update()
	{
		start = UnityEngine.Time.timeSinceLevelLoad >= 6;
	}
}
