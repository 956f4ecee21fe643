// Stand-in for the Unity engine (not Unity's code): objects, components and behaviours, as far as
// the game's scripts use them. See ../../../shared/DESIGN.md, "The engine stand-in".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal virtual bool IsGone => destroyed;

		public string name { get; set; }

		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.IsGone;

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			if (aGone || bGone) return aGone && bGone;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) World.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}

		/// <summary>
		/// The rotation is ignored and only a GameObject can be cloned, while Unity applies the
		/// rotation and can also clone a component's object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => World.Instantiate((GameObject)original, position);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, prefab;
		internal int serial;

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			World.Register(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (value) World.Activated(this);
			else World.StopCoroutines(this);
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Built-in components are added on first lookup, game scripts never.</summary>
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && c) return c;
			if (typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
			// Unity returns null for a missing component of any kind. Here only game scripts give
			// null, and a Renderer lookup makes a SpriteRenderer.
			if (type == typeof(Renderer)) type = typeof(SpriteRenderer);
			return AddComponent(type);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			World.ComponentAdded(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public AudioSource audio => GetComponent<AudioSource>();

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) => World.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => World.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool IsGone => destroyed || gameObject == null || gameObject.destroyed;

		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public AudioSource audio => gameObject.audio;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		/// <summary>Runs the routine up to its first yield at once, the rest in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			routines.Add(c);
			World.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)World.Method(GetType(), methodName, 0).Invoke(this, null));

		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// The parent's rotation and scale are not applied, while in Unity a child's world
			// position follows both.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting the parent keeps the world position.</summary>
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

		public Transform root => parentTransform == null ? this : parentTransform.root;

		internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		/// <summary>Direct children, active or not.</summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c && c.gameObject.name == name);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
