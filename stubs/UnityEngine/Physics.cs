// Stand-in for Unity's cameras, colliders and raycasts, written for this project: Unity is not here.
// Cameras are orthographic: one screen pixel is 2 * orthographicSize / Screen.height world units around
// the camera's position, and a ray from the screen goes along +z.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objekti.ToArray())
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && go.tag == "MainCamera" && c.isActiveAndEnabled)
					{
						return c;
					}
				}
				return null;
			}
		}

		float Jedinica
		{
			get { return 2f * orthographicSize / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - Screen.width / 2f) * Jedinica, p.y + (position.y - Screen.height / 2f) * Jedinica, p.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3((position.x - p.x) / Jedinica + Screen.width / 2f, (position.y - p.y) / Jedinica + Screen.height / 2f, position.z - p.z);
		}

		public Ray ScreenPointToRay(Vector3 pos)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0f)), Vector3.forward);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		// The world box: a unit box times the lossy scale, unless the collider says otherwise.
		internal virtual void Kutija(out Vector3 centar, out Vector3 velicina)
		{
			centar = transform.position;
			velicina = transform.lossyScale;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override void Kutija(out Vector3 centar, out Vector3 velicina)
		{
			centar = transform.TransformPoint(center);
			velicina = Vector3.Scale(size, transform.lossyScale);
		}
	}

	/// <summary>
	/// Raycasts treat a MeshCollider as the unit box times lossy scale and ignore sharedMesh,
	/// unlike Unity, which tests against the mesh.
	/// </summary>
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}

	public sealed class Mesh : Object
	{
	}

	public class Rigidbody : Component
	{
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Vector3 point { get; internal set; }

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest enabled collider on an active object whose world box the ray crosses within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float najbliza = float.PositiveInfinity;
			foreach (GameObject go in Host.objekti.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Collider c in go.GetComponents<Collider>())
				{
					Vector3 centar, velicina;
					c.Kutija(out centar, out velicina);
					float d;
					// A ray that starts inside a box hits it here at distance 0, unlike Unity,
					// whose Raycast does not detect colliders containing the ray's origin.
					if (c.enabled && Preseca(ray, centar, velicina, out d) && d <= maxDistance && d < najbliza)
					{
						najbliza = d;
						hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
					}
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// The box is tested aligned to the world axes, so an object's rotation is ignored, unlike
		/// Unity, which tests the rotated collider.
		/// </summary>
		static bool Preseca(Ray ray, Vector3 centar, Vector3 velicina, out float d)
		{
			float tMin = 0f, tMax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
				float s = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float c = i == 0 ? centar.x : i == 1 ? centar.y : centar.z;
				float h = Math.Abs(i == 0 ? velicina.x : i == 1 ? velicina.y : velicina.z) / 2f;
				if (Math.Abs(s) < 1e-8f)
				{
					if (o < c - h || o > c + h)
					{
						d = 0f;
						return false;
					}
					continue;
				}
				float t1 = (c - h - o) / s, t2 = (c + h - o) / s;
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			d = tMin;
			return tMin <= tMax;
		}
	}
}
