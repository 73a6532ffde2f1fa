// Stand-in for the Unity engine: box colliders, the ray test, the camera, the mouse and the screen.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component { }

	// An axis-aligned box around its transform's position.
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// The nearest box of an active object that the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in Engine.Active().Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null))
			{
				Vector3 c = box.transform.position + box.center;
				float near = float.MinValue, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], lo = c[i] - box.size[i] / 2, hi = c[i] + box.size[i] / 2;
					if (Math.Abs(d) < 1e-9f)
					{
						if (o < lo || o > hi) far = float.MinValue;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// A ray from the camera through that screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
			var d = new Vector3((position.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	// Set by the start for the one frame of a click.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
	}

	// Set by the start.
	public static class Screen
	{
		public static int width = 1280, height = 800;
	}
}
