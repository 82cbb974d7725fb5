// Stand-in for the Unity engine: sphere colliders, rigidbodies, solid contacts, raycasts and contact messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A sphere of radius around its object.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Velocity changes only through AddForce or assignment: this stub applies no gravity, no
		/// drag and no fixed timestep, unlike Unity, where a new Rigidbody falls under gravity by
		/// default.
		/// </summary>
		public Vector3 velocity;
		public float mass = 1;
		public Vector3 position => transform.position;
		public void AddForce (Vector3 force) => velocity += force / mass * Time.deltaTime;
		public void MovePosition (Vector3 position) => transform.position = position;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		/// <summary>
		/// Pairs are kept only to stop repeat enter messages; no Stay or Exit message is ever sent,
		/// unlike Unity.
		/// </summary>
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders () => Engine.objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToArray();

		/// <summary>Moves rigidbodies by their velocity, then sends enter messages for new overlaps.</summary>
		internal static void Step ()
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.activeInHierarchy && g.GetComponent<Rigidbody>() is Rigidbody body)
					g.transform.position += body.velocity * Time.deltaTime;
			Collider[] all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject) continue;
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Vector3.Distance(pa, pb) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					} else {
						// Contact resolution: the moving body goes back to the touching distance, outside what it hit.
						Collider moving = a.GetComponent<Rigidbody>() ? a : b.GetComponent<Rigidbody>() ? b : null;
						if (moving) {
							Transform other = moving == a ? b.transform : a.transform;
							moving.transform.position = other.position + (moving.transform.position - other.position).normalized * (a.radius + b.radius);
							pa = a.transform.position; pb = b.transform.position;
						}
						Vector3 point = pa + (pb - pa).normalized * a.radius;
						var contact = new[] { new ContactPoint { point = point } };
						if (a.gameObject) a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, contacts = contact }, SendMessageOptions.DontRequireReceiver);
						if (b.gameObject) b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, contacts = contact }, SendMessageOptions.DontRequireReceiver);
					}
				}
			touching = now;
		}

		/// <summary>The nearest collider along the ray; one that holds the origin is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders()) {
				Vector3 centre = c.transform.position, oc = origin - centre;
				if (oc.magnitude <= c.radius) continue;
				float b = Vector3.Dot(oc, d), disc = b * b - (oc.magnitude * oc.magnitude - c.radius * c.radius);
				if (disc < 0) continue;
				float t = -b - (float)System.Math.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t; found = true;
				Vector3 p = origin + d * t;
				hitInfo = new RaycastHit { point = p, normal = (p - centre).normalized, distance = t, collider = c };
			}
			return found;
		}
	}
}
