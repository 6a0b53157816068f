// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: a plain physics of falling spheres, and the camera.
using System;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool isTrigger;

		/// <summary>Whether a circle at p of radius r overlaps this collider in x and y.</summary>
		internal abstract bool Overlaps(Vector3 p, float r);

		/// <summary>The height at which a circle of radius r above x rests on this collider, or -infinity if none.</summary>
		internal abstract float Top(float x, float r);
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override bool Overlaps(Vector3 p, float r)
		{
			float dx = p.x - transform.position.x, dy = p.y - transform.position.y;
			return dx * dx + dy * dy <= (radius + r) * (radius + r);
		}

		internal override float Top(float x, float r)
		{
			float dx = x - transform.position.x, reach = radius + r;
			return Math.Abs(dx) < reach ? transform.position.y + MathF.Sqrt(reach * reach - dx * dx) : float.NegativeInfinity;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override bool Overlaps(Vector3 p, float r)
		{
			float ex = Math.Max(0, Math.Abs(p.x - transform.position.x) - size.x / 2), ey = Math.Max(0, Math.Abs(p.y - transform.position.y) - size.y / 2);
			return ex * ex + ey * ey <= r * r;
		}

		internal override float Top(float x, float r)
		{
			float ex = Math.Max(0, Math.Abs(x - transform.position.x) - size.x / 2);
			return ex < r ? transform.position.y + size.y / 2 + MathF.Sqrt(r * r - ex * ex) : float.NegativeInfinity;
		}
	}

	/// <summary>Falls at a constant speed until a solid collider below stops it; no forces, bounces or spin.</summary>
	public class Rigidbody : Component
	{
		public static float fallSpeed = 5;
		internal bool landed;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
	}

	/// <summary>Rays run along +z.</summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Rigidbody rigidbody;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>The nearest collider under the ray's x and y within the distance; rays run along +z.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			Collider hit = Colliders().Where(c => c.Overlaps(ray.origin, 0) && c.transform.position.z >= ray.origin.z && c.transform.position.z - ray.origin.z <= distance).OrderBy(c => c.transform.position.z).FirstOrDefault();
			hitInfo = hit == null ? default : new RaycastHit { collider = hit, rigidbody = hit.GetComponent<Rigidbody>(), transform = hit.transform };
			return hit != null;
		}

		static Collider[] Colliders() => Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToArray();

		/// <summary>Each body falls unless it would overlap a solid collider below it; landing sends OnCollisionEnter, entering a trigger sends OnTriggerEnter.</summary>
		internal static void Step(float deltaTime)
		{
			Collider[] colliders = Colliders();
			foreach (Collider self in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
			{
				Rigidbody body = self.rigidbody;
				float radius = ((SphereCollider) self).radius;
				Vector3 p = body.position;
				float floor = colliders.Where(c => c != self && !c.isTrigger && c.transform.position.y < p.y).Select(c => c.Top(p.x, radius)).DefaultIfEmpty(float.NegativeInfinity).Max();
				float next = p.y - Rigidbody.fallSpeed * deltaTime;
				body.position = new Vector3(p.x, Math.Min(p.y, Math.Max(floor, next)), p.z);
				if (floor >= next && !body.landed)
					self.SendMessage("OnCollisionEnter");
				body.landed = floor >= next;
				foreach (Collider trigger in colliders.Where(c => c.isTrigger && !c.Overlaps(p, radius) && c.Overlaps(body.position, radius)))
					trigger.gameObject.SendMessage("OnTriggerEnter", self);
			}
		}
	}

	/// <summary>An orthographic camera looking along +z; orthographicSize is half the screen's height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.scene.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

		float unitsPerPixel => orthographicSize * 2 / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 at = transform.position;
			return new Ray { origin = new Vector3(at.x + (position.x - Screen.width / 2f) * unitsPerPixel, at.y + (position.y - Screen.height / 2f) * unitsPerPixel, at.z) };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 at = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - at.x) / unitsPerPixel, Screen.height / 2f + (position.y - at.y) / unitsPerPixel, position.z - at.z);
		}
	}
}
