// Stand-in for the Unity engine (not Unity's code): cameras, colliders and bodies. Nothing is
// simulated: bodies and wheels hold the values set on them, collisions and triggers come from the
// host, and a camera sees world x and y as screen pixels.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public float fieldOfView = 60f;

		/// <summary>The camera on the active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.scene.Find(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return go == null ? null : go.camera;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>The nearest active box, ahead of the ray along z, whose x-y extent holds the ray's point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in GameObject.scene)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				Vector3 p = go.transform.position;
				float d = p.z - ray.origin.z;
				if (box == null || !go.activeInHierarchy || d < 0f || d > distance || d >= hitInfo.distance)
					continue;
				if (Mathf.Abs(ray.origin.x - p.x) <= box.size.x / 2f && Mathf.Abs(ray.origin.y - p.y) <= box.size.y / 2f)
					hitInfo = new RaycastHit { transform = go.transform, distance = d };
			}
			return hitInfo.transform != null;
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.5f;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1f };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1f };
	}

	public class Rigidbody : Component
	{
		public float drag;
		public bool isKinematic;
		public Vector3 velocity, centerOfMass;

		/// <summary>No physics runs, so a force moves nothing.</summary>
		public void AddForce(Vector3 force)
		{
		}
	}

	public class ContactPoint
	{
		public Collider thisCollider;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}
