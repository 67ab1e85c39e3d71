// A stand-in for Unity's engine: the built-in components and assets that the scripts use.
// Physics is only what the scripts rely on; AudioSource stands in for the speakers by printing.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public int priority;

		public void Play()
		{
			Console.WriteLine("{0} plays {1} at {2}", name, clip == null ? "nothing" : clip.name, transform.position);
		}
	}

	public class Light : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public float startLifetime = 5;
	}

	public enum ForceMode
	{
		VelocityChange = 2
	}

	/// <summary>Engine.Frame moves the object by its velocity.</summary>
	public class Rigidbody : Component
	{
		internal Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force;
		}
	}

	public class Collider : Component
	{
	}

	/// <summary>Moves by the motion given, never below the ground at y = 0.</summary>
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			Vector3 to = transform.position + motion;
			to.y = Math.Max(to.y, 0);
			transform.position = to;
		}
	}

	public class Collision
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}
}
