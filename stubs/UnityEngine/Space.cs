// Stand-in for Unity, not the engine: vectors, rotations kept as Euler angles, a raycast against
// capsule colliders (a capsule is only its radius here) and a camera with a fixed pixel mapping.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(Punto(d, d));
		}

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		internal static Vector3 Mas(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		internal static float Punto(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>A rotation kept as its Euler angles, in degrees.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion LookRotation(Vector3 forward) {
			double plano = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return new Quaternion { eulerAngles = new Vector3((float)(-Math.Atan2(forward.y, plano) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0) };
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction * (1 / Vector3.Distance(direction, default(Vector3)));
		}
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public Transform transform;
	}

	public static class Physics {
		/// <summary>The nearest enabled capsule collider of an active object that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			foreach (GameObject g in Host.escena) {
				// Only an object's first CapsuleCollider is tested, as a sphere of its radius
				// around the object's position; Unity tests every collider by its real shape.
				CapsuleCollider c = g.GetComponent<CapsuleCollider>();
				if (!g.active || c == null || !c.enabled) continue;
				Vector3 centro = g.transform.position, oc = ray.origin - centro;
				float b = Vector3.Punto(oc, ray.direction), d = b * b - Vector3.Punto(oc, oc) + c.radius * c.radius;
				float t = d < 0 ? -1 : -b - (float)Math.Sqrt(d);
				if (t < 0 || t > maxDistance) continue;
				maxDistance = t;
				hitInfo.point = Vector3.Mas(ray.origin, ray.direction * t);
				hitInfo.normal = (hitInfo.point - centro) * (1 / c.radius);
				hitInfo.transform = g.transform;
			}
			return hitInfo.transform != null;
		}
	}

	public class Collider : Behaviour { }

	public class CapsuleCollider : Collider {
		public float radius = 0.5f;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Camera : Behaviour {
		public float nearClipPlane = 0.3f;

		public static Camera main {
			get {
				GameObject g = Host.escena.Find(o => o.active && o.tag == "MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		/// <summary>A fixed mapping: 100 pixels to a unit, the screen's centre on the camera's
		/// position, every ray straight ahead (+z).</summary>
		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (position.x - Screen.width / 2) / 100, c.y + (position.y - Screen.height / 2) / 100, c.z), Vector3.forward);
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600 here; Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Mathf {
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random {
		static System.Random azar = new System.Random();
		public static int Range(int min, int max) { return azar.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)azar.NextDouble() * (max - min); }
	}
}
