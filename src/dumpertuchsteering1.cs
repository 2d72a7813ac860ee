using System;

/// <summary>
/// tuchsteering for dumperscript1's truck.
/// </summary>
[Serializable]
public class dumpertuchsteering1 : tuchsteering
{
	public override void Steer(float axis)
	{
		dumperscript1.xAxis = axis;
	}
}
