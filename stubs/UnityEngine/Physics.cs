// Stand-in for the engine's cameras and physics: Camera, colliders, Rigidbody, raycasts and collision
// messages. A plain stand-in: boxes and spheres only, no rotation or friction in the bodies.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				return GameObject.all.Where(g => g.live && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>Half the view's height at distance z in front of the camera.</summary>
		float HalfHeight(float z) {
			return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 local = transform.InverseTransformDirection(p - transform.position);
			float h = HalfHeight(local.z);
			return new Vector3((local.x / (h * aspect) + 1f) * Screen.width / 2f, (local.y / h + 1f) * Screen.height / 2f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) {
			float h = HalfHeight(s.z);
			Vector3 local = new Vector3((s.x * 2f / Screen.width - 1f) * h * aspect, (s.y * 2f / Screen.height - 1f) * h, s.z);
			return transform.position + transform.TransformDirection(local);
		}

		public Ray ScreenPointToRay(Vector3 s) {
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, 0.3f));
			return new Ray(orthographic ? near - transform.forward * 0.3f : transform.position, orthographic ? transform.forward : near - transform.position);
		}
	}

	public class Collider : Component {
		public bool enabled = true;

		/// <summary>Distance along the ray to where it enters the collider, or -1 (also when the ray starts inside).</summary>
		internal virtual float Cast(Ray ray) {
			return -1f;
		}

		internal virtual Bounds bounds { get { return new Bounds(); } }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override float Cast(Ray ray) {
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float enter = 0f, exit = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float min = center[i] - size[i] / 2f, max = center[i] + size[i] / 2f;
				if (Mathf.Abs(d[i]) < 1e-9f) {
					if (o[i] < min || o[i] > max) {
						return -1f;
					}
					continue;
				}
				float a = (min - o[i]) / d[i], b = (max - o[i]) / d[i];
				enter = Mathf.Max(enter, Mathf.Min(a, b));
				exit = Mathf.Min(exit, Mathf.Max(a, b));
			}
			return enter > 0f && enter <= exit ? Vector3.Distance(ray.origin, transform.TransformPoint(o + d * enter)) : -1f;
		}

		internal override Bounds bounds {
			get {
				// Rotation is ignored here: the box is its scaled size placed around the center,
				// whereas Unity's collider bounds enclose the rotated box.
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;

		float worldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}

		internal override float Cast(Ray ray) {
			Vector3 m = ray.origin - transform.TransformPoint(center);
			float b = Vector3.Dot(m, ray.direction), c = m.sqrMagnitude - worldRadius * worldRadius;
			if (c <= 0f || b > 0f || b * b - c < 0f) {
				return -1f;
			}
			return -b - Mathf.Sqrt(b * b - c);
		}

		internal override Bounds bounds {
			get { return new Bounds(transform.TransformPoint(center), Vector3.one * worldRadius * 2f); }
		}
	}

	internal struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public bool Intersects(Bounds o) {
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs(center[i] - o.center[i]) > (size[i] + o.size[i]) / 2f) {
					return false;
				}
			}
			return true;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;
		internal readonly HashSet<Collider> touching = new HashSet<Collider>();

		public void AddForce(float x, float y, float z) {
			AddForce(new Vector3(x, y, z));
		}

		public void AddForce(Vector3 force) {
			// The velocity changes at once here, whereas Unity applies a force of this kind during
			// the next physics step.
			velocity += force * Time.fixedDeltaTime / mass;
		}
	}

	public static class Physics {
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static IEnumerable<Collider> Colliders() {
			return GameObject.all.Where(g => g.live).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) {
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders().Where(c => (1 << c.gameObject.layer & layerMask) != 0)) {
				float d = c.Cast(ray);
				if (d >= 0f && d <= maxDistance) {
					hits.Add(new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c });
				}
			}
			// Hits come back nearest first here, whereas Unity's RaycastAll returns them in no
			// particular order.
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) {
			hit = RaycastAll(ray, maxDistance, layerMask).FirstOrDefault();
			return hit.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) {
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}

		/// <summary>Moves each non-kinematic body by its velocity and sends OnCollisionEnter to both
		/// sides when one of its colliders starts touching another.</summary>
		internal static void Step(float dt) {
			// Bodies pass through whatever they touch: no contact is resolved, and only
			// OnCollisionEnter is sent, never OnCollisionStay or OnCollisionExit as in Unity.
			foreach (Rigidbody body in GameObject.all.Where(g => g.live).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null && !r.isKinematic).ToList()) {
				if (body.useGravity) {
					body.velocity += gravity * dt;
				}
				body.transform.position += body.velocity * dt;
				List<Collider> own = body.GetComponentsInChildren<Collider>().ToList();
				// Touching means the axis-aligned bounds overlap, not the colliders' actual shapes
				// as in Unity.
				HashSet<Collider> now = new HashSet<Collider>(Colliders().Where(c => !own.Contains(c) && own.Any(o => o.enabled && o.bounds.Intersects(c.bounds))));
				foreach (Collider other in now.Where(c => !body.touching.Contains(c)).ToList()) {
					Send(body.gameObject, other);
					Send(other.gameObject, own[0]);
				}
				body.touching.Clear();
				body.touching.UnionWith(now);
			}
		}

		static void Send(GameObject go, Collider other) {
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>().Where(b => b.enabled)) {
				if (!b.destroyed && go.live) {
					Loop.Send(b, "OnCollisionEnter", new Collision { collider = other });
				}
			}
		}
	}
}
