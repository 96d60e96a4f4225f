// Stand-in for the Unity engine's physics (Rigidbody, BoxCollider, Collision, ForceMode): gravity
// and velocity, plain boxes that ignore rotation, and the collision messages that the scripts use.
// A body that runs into a collider without a rigidbody is pushed back out, as it would rest on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration
	}

	/// <summary>A body of mass 1 on a root object.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool useGravity { get; set; } = true;

		/// <summary>A force changes the velocity by F / mass over one fixed step.</summary>
		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z), ForceMode.Force);
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force * Engine.FixedStep;
		}
	}

	/// <summary>A box at the object's world position, sized by its world scale.</summary>
	public class BoxCollider : Component
	{
	}

	public class Collision
	{
		internal Collision(GameObject other)
		{
			gameObject = other;
		}

		/// <summary>The other side's collider object.</summary>
		public GameObject gameObject { get; }
	}

	internal static class Simulation
	{
		static readonly Vector3 Gravity = new Vector3(0f, -9.81f, 0f);
		internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>Moves the bodies, finds the overlaps of colliders under a body with those of
		/// other hierarchies, pushes bodies out of static colliders, then sends Enter for a new
		/// overlap and Stay for a lasting one to both sides.</summary>
		internal static void Step()
		{
			List<BoxCollider> colliders = new List<BoxCollider>();
			foreach (GameObject o in Engine.objects) {
				if (!o.inScene || !o.activeInHierarchy) {
					continue;
				}
				Rigidbody body = o.GetComponent<Rigidbody>();
				if (body != null) {
					if (body.useGravity) {
						body.velocity += Gravity * Engine.FixedStep;
					}
					o.transform.localPosition += body.velocity * Engine.FixedStep;
				}
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box != null) {
					colliders.Add(box);
				}
			}
			Rigidbody[] bodies = colliders.ConvertAll(BodyOf).ToArray();
			GameObject[] roots = colliders.ConvertAll(c => c.gameObject.root).ToArray();
			Vector3[] centres = colliders.ConvertAll(c => c.transform.position).ToArray();
			Vector3[] sizes = colliders.ConvertAll(c => c.transform.lossyScale.Abs()).ToArray();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = 0; j < colliders.Count && bodies[i] != null; j++) {
					if ((bodies[j] == null || j > i) && roots[i] != roots[j] && Overlap(centres[i], sizes[i], centres[j], sizes[j], out _)) {
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			foreach ((BoxCollider a, BoxCollider b) in now) {
				Rigidbody body = BodyOf(a);
				Vector3 size = a.transform.lossyScale.Abs(), otherSize = b.transform.lossyScale.Abs();
				if (BodyOf(b) == null && Overlap(a.transform.position, size, b.transform.position, otherSize, out Vector3 push)) {
					body.transform.localPosition += push;
					Vector3 v = body.velocity;
					body.velocity = new Vector3(push.x * v.x < 0 ? 0f : v.x, push.y * v.y < 0 ? 0f : v.y, push.z * v.z < 0 ? 0f : v.z);
				}
			}
			foreach ((BoxCollider a, BoxCollider b) in now) {
				string message = contacts.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
				Tell(a, b, message);
				Tell(b, a, message);
			}
			contacts = now;
		}

		static void Tell(BoxCollider to, BoxCollider other, string message)
		{
			Collision collision = new Collision(other.gameObject);
			Engine.SendCollision(to.gameObject, message, collision);
			Rigidbody body = BodyOf(to);
			if (body != null && body.gameObject != to.gameObject) {
				Engine.SendCollision(body.gameObject, message, collision);
			}
		}

		static Rigidbody BodyOf(BoxCollider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent) {
				Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
				if (body != null) {
					return body;
				}
			}
			return null;
		}

		/// <summary>Whether the boxes overlap, and the shortest move that takes a out of b.</summary>
		static bool Overlap(Vector3 a, Vector3 aSize, Vector3 b, Vector3 bSize, out Vector3 push)
		{
			Vector3 d = a - b;
			Vector3 size = aSize + bSize;
			float px = size.x / 2 - Math.Abs(d.x), py = size.y / 2 - Math.Abs(d.y), pz = size.z / 2 - Math.Abs(d.z);
			push = new Vector3(0f, 0f, 0f);
			if (px <= 0 || py <= 0 || pz <= 0) {
				return false;
			}
			if (px <= py && px <= pz) {
				push.x = d.x < 0 ? -px : px;
			} else if (py <= pz) {
				push.y = d.y < 0 ? -py : py;
			} else {
				push.z = d.z < 0 ? -pz : pz;
			}
			return true;
		}
	}
}
