// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): objects live in one static scene that Engine runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; } = "";
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and any other Object fails the cast. Unity can
			// also instantiate a component, cloning its object and returning the copy of that
			// component.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj != null) Engine.destroys.Add((obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = Add(new Transform());
			if (inScene) Engine.objects.Add(this);
		}

		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		public T AddComponent<T>() where T : Component, new() => Add(new T());

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
		}

		/// <summary>
		/// Names are matched whole here. Unity's Find skips inactive objects and reads a "/" as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();

		// This object and all below it.
		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

		// Unity's serializer gives serialized string fields "" rather than null.
		T Add<T>(T c) where T : Component
		{
			foreach (var f in Engine.Serialized(c.GetType()).Where(f => f.FieldType == typeof(string) && f.GetValue(c) == null))
				f.SetValue(c, "");
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Copies this object with its children and its components' serialized field values.
		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag };
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				var k = (Component)Activator.CreateInstance(c.GetType());
				// Values are copied as they are, so a reference to an object inside the copied
				// tree still points at the original. Unity's Instantiate points such references at
				// the clones.
				foreach (var f in Engine.Serialized(c.GetType())) f.SetValue(k, f.GetValue(c));
				copy.Add(k);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the named IEnumerator method at once up to its first yield.
		public void StartCoroutine(string methodName)
		{
			var method = GetType().GetMethod(methodName, Engine.Members);
			Engine.Resume(this, (System.Collections.IEnumerator)method.Invoke(this, null));
		}
	}

	// Positions are kept relative to the parent (translation only); rotations are world rotations.
	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			get => parentTransform == null ? local : parentTransform.position + local;
			set => local = parentTransform == null ? value : value - parentTransform.position;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
