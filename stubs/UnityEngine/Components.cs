// Stand-in for the Unity engine (not Unity's code): the built-in components the scripts use.
// Rendering, animation and sound are devices that are not here: they keep their state, and a
// played sound is written out.
using System;

namespace UnityEngine
{
	/// <summary>A blank placeholder for art, known by its name.</summary>
	public class Sprite : Object
	{
		internal Sprite(string name) { this.name = name; }
	}

	/// <summary>A blank placeholder for a sound, known by its name.</summary>
	public class AudioClip : Object
	{
		internal AudioClip(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingLayerID { get; set; }
		public int sortingOrder { get; set; }
		public Bounds bounds => new Bounds { box = Box.Of(gameObject) };
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name) => state == name;
	}

	/// <summary>A played state lasts one second of game time, then the animator is back at rest.</summary>
	public class Animator : Behaviour
	{
		string state = "";
		double playedAt;

		public void Play(string stateName)
		{
			if (CurrentState() == stateName) return;
			state = stateName;
			playedAt = Time.now;
		}

		string CurrentState() => Time.now - playedAt < 1 ? state : "";

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = CurrentState() };
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("[sound] " + clip?.name);
		public void Play() => Console.WriteLine("[sound] " + gameObject.name);
		public void Stop() { }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public bool isKinematic { get; set; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }

		internal Collision2D(GameObject other) { gameObject = other; }
	}

	/// <summary>Orthographic, 100 pixels a world unit, the screen's centre at world (0, 0).</summary>
	public class Camera : Behaviour
	{
		public float farClipPlane { get; set; } = 1000;

		public static Camera main
		{
			get
			{
				foreach (Camera c in World.LiveComponents<Camera>()) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) => ToWorld(position);

		internal static Vector3 ToWorld(Vector3 p) => new Vector3((p.x - Screen.width / 2f) / 100f, (p.y - Screen.height / 2f) / 100f, p.z);
		internal static Vector3 ToScreen(Vector3 p) => new Vector3(p.x * 100f + Screen.width / 2f, p.y * 100f + Screen.height / 2f, p.z);
	}
}
