using System;

/// <summary>
/// tuchsteering for dumperscript's truck.
/// </summary>
[Serializable]
public class dumpertuchsteering : tuchsteering
{
	public override void Steer(float axis)
	{
		dumperscript.xAxis = axis;
	}
}
