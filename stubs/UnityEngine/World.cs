// Stand-in for the Unity engine (not Unity's code): the player loop, messages, Instantiate,
// 2D physics of boxes, mouse picking and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal static class World
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static bool building;
		internal static string pendingLevel;
		internal static string loadedLevelName = "";
		internal static int frame, serial;
		internal static bool mouseHeld, mousePressed, mouseReleased;
		internal static GameObject mouseTarget;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static void Clear()
		{
			objects = new List<GameObject>();
			destroyQueue = new List<Object>();
			contacts = new HashSet<(Collider2D, Collider2D)>();
			scenes.Clear();
			building = mouseHeld = mousePressed = mouseReleased = false;
			pendingLevel = null;
			loadedLevelName = "";
			mouseTarget = null;
			frame = 0;
		}

		internal static void Register(GameObject g)
		{
			g.serial = ++serial;
			objects.Add(g);
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g && !g.prefab).ToList();

		internal static IEnumerable<GameObject> Subtree(GameObject g) =>
			new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

		internal static IEnumerable<T> LiveComponents<T>() where T : Component =>
			Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>().Where(c => c).ToList()).ToList();

		internal static MethodInfo Method(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			return methods[(type, name, args)] = found;
		}

		/// <summary>Calls the message on the behaviour when it has one; a script's exception is logged, as Unity does.</summary>
		internal static object Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), message, args.Length);
			if (m == null || !b) return null;
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
				return null;
			}
		}

		internal static void SendToObject(GameObject g, string message, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
		}

		internal static void ComponentAdded(Component c)
		{
			if (!building && c is MonoBehaviour b && !c.gameObject.prefab && c.gameObject.activeInHierarchy) Awake(b);
		}

		internal static void Activated(GameObject g)
		{
			if (!building && !g.prefab) AwakeTree(g);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		internal static void AwakeTree(GameObject root)
		{
			foreach (GameObject g in Subtree(root).ToList())
				if (g && g.activeInHierarchy)
					foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Awake(b);
		}

		internal static void StopCoroutines(GameObject root)
		{
			foreach (GameObject g in Subtree(root))
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) b.routines.Clear();
		}

		internal static void Step(Coroutine c)
		{
			c.frame = frame;
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
				more = false;
			}
			if (!more)
			{
				c.owner.routines.Remove(c);
				return;
			}
			// Any yielded value other than WaitForSeconds, such as WaitForEndOfFrame or another
			// coroutine, resumes on the next frame. Unity instead waits for what was yielded.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds - 1e-6 : 0;
		}

		/// <summary>Deep copy: components with their fields, arrays copied, references inside the copy point at the copy.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, map, null);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component source && !(source is Transform)) CopyFields(source, (Component)pair.Value, map);
			copy.transform.position = position;
			AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			bool wasBuilding = building;
			building = true;
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			if (!source.activeSelf) copy.SetActive(false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map, copy.transform);
			building = wasBuilding;
			return copy;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			if (source is Behaviour sb) ((Behaviour)target).enabled = sb.enabled;
			// Every instance field is copied, private and unserialized ones too, and lists and
			// other plain class instances are shared with the original. Unity's Instantiate clones
			// only serialized fields and gives the copy its own lists.
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(target, Remap(f.GetValue(source), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>One frame: input messages, Start and Update, coroutines, physics, destroys, then a pending level load.</summary>
		internal static void Frame()
		{
			frame++;
			Time.Advance();
			Mouse();
			foreach (MonoBehaviour b in LiveComponents<MonoBehaviour>())
				if (b && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in LiveComponents<MonoBehaviour>())
				if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
			foreach (MonoBehaviour b in LiveComponents<MonoBehaviour>())
				foreach (Coroutine c in b.routines.ToList())
					if (b && b.gameObject.activeInHierarchy && b.routines.Contains(c) && c.frame < frame && Time.now >= c.resumeAt) Step(c);
			Physics();
			DestroyQueued();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Mouse()
		{
			if (mousePressed)
			{
				mousePressed = false;
				mouseHeld = true;
				mouseTarget = Pick(Input.mousePosition);
				if (mouseTarget) SendToObject(mouseTarget, "OnMouseDown");
			}
			if (mouseReleased)
			{
				mouseReleased = mouseHeld = false;
				if (mouseTarget) SendToObject(mouseTarget, "OnMouseUp");
				mouseTarget = null;
			}
			else if (mouseHeld && mouseTarget) SendToObject(mouseTarget, "OnMouseDrag");
		}

		/// <summary>The topmost enabled collider under the screen point: highest sorting layer, then order, then newest.</summary>
		internal static GameObject Pick(Vector3 screenPoint)
		{
			Vector3 p = Camera.ToWorld(screenPoint);
			return LiveComponents<Collider2D>().Where(c => c.enabled && Box.Of(c.gameObject).Contains(p))
				.Select(c => c.gameObject)
				.OrderByDescending(g => g.components.OfType<Renderer>().FirstOrDefault()?.sortingLayerID ?? 0)
				.ThenByDescending(g => g.components.OfType<Renderer>().FirstOrDefault()?.sortingOrder ?? 0)
				.ThenByDescending(g => g.serial)
				.FirstOrDefault();
		}

		static void Physics()
		{
			// Bodies only move by their velocity: there is no gravity and overlapping colliders
			// are not pushed apart, unlike Unity's 2D physics.
			foreach (Rigidbody2D rb in LiveComponents<Rigidbody2D>())
				if (!rb.isKinematic)
					rb.transform.position += new Vector3(rb.velocity.x, rb.velocity.y, 0) * Time.deltaTime;
			List<Collider2D> colliders = LiveComponents<Collider2D>().Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !Box.Of(a.gameObject).Intersects(Box.Of(b.gameObject))) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						SendToObject(a.gameObject, "OnTriggerEnter2D", b);
						SendToObject(b.gameObject, "OnTriggerEnter2D", a);
					}
					else
					{
						SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
						SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
					}
				}
			// Only collision pairs get an exit message and no Stay messages are sent, whereas
			// Unity also sends OnTriggerExit2D and the Stay messages.
			foreach ((Collider2D a, Collider2D b) in contacts)
				if (!now.Contains((a, b)) && a && b && !a.isTrigger && !b.isTrigger)
				{
					SendToObject(a.gameObject, "OnCollisionExit2D", new Collision2D(b.gameObject));
					SendToObject(b.gameObject, "OnCollisionExit2D", new Collision2D(a.gameObject));
				}
			contacts = now;
		}

		static void DestroyQueued()
		{
			List<Object> queue = destroyQueue;
			destroyQueue = new List<Object>();
			foreach (Object o in queue)
			{
				if (o is GameObject g) DestroyTree(g);
				else if (o is Component c && c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
		}

		static void DestroyTree(GameObject g)
		{
			if (!g) return;
			StopCoroutines(g);
			foreach (GameObject each in Subtree(g).ToList())
			{
				each.destroyed = true;
				objects.Remove(each);
			}
			g.transform.parent?.children.Remove(g.transform);
		}

		/// <summary>Destroys every object not kept (prefabs are assets and stay), builds the scene, awakes it, then sends OnLevelWasLoaded.</summary>
		internal static void Load(string level)
		{
			int index = scenes.FindIndex(s => s.Key == level);
			if (index < 0) throw new ArgumentException("Scene '" + level + "' is not in the build list");
			foreach (GameObject g in objects.ToList())
				if (g.transform.parent == null && !g.keep && !g.prefab) DestroyTree(g);
			destroyQueue.Clear();
			contacts.Clear();
			mouseTarget = null;
			mouseHeld = false;
			loadedLevelName = level;
			int first = objects.Count;
			building = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject g in objects.Skip(first).ToList())
				if (g && !g.prefab && g.activeInHierarchy) AwakeTree(g);
			foreach (MonoBehaviour b in LiveComponents<MonoBehaviour>())
				if (b.awoken) Send(b, "OnLevelWasLoaded", index);
		}
	}

	/// <summary>A 1 x 1 world-unit box round an object's position, times its scale.</summary>
	internal struct Box
	{
		internal float x, y, halfWidth, halfHeight;

		/// <summary>
		/// Unity uses each collider's own shape, size and offset; here every collider is this box,
		/// built from position and lossyScale.
		/// </summary>
		internal static Box Of(GameObject g)
		{
			Vector3 p = g.transform.position, s = g.transform.lossyScale;
			return new Box { x = p.x, y = p.y, halfWidth = Math.Abs(s.x) / 2, halfHeight = Math.Abs(s.y) / 2 };
		}

		internal bool Intersects(Box o) => Math.Abs(x - o.x) < halfWidth + o.halfWidth && Math.Abs(y - o.y) < halfHeight + o.halfHeight;
		internal bool Contains(Vector3 p) => Math.Abs(p.x - x) <= halfWidth && Math.Abs(p.y - y) <= halfHeight;
	}
}
