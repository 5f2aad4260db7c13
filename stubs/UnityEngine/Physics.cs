// Stand-in for the Unity engine's Physics: a ray is tested against every enabled collider's box, nearest
// first.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = Box(c);
				float t;
				if (Hit(ray, b, out t) && t <= distance)
				{
					RaycastHit h = new RaycastHit();
					h.transform = c.transform;
					h.distance = t;
					h.point = ray.GetPoint(t);
					hits.Add(h);
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		// a box collider's box, a mesh collider's mesh bounds, else the object's box (its place and scale)
		private static Bounds Box(Collider c)
		{
			BoxCollider box = c as BoxCollider;
			if (box != null) return new Bounds(c.transform.position, Vector3.Scale(box.size, c.transform.localScale));
			MeshCollider mesh = c as MeshCollider;
			if (mesh != null && mesh.sharedMesh != null) return new Bounds(c.transform.position + mesh.sharedMesh.bounds.center, mesh.sharedMesh.bounds.size);
			return new Bounds(c.transform.position, c.transform.localScale);
		}

		private static bool Hit(Ray r, Bounds b, out float t)
		{
			float tMin = 0f, tMax = float.MaxValue;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { b.center.x - b.extents.x, b.center.y - b.extents.y, b.center.z - b.extents.z };
			float[] hi = { b.center.x + b.extents.x, b.center.y + b.extents.y, b.center.z + b.extents.z };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { t = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
				tMin = Mathf.Max(tMin, t1);
				tMax = Mathf.Min(tMax, t2);
				if (tMin > tMax) { t = 0; return false; }
			}
			t = tMin;
			return true;
		}
	}
}
