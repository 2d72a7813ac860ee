// Stand-in for Unity's physics and cameras (Collider, BoxCollider, WheelCollider, Rigidbody,
// Collision, Physics.Raycast, Camera, ConfigurableJoint). Nothing is simulated: the host places
// objects, sets what the wheels turn at and reports contacts (Engine.Contact, Engine.Trigger).
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component { }

	/// <summary>A box around center, axis-aligned: the only kind that Physics.Raycast tests.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.3f;
		public float motorTorque, brakeTorque, steerAngle;
		/// <summary>Set by the host: what the wheel turns at, and the sideways slip its ground hit reports.</summary>
		public float rpm, sidewaysSlip;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { point = transform.TransformPoint(center) - transform.up * radius, sidewaysSlip = sidewaysSlip };
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public float drag;
		public void Sleep() { }
	}

	public class ConfigurableJoint : Component { }

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class Collision
	{
		public readonly Collider collider;
		public readonly ContactPoint[] contacts;
		public Collision(Collider other)
		{
			collider = other;
			contacts = new[] { new ContactPoint { otherCollider = other } };
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hit, distance);
		}

		/// <summary>The nearest box the ray enters within distance; a box the ray starts in is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)).Cast<BoxCollider>())
			{
				Vector3 c = box.transform.position + box.center, h = box.size / 2;
				float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, dir = { d.x, d.y, d.z }, ext = { h.x, h.y, h.z };
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(dir[i]) < 1e-9f) { if (Math.Abs(o[i]) > ext[i]) far = -1; continue; }
					float t1 = (-ext[i] - o[i]) / dir[i], t2 = (ext[i] - o[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near >= 0 && near <= distance && near < hit.distance)
					hit = new RaycastHit { distance = near, point = origin + d * near, collider = box };
			}
			return hit.collider;
		}
	}

	/// <summary>A perspective camera of 60 degrees looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		const float fieldOfView = 60, nearClipPlane = 0.3f;

		public static Camera main
		{
			get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled && ((Camera)c).tag == "MainCamera"); }
		}

		Vector3 View(Vector3 p, float depth)
		{
			float half = (float)Math.Tan(fieldOfView * Math.PI / 360) * depth;
			return new Vector3((2 * p.x / Screen.width - 1) * half * Screen.width / Screen.height, (2 * p.y / Screen.height - 1) * half, depth);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = transform.TransformPoint(View(position, nearClipPlane));
			return new Ray(near, near - transform.position);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.TransformPoint(View(position, position.z)); }
	}
}
