// The host's own calls (not Unity's): what Unity itself does around the game's scripts, for the
// start in example/ and for the tests. See ../../../shared/DESIGN.md, "The host's own calls".
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace EngineHost
{
	public static class Host
	{
		/// <summary>Adds a scene to the build list; its index is its position.</summary>
		public static void Register(string sceneName, Action builder) => World.scenes.Add(new KeyValuePair<string, Action>(sceneName, builder));

		/// <summary>An object a builder made as a prefab asset: never found, awoken or updated, only instantiated.</summary>
		public static GameObject Prefab(GameObject g)
		{
			foreach (GameObject each in World.Subtree(g)) each.prefab = true;
			return g;
		}

		public static Sprite Sprite(string name) => new Sprite(name);
		public static AudioClip Clip(string name) => new AudioClip(name);

		/// <summary>Forgets every object, scene, input, time and the PlayerPrefs in memory (they are read again from their file).</summary>
		public static void Reset()
		{
			World.Clear();
			PlayerPrefs.Reload();
			Time.Reset();
			Input.heldKey = null;
			Input.touches = new Touch[0];
			Input.mousePosition = new Vector3();
			Advertisement.Reset();
		}

		public static string Level => Application.loadedLevelName;

		public static void Load(string sceneName) => World.Load(sceneName);

		public static void Frame() => World.Frame();

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) World.Frame();
		}

		public static void Wait(float seconds) => Frames((int)Math.Ceiling(seconds / Time.deltaTime - 1e-4));

		public static void MouseDown(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			World.mousePressed = true;
			World.Frame();
		}

		public static void MouseMove(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			World.Frame();
		}

		public static void MouseUp()
		{
			World.mouseReleased = true;
			World.Frame();
		}

		/// <summary>Holds the key for that many frames; it is down in the first.</summary>
		public static void Key(KeyCode key, int frames = 1)
		{
			Input.heldKey = key;
			Input.keyPressed = true;
			for (int i = 0; i < frames; i++)
			{
				World.Frame();
				Input.keyPressed = false;
			}
			Input.heldKey = null;
		}

		/// <summary>One finger: down at from, moved to to in the next frame, then lifted.</summary>
		public static void Swipe(Vector2 from, Vector2 to)
		{
			foreach (Touch touch in new[] { new Touch { phase = TouchPhase.Began, position = from }, new Touch { phase = TouchPhase.Moved, position = to }, new Touch { phase = TouchPhase.Ended, position = to } })
			{
				Input.touches = new[] { touch };
				World.Frame();
			}
			Input.touches = new Touch[0];
		}

		/// <summary>Active objects of that name, oldest first.</summary>
		public static List<GameObject> Find(string name) => World.Live().Where(g => g.name == name && g.activeInHierarchy).ToList();

		/// <summary>Invokes the onClick of the named object's enabled Button, then runs a frame; false when there is none.</summary>
		public static bool Click(string name)
		{
			Button button = Find(name).SelectMany(g => g.components.OfType<Button>()).FirstOrDefault(b => b.enabled);
			if (button == null) return false;
			button.onClick.Invoke();
			World.Frame();
			return true;
		}

		public static Vector3 ScreenPoint(GameObject g) => Camera.ToScreen(g.transform.position);

		/// <summary>Every active object on screen that can be touched or shows something: name, screen position, what it shows.</summary>
		public static List<string> Screen()
		{
			List<string> lines = new List<string>();
			HashSet<GameObject> touchable = new HashSet<GameObject>();
			foreach (GameObject g in World.Live().Where(g => g.activeInHierarchy))
			{
				Vector3 p = ScreenPoint(g);
				if (p.x < 0 || p.x > UnityEngine.Screen.width || p.y < 0 || p.y > UnityEngine.Screen.height) continue;
				bool touch = g.components.Any(c => c is Collider2D col && col.enabled || c is Button b && b.enabled);
				string shows = Shows(g, touch);
				if (touch) touchable.Add(g);
				else if (shows.Length == 0 || Ancestors(g).Any(touchable.Contains)) continue;
				lines.Add(string.Format("{0} ({1:F0}, {2:F0}){3}", g.name, p.x, p.y, shows.Length > 0 ? ": " + shows : ""));
			}
			return lines;
		}

		static IEnumerable<GameObject> Ancestors(GameObject g)
		{
			for (Transform t = g.transform.parent; t != null; t = t.parent) yield return t.gameObject;
		}

		static string Shows(GameObject g, bool withChildren)
		{
			List<string> parts = new List<string>();
			foreach (GameObject each in withChildren ? World.Subtree(g).Where(e => e.activeInHierarchy) : new[] { g })
				foreach (Component c in each.components)
				{
					if (c is Text text && text.enabled && text.text.Length > 0) parts.Add("\"" + text.text + "\"");
					else if (c is TextMesh mesh && mesh.text.Length > 0) parts.Add("\"" + mesh.text + "\"");
					else if (c is Image image && image.enabled && image.sprite) parts.Add(image.sprite.name);
					else if (c is SpriteRenderer sr && sr.enabled && sr.sprite) parts.Add(sr.sprite.name);
				}
			return string.Join(" ", parts);
		}
	}
}
