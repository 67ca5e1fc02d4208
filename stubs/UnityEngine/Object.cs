// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model with plain in-memory state: game objects register with Host
	/// unless built as templates, and components hang off their game object.
	/// </summary>
	public class Object
	{
		string objName;
		public virtual string name { get => objName; set => objName = value; }
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object u ? this == u : o is null && this == null;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object o) { if (!(o is null)) Host.destroying.Add(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			if (o is GameObject g) g.transform.root.gameObject.kept = true;
			else if (o is Component c) c.gameObject.transform.root.gameObject.kept = true;
		}
		public static T Instantiate<T>(T original) where T : Object => (T)Host.Copy(original);
		public static Object Instantiate(Object original) => Host.Copy(original);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, template, active = true;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			template = Host.buildingPrefab;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			if (!template) Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : class
		{
			foreach (var c in components) if (c is T t) return t;
			var type = typeof(T);
			// Unlike Unity, which returns null for a missing component, this stub adds a concrete
			// engine component of the asked type on its first request.
			if (type.Assembly == typeof(Object).Assembly && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
				return AddComponent(type) as T;
			return null;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			Host.Placeholders(c);
			components.Add(c);
			if (!template) Host.Awake(c);
			return c;
		}

		// The active object of that name; where the scene holds none, an empty one of that name.
		public static GameObject Find(string name)
		{
			var found = Host.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
			return found ?? new GameObject(name);
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal void Attach(GameObject g) { owner = g; }
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }
		public override string name { get => owner.name; set => owner.name = value; }
		public T GetComponent<T>() where T : class => owner.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		Transform parentTR;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; }

		public Transform parent
		{
			get => parentTR;
			set
			{
				var world = position;
				parentTR?.children.Remove(this);
				parentTR = value;
				value?.children.Add(this);
				position = world;
			}
		}
		internal Transform root => parentTR == null ? this : parentTR.root;

		internal Vector3 lossyScale
		{
			get
			{
				var s = localScale;
				if (parentTR == null) return s;
				var p = parentTR.lossyScale;
				return new Vector3(s.x * p.x, s.y * p.y, s.z * p.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parentTR == null) return localPosition;
				var p = parentTR.position; var s = parentTR.lossyScale; var l = localPosition;
				// Unlike Unity, rotation plays no part here; only parent positions and scales are
				// applied.
				return new Vector3(p.x + l.x * s.x, p.y + l.y * s.y, p.z + l.z * s.z);
			}
			set
			{
				if (parentTR == null) { localPosition = value; return; }
				var p = parentTR.position; var s = parentTR.lossyScale;
				localPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
			}
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];

		// The child of that name; where the scene holds none, an empty one of that name.
		public Transform Find(string n)
		{
			var found = children.FirstOrDefault(c => !c.gameObject.destroyed && c.gameObject.name == n);
			if (found != null) return found;
			// Unity's Transform.Find returns null when no child matches; this stub makes the child
			// instead.
			Host.buildingPrefab = gameObject.template;
			var g = new GameObject(n);
			Host.buildingPrefab = false;
			g.transform.parent = this;
			g.transform.localPosition = new Vector3(0, 0, 0);
			return g.transform;
		}
	}
}
