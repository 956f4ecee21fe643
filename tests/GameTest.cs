using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EngineHost;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Each test starts from a reset engine with its own PERSISTENT_DATA_PATH, and plays through the example's scenes.</summary>
	public abstract class GameTest : IDisposable
	{
		readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		readonly TextWriter console = Console.Out;
		protected readonly StringWriter log = new StringWriter();

		protected GameTest()
		{
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
			Console.SetOut(log);
			Host.Reset();
			UnityEngine.Random.seed = 7;
		}

		public void Dispose()
		{
			Console.SetOut(console);
			Host.Reset();
			if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
		}

		/// <summary>A start of the game, as the example makes it; again after Reset it is a second start reading the saved file.</summary>
		protected static void Start()
		{
			Host.Reset();
			Scenes.Start();
		}

		protected static GameManager Data => GameManager.instgamedata;

		protected static void Click(string name)
		{
			Assert.True(Host.Click(name), "no button " + name);
			Host.Frame();
		}

		protected static bool Shown(string name) => GameObject.Find(name) != null;
		protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

		protected static void Tap(GameObject target, int count = 1)
		{
			for (int i = 0; i < count; i++)
			{
				Host.MouseDown(Host.ScreenPoint(target));
				Host.MouseUp();
			}
		}

		/// <summary>Press on the first, move through the others (where each is now), release.</summary>
		protected static void Drag(params GameObject[] path)
		{
			Host.MouseDown(Host.ScreenPoint(path[0]));
			foreach (GameObject step in path.Skip(1)) Host.MouseMove(Host.ScreenPoint(step));
			Host.MouseUp();
		}

		/// <summary>Stages before this one get a star, as if played.</summary>
		protected static void UnlockUpTo(int stage, int world = 0)
		{
			for (int s = 1; s < stage; s++) Data.playstagedata.insertScoreGem(1, s + 30 * world, 100, 1);
		}

		/// <summary>From the menu to an arcade round of the stage, with the items named, until the clock starts.</summary>
		protected static void PlayArcade(int stage, int world = 0, params string[] items)
		{
			Click("ArcadeBtn");
			if (world == 1) Click("NextSceneBtn");
			Click("PlayBtn");
			if (stage > 10) Click("NextStageBtn");
			if (stage > 20) Click("NextStageBtn");
			Click("Stage" + stage);
			foreach (string item in items) Click(item);
			Click("ConfirmItemBtn");
			Host.Wait(3.1f);
		}

		protected static void WaitUntil(Func<bool> condition, float seconds)
		{
			for (int frames = 0; !condition() && frames < seconds / Time.deltaTime; frames++) Host.Frame();
			Assert.True(condition(), "still waiting after " + seconds + " s");
		}

		/// <summary>Drags the first tile in turn across each operator onto the next tile, as the plan says, a quarter second apart (no double tap).</summary>
		protected static void Combine(IList<GameObject> tiles, List<(int tile, string opt)> plan, IEnumerable<GameObject> opts, Func<GameObject, string> optOf)
		{
			GameObject dragged = tiles[plan[0].tile];
			foreach ((int tile, string opt) in plan.Skip(1))
			{
				Drag(dragged, opts.First(o => optOf(o) == opt), tiles[tile]);
				Host.Wait(0.25f);
			}
		}

		/// <summary>
		/// An order of two or more of the numbers and an operator at each step that reach the target, combining left to
		/// right under the tiles' rules; null when there is none.
		/// </summary>
		public static List<(int tile, string opt)> Solve(int[] numbers, int target, string[] opts)
		{
			for (int first = 0; first < numbers.Length; first++)
			{
				List<(int, string)> plan = new List<(int, string)> { (first, null) };
				if (Search(numbers, target, opts, numbers[first], plan)) return plan;
			}
			return null;
		}

		static bool Search(int[] numbers, int target, string[] opts, int value, List<(int tile, string opt)> plan)
		{
			if (plan.Count >= 2 && value == target) return true;
			for (int next = 0; next < numbers.Length; next++)
			{
				if (plan.Any(step => step.tile == next)) continue;
				int b = numbers[next];
				foreach (string opt in opts)
				{
					if (opt == "-" && b > value || opt == "/" && !(value == 0 || b > 0 && b <= value && value % b == 0)) continue;
					plan.Add((next, opt));
					int result = opt == "+" ? value + b : opt == "-" ? value - b : opt == "*" ? value * b : value == 0 ? 0 : value / b;
					if (Search(numbers, target, opts, result, plan)) return true;
					plan.RemoveAt(plan.Count - 1);
				}
			}
			return false;
		}
	}
}
