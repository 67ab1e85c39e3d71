// A stand-in for Unity's engine: the frame loop, level loading, contacts, time, random numbers
// and the screen. Engine's members are for the host (the example and the tests), not Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static readonly List<(GameObject target, double due)> destroyAt = new List<(GameObject, double)>();
		internal static string levelToLoad;
		internal static int frame;
		internal static double time;

		/// <summary>Builds the named scene; Application.LoadLevel calls it.</summary>
		public static Action<string> sceneBuilder;

		/// <summary>What the GUI drew on the last frame.</summary>
		public static IReadOnlyList<Drawn> drawn
		{
			get { return GUI.drawn; }
		}

		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyAt.Clear();
			GUI.drawn.Clear();
			Input.Reset();
			levelToLoad = null;
			frame = 0;
			time = 0;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
				Frame();
		}

		public static void Frame()
		{
			Input.NextFrame();
			for (int i = 0; i < scene.Count; i++)
			{
				scene[i].Awaken();
				foreach (var script in Scripts(scene[i]).Where(s => !s.started))
				{
					script.started = true;
					if (Call(script, "Start") is IEnumerator routine)
						script.StartCoroutine(routine);
				}
			}
			foreach (var script in scene.ToList().SelectMany(Scripts).Where(s => s.started && s.enabled))
				Call(script, "Update");
			foreach (var coroutine in coroutines.ToList())
				if (coroutine.owner.gameObject.destroyed)
					coroutines.Remove(coroutine);
				else if (coroutines.Contains(coroutine) && coroutine.Ready)
					coroutine.Step();
			invokes.RemoveAll(i => i.owner.gameObject.destroyed);
			foreach (var invoke in invokes.Where(i => time >= i.due - 1e-6).ToList())
			{
				invoke.due += invoke.rate;
				Call(invoke.owner, invoke.method);
			}
			foreach (var body in scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
				body.transform.position += body.velocity * Time.deltaTime;
			GUI.drawn.Clear();
			foreach (var script in scene.ToList().SelectMany(Scripts).Where(s => s.started && s.enabled))
			{
				GUI.Begin();
				Call(script, "OnGUI");
			}
			frame++;
			time = frame * 0.02;
			foreach (var due in destroyAt.Where(d => time >= d.due - 1e-6).ToList())
			{
				destroyAt.Remove(due);
				Remove(due.target);
			}
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				foreach (var root in scene.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList())
					Remove(root);
				sceneBuilder(level);
			}
		}

		// The scripts of an object that is active in the scene.
		static IEnumerable<MonoBehaviour> Scripts(GameObject obj)
		{
			return obj.activeInHierarchy ? obj.components.OfType<MonoBehaviour>().ToList() : Enumerable.Empty<MonoBehaviour>();
		}

		static void Remove(GameObject obj)
		{
			obj.destroyed = true;
			obj.transform.parent = null;
			foreach (Transform child in obj.transform)
				Remove(child.gameObject);
			scene.Remove(obj);
		}

		/// <summary>Takes an object and its children out of the running scene, as an asset that
		/// Instantiate clones.</summary>
		public static GameObject Prefab(GameObject obj)
		{
			scene.Remove(obj);
			foreach (Transform child in obj.transform)
				Prefab(child.gameObject);
			return obj;
		}

		/// <summary>Each object's scripts get OnTriggerEnter with the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b)
		{
			Touch(a, "OnTriggerEnter", b.GetComponent<Collider>());
			Touch(b, "OnTriggerEnter", a.GetComponent<Collider>());
		}

		/// <summary>Each object's scripts get OnCollisionEnter with the other.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			Touch(a, "OnCollisionEnter", new Collision { gameObject = b });
			Touch(b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		static void Touch(GameObject obj, string callback, object other)
		{
			foreach (var script in obj.components.OfType<MonoBehaviour>().ToList())
				Call(script, callback, other);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Calls a script's callback where it has one; what it throws is written on one
		/// line, as Unity's console does, and the frame goes on.</summary>
		internal static object Call(MonoBehaviour script, string callback, params object[] args)
		{
			var key = (script.GetType(), callback);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = script.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, script, callback);
				return null;
			}
		}

		internal static void Report(Exception e, MonoBehaviour script, string callback)
		{
			Console.WriteLine("{0} in {1}.{2}: {3}", e.GetType().Name, script.GetType().Name, callback, e.Message);
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 0.02f; }
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Application
	{
		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1024; }
		}

		public static int height
		{
			get { return 768; }
		}
	}
}
