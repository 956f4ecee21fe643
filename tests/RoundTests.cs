using System.Collections.Generic;
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RoundTests : GameTest
	{
		static List<GameObject> Tiles => BoardTh1.instboard.nums.Select(n => n.gameObject).ToList();
		static IEnumerable<GameObject> Opts => BoardTh1.instboard.opts.Select(o => o.gameObject);

		/// <summary>Combines the forest tiles into the target, as the question allows.</summary>
		static int AnswerForest()
		{
			BoardTh1 board = BoardTh1.instboard;
			List<GameObject> tiles = Tiles;
			List<(int tile, string opt)> plan = Solve(board.nums.Select(n => n.number).ToArray(), board.ques.getGivenResult(), board.opts.Select(o => o.opt).ToArray());
			Combine(tiles, plan, Opts, o => o.GetComponent<OptTh1>().opt);
			Host.Frames(3);
			return plan.Count;
		}

		[Fact]
		public void ForestRoundCombinesRefusesUndoesScoresAndSkips()
		{
			Start();
			UnlockUpTo(3);
			PlayArcade(3);
			BoardTh1 board = BoardTh1.instboard;
			Assert.Equal(board.ques.getGivenResult().ToString(), TextOf("TextResult"));
			List<GameObject> tiles = Tiles.OrderBy(t => t.GetComponent<NumTh1>().number).ToList();
			NumTh1 small = tiles[0].GetComponent<NumTh1>(), big = tiles[2].GetComponent<NumTh1>();
			int smallNumber = small.number, bigNumber = big.number;
			Assert.True(smallNumber < bigNumber);
			GameObject minus = Opts.Single(o => o.GetComponent<OptTh1>().opt == "-"), plus = Opts.Single(o => o.GetComponent<OptTh1>().opt == "+");

			Drag(small.gameObject, minus, big.gameObject);
			Host.Frame();
			Assert.Equal(3, board.nums.Count);
			Assert.Equal(smallNumber, small.number);
			Host.MouseDown(Host.ScreenPoint(big.gameObject));
			Host.MouseMove(new Vector3(360, 950, 10));
			Host.MouseUp();

			Drag(big.gameObject, minus, small.gameObject);
			Host.Frame();
			Assert.Equal(2, board.nums.Count);
			Assert.Equal(bigNumber - smallNumber, big.number);
			Assert.False(small);
			Assert.True(big.calculated_num.activeSelf);
			Tap(big.gameObject, 2);
			Host.Frames(3);
			Assert.Equal(new[] { smallNumber, bigNumber, tiles[1].GetComponent<NumTh1>().number }.OrderBy(n => n), board.nums.Select(n => n.number).OrderBy(n => n));

			int combined = AnswerForest();
			Assert.Equal(1, Score.instscore.numQuesAns);
			Assert.Equal(100 * combined * 6, Score.instscore.score);
			Assert.Equal(2, Score.instscore.totalNumQues);
			Assert.True(board.correct.activeSelf);
			Assert.Equal(3, board.nums.Count);

			Tap(GameObject.Find("SkipBtn"));
			Host.Frames(5);
			Assert.Equal(2, Lives.instlives.maxlives);
			Assert.Equal(3, Score.instscore.totalNumQues);
			Assert.Equal("x 2", TextOf("TextLives"));
		}

		[Fact]
		public void ForestObstaclesAndItems()
		{
			Start();
			UnlockUpTo(4);
			PlayArcade(4, 0, "FreezeBtn", "LifeBtn", "TimeBtn");
			Host.Frames(5);
			Assert.Equal("01:40", TextOf("TextTiming"));
			Assert.Equal(4, Lives.instlives.maxlives);

			WaitUntil(() => BoardTh1.instboard.nums.Any(n => n.isPoiMush), 25);
			NumTh1 poison = BoardTh1.instboard.nums.First(n => n.isPoiMush);
			GameObject other = Tiles.First(t => t != poison.gameObject);
			Drag(poison.gameObject, Opts.First(), other);
			Host.Wait(0.5f);
			Assert.Equal(3, Lives.instlives.maxlives);

			BoardTh1.instboard.wildboar_settime = -1;
			Host.Frames(2);
			GameObject boar = GameObject.FindGameObjectsWithTag("WildboarLR").Concat(GameObject.FindGameObjectsWithTag("WildboarRL")).Single();
			NumTh1 tile = BoardTh1.instboard.nums[0];
			Host.MouseDown(Host.ScreenPoint(tile.gameObject));
			Host.MouseMove(new Vector3(360, Host.ScreenPoint(boar).y, 10));
			Host.MouseUp();
			WaitUntil(() => tile.isPushWildboar, 2);
			WaitUntil(() => !tile.isPushWildboar, 9);
			Assert.InRange(tile.transform.position.x, -3.6f, 3.6f);

			WaitUntil(() => GameObject.FindGameObjectsWithTag("FreezeItem").Length > 0 && Timing.insttime.timeLeft < 59, 60);
			Tap(GameObject.FindGameObjectsWithTag("FreezeItem")[0], 2);
			Host.Frame();
			Assert.True(FreezeUsed.instfreeze.isUsingFreeze);
			float frozenAt = Timing.insttime.timeLeft;
			Host.Wait(2);
			Assert.Equal(frozenAt, Timing.insttime.timeLeft);
			Host.Wait(11);
			Assert.False(FreezeUsed.instfreeze.isUsingFreeze);
			Assert.True(Timing.insttime.timeLeft < frozenAt);
		}
	}
}
