// Stand-in for the Unity engine's 2D physics: a circle cast straight down against the active
// box colliders, the only cast the scripts make.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics2D
	{
		public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance)
		{
			var hits = CircleCastAll(origin, radius, direction, distance);
			return hits.Length > 0 ? hits[0] : new RaycastHit2D();
		}

		/// <summary>
		/// Hits nearest first; the circle touches a box's top edge or one of its top corners.
		/// </summary>
		public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance)
		{
			var hits = new List<RaycastHit2D>();
			foreach (var box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				Vector2 center = (Vector2)box.transform.position + box.offset;
				float left = center.x - box.size.x / 2, right = center.x + box.size.x / 2;
				float top = center.y + box.size.y / 2;
				float nearestX = Mathf.Clamp(origin.x, left, right);
				float dx = origin.x - nearestX;
				if (Math.Abs(dx) > radius)
					continue;
				float contactY = top + Mathf.Sqrt(radius * radius - dx * dx);
				float travel = origin.y - contactY;
				if (travel < 0 || travel > distance)
					continue;
				var hit = new RaycastHit2D
				{
					point = new Vector2(nearestX, top),
					centroid = new Vector2(origin.x, contactY),
					distance = travel,
					collider = box
				};
				hit.normal = (hit.centroid - hit.point).normalized;
				hits.Add(hit);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}
}
