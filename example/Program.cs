// The start: Unity's part for the game's scripts. Loads MainMenu, then reads one command a line
// from standard input; after each, and one more frame, it prints what changed on screen (the game's own log lines and
// sounds come as they happen). RANDOM_SEED, when set, fixes the sequence of Random.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EngineHost;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static void Main()
		{
			if (int.TryParse(Environment.GetEnvironmentVariable("RANDOM_SEED"), out int seed)) UnityEngine.Random.seed = seed;
			Scenes.Start();
			List<string> shown = Changes(new List<string>(), "");
			string level = Host.Level;
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) continue;
				Console.WriteLine("> " + line);
				if (words[0] == "screen")
				{
					shown = Host.Screen();
					Console.WriteLine("[" + Host.Level + "]");
					foreach (string entry in shown) Console.WriteLine("  " + entry);
					continue;
				}
				string problem = Run(words);
				if (problem != null) Console.WriteLine(problem);
				Host.Frame();
				shown = Changes(shown, level);
				level = Host.Level;
			}
			// The end of input is the quit, where Unity writes PlayerPrefs.
			PlayerPrefs.Save();
		}

		/// <summary>Carries out one command; says what was wrong with it, or null.</summary>
		static string Run(string[] words)
		{
			switch (words[0])
			{
				case "click":
					return words.Length == 2 && Host.Click(words[1]) ? null : "no button named " + string.Join(" ", words.Skip(1));
				case "tap":
				{
					GameObject target = words.Length > 1 ? Find(words[1]) : null;
					if (target == null) return "nothing named " + string.Join(" ", words.Skip(1));
					int count = words.Length > 2 && int.TryParse(words[2], out int times) ? times : 1;
					Vector3 point = Host.ScreenPoint(target);
					for (int i = 0; i < count; i++)
					{
						Host.MouseDown(point);
						Host.MouseUp();
					}
					return null;
				}
				case "drag":
				{
					List<GameObject> path = words.Skip(1).Select(Find).ToList();
					if (path.Count < 2 || path.Contains(null)) return "drag needs two or more names on screen";
					List<Vector3> points = path.Select(Host.ScreenPoint).ToList();
					Host.MouseDown(points[0]);
					foreach (Vector3 point in points.Skip(1)) Host.MouseMove(point);
					Host.MouseUp();
					return null;
				}
				case "key" when words.Length == 2 && words[1] == "escape":
					Host.Key(KeyCode.Escape);
					return null;
				case "swipe" when words.Length == 2 && (words[1] == "left" || words[1] == "right"):
				{
					Vector2 left = new Vector2(200, 640), right = new Vector2(520, 640);
					if (words[1] == "right") Host.Swipe(left, right);
					else Host.Swipe(right, left);
					return null;
				}
				case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
					Host.Wait(seconds);
					return null;
			}
			return "unknown command: " + string.Join(" ", words) + " (screen, click NAME, tap NAME [COUNT], drag NAME NAME..., key escape, swipe left|right, wait SECONDS)";
		}

		/// <summary>NAME, or NAME#2 for the second of that name.</summary>
		static GameObject Find(string name)
		{
			string[] parts = name.Split('#');
			int index = parts.Length > 1 && int.TryParse(parts[1], out int n) ? n - 1 : 0;
			List<GameObject> found = Host.Find(parts[0]);
			return index >= 0 && index < found.Count ? found[index] : null;
		}

		static List<string> Changes(List<string> before, string levelBefore)
		{
			List<string> now = Host.Screen();
			if (Host.Level != levelBefore) Console.WriteLine("[" + Host.Level + "]");
			foreach (string gone in before.Except(now)) Console.WriteLine("  - " + gone);
			foreach (string added in now.Except(before)) Console.WriteLine("  + " + added);
			return now;
		}
	}
}
