/*
 * Keeps six excavator motion flags on ExcavatorControls in step with tagged trigger zones.
 * Entering a zone for one motion (boom, arm or bucket, up or down) clears that flag, and leaving
 * it sets the flag again. Each flag is therefore false exactly while this collider is inside its
 * zone.
 */
using System;

[Serializable]
public class Controls : UnityEngine.MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnTriggerEnter(UnityEngine.Collider other)
	{
		// Only the first matching tag is handled, and a collider with any other tag changes
		// nothing.
		if (other.collider.tag == "boomup")
			ExcavatorControls.ISboomup = false;
		else if (other.collider.tag == "boomdown")
			ExcavatorControls.ISboomdown = false;
		else if (other.collider.tag == "armup")
			ExcavatorControls.ISArmup = false;
		else if (other.collider.tag == "armdown")
			ExcavatorControls.ISArmdown = false;
		else if (other.collider.tag == "bucketup")
			ExcavatorControls.ISBucketup = false;
		else if (other.collider.tag == "bucketdown")
			ExcavatorControls.ISBucketdown = false;
	}

	public void OnTriggerExit(UnityEngine.Collider other)
	{
		if (other.collider.tag == "boomup")
			ExcavatorControls.ISboomup = true;
		else if (other.collider.tag == "boomdown")
			ExcavatorControls.ISboomdown = true;
		else if (other.collider.tag == "armup")
			ExcavatorControls.ISArmup = true;
		else if (other.collider.tag == "armdown")
			ExcavatorControls.ISArmdown = true;
		else if (other.collider.tag == "bucketup")
			ExcavatorControls.ISBucketup = true;
		else if (other.collider.tag == "bucketdown")
			ExcavatorControls.ISBucketdown = true;
	}
}
