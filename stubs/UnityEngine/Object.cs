// A stand-in for Unity's engine: the scene's objects and their components (Object, GameObject,
// Component, Behaviour), with cloning, destruction and look-up by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Clones a GameObject, or a component's object, into the scene with all its
		/// children; fields that point into the original hierarchy point at the clone's parts.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (var field in Fields(pair.Key.GetType()))
					{
						var value = field.GetValue(pair.Key);
						// Copies every instance field not marked NonSerialized, private ones
						// included, whereas Unity copies only public or SerializeField fields;
						// references into the cloned hierarchy point at their copies.
						field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var mine) ? mine : value);
					}
			foreach (var made in map.Values.OfType<GameObject>())
				made.Awaken();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var part in source.components.Skip(1))
				map[part] = copy.Attach((Component)Activator.CreateInstance(part.GetType()));
			foreach (Transform child in source.transform)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// The fields Unity would serialise: every instance field but the engine's own bookkeeping.
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != typeof(Object); type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsNotSerialized)
						yield return field;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			// Only a GameObject can be destroyed in this stub; a component throws
			// InvalidCastException, unlike Unity, which removes just that component.
			Engine.destroyAt.Add(((GameObject)obj, Engine.time + t));
		}

		/// <summary>
		/// A component here throws InvalidCastException, whereas Unity keeps the component's
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keepOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public ParticleSystem particleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var part = (T)Attach(new T());
			Awaken();
			return part;
		}

		internal Component Attach(Component part)
		{
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		// Awake runs once a script is on an active object in the scene.
		internal void Awaken()
		{
			if (activeInHierarchy && Engine.scene.Contains(this))
				foreach (var script in components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
				{
					script.awoken = true;
					Engine.Call(script, "Awake");
				}
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public Light light
		{
			get { return GetComponent<Light>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public ParticleSystem particleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}
}
