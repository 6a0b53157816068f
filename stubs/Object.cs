// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: its object model, plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>False once destroyed, as in Unity.</summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		/// <summary>Clones a GameObject, or a component's GameObject, with its children and components, into the running scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			GameObject copy = source.Copy(null);
			Vector3 shift = position - source.transform.position;
			Component[] parts = copy.transform.GetComponentsInChildren(typeof(Transform));
			foreach (Transform part in parts)
				part.position = part.position + shift;
			copy.transform.rotation = rotation;
			copy.name = source.name + "(Clone)";
			foreach (Transform part in parts)
				part.gameObject.Join();
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.doomed.Add((GameObject) obj);

		internal Object Clone() => (Object) MemberwiseClone();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene;

		public GameObject(string name)
		{
			this.name = name;
			Join();
			transform = AddComponent(new Transform());
		}

		/// <summary>The host's call: adds a component laid out as a scene file would, and runs its Awake in the scene.</summary>
		public T AddComponent<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			if (inScene && component is MonoBehaviour script)
				script.Call("Awake", null);
			return component;
		}

		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() where T : Component => (T) GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name && o.activeInHierarchy);

		/// <summary>Calls the method on each script of the object; one returning IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script answers is dropped silently here, while Unity's SendMessage
			// by default logs an error for a missing receiver.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				script.Call(methodName, value);
		}

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = (GameObject) Clone();
			copy.components = components.Select(c => (Component) c.Clone()).ToList();
			foreach (Component c in copy.components)
			{
				c.gameObject = copy;
				if (c is MonoBehaviour script)
					script.started = false;
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Join()
		{
			inScene = true;
			Engine.scene.Add(this);
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				script.Call("Awake", null);
		}

		internal void Kill()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Kill();
			transform.parent = null;
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			Engine.scene.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>Components of the type on this object and every object below it.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			// Inactive children are searched here too, whereas Unity's
			// GetComponentsInChildren(Type) skips inactive objects unless told to include them.
			List<Component> found = gameObject.components.FindAll(type.IsInstanceOfType);
			foreach (Transform child in transform.children)
				found.AddRange(child.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Runs the routine at once up to its first yield; it goes on while the script is disabled and ends with its object.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

		internal void Call(string methodName, object value)
		{
			(Type, string) key = (GetType(), methodName);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null)
				return;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			// An exception from a script escapes here and stops the rest of the frame, unlike
			// Unity, which logs it and goes on.
			if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				StartCoroutine(routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component, IEnumerable
	{
		/// <summary>
		/// A plain field: setting it leaves the children where they were, unlike Unity, where
		/// moving a transform moves its whole hierarchy.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			}
		}

		public Transform root => up == null ? this : up.root;

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		/// <summary>By index, as Unity does.</summary>
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++)
				yield return children[i];
		}
	}
}
