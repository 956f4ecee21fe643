/*
 * Plays whole rounds through the EngineHost simulator. Each test starts the game, enters a mode,
 * and drives it with simulated taps, drags, key presses and frame or time advances. It then checks
 * the board, score, lives and saved data. The static helpers read the live forest board singleton,
 * so they only work once a forest round is running. AnswerForest asks Solve for a plan built from
 * the board's numbers, target and operators, and hands it to Combine. Most asserts follow a frame
 * or a wait, so the game has processed the input before its effects are checked.
 */
using System.Collections.Generic;
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RoundTests : GameTest
	{
		/// <summary>
		/// A property, so every read rebuilds the list from the board's current tiles; after a
		/// combine or an undo it already reflects added or removed tiles.
		/// </summary>
		static List<GameObject> Tiles => BoardTh1.instboard.nums.Select(n => n.gameObject).ToList();
		/// <summary>
		/// Lazy sequence over the operator buttons; it is enumerated again on each use rather than
		/// cached.
		/// </summary>
		static IEnumerable<GameObject> Opts => BoardTh1.instboard.opts.Select(o => o.gameObject);

		/// <summary>Combines the forest tiles into the target, as the question allows.</summary>
		static int AnswerForest()
		{
			BoardTh1 board = BoardTh1.instboard;
			List<GameObject> tiles = Tiles;
			// The plan holds (tile, operator) steps that reach the question's target using only
			// the operators this board offers; its length is what the scoring asserts multiply.
			List<(int tile, string opt)> plan = Solve(board.nums.Select(n => n.number).ToArray(), board.ques.getGivenResult(), board.opts.Select(o => o.opt).ToArray());
			// The selector lets Combine find each step's operator button by its opt string.
			Combine(tiles, plan, Opts, o => o.GetComponent<OptTh1>().opt);
			// Three frames let the board register the finished answer before callers read score or
			// lives.
			Host.Frames(3);
			return plan.Count;
		}

		/// <summary>Skips as many questions as there are lives left, so the round ends.</summary>
		static void SkipAll(int lives)
		{
			// One skip press per life, with five frames after each, so the last press uses up the
			// final life.
			for (int life = 0; life < lives; life++)
			{
				Tap(GameObject.Find("SkipBtn"));
				Host.Frames(5);
			}
			// One extra frame so that the last skip's outcome is in place before the caller
			// asserts.
			Host.Frame();
		}

		[Fact]
		public void ForestRoundCombinesRefusesUndoesScoresAndSkips()
		{
			Start();
			UnlockUpTo(3);
			PlayArcade(3);
			BoardTh1 board = BoardTh1.instboard;
			Assert.Equal(board.ques.getGivenResult().ToString(), TextOf("TextResult"));
			// Sorted by number, so tiles[0] holds the smallest and tiles[2] the largest; the test
			// expects exactly three tiles.
			List<GameObject> tiles = Tiles.OrderBy(t => t.GetComponent<NumTh1>().number).ToList();
			NumTh1 small = tiles[0].GetComponent<NumTh1>(), big = tiles[2].GetComponent<NumTh1>();
			int smallNumber = small.number, bigNumber = big.number;
			Assert.True(smallNumber < bigNumber);
			GameObject minus = Opts.Single(o => o.GetComponent<OptTh1>().opt == "-"), plus = Opts.Single(o => o.GetComponent<OptTh1>().opt == "+");

			// Small minus big would give a negative result, so the combine is refused: the tile
			// count stays at 3 and the small tile keeps its number.
			Drag(small.gameObject, minus, big.gameObject);
			Host.Frame();
			Assert.Equal(3, board.nums.Count);
			Assert.Equal(smallNumber, small.number);
			// Presses on the big tile and releases it at a fixed screen point away from the other
			// tiles before the real combine.
			Host.MouseDown(Host.ScreenPoint(big.gameObject));
			Host.MouseMove(new Vector3(360, 950, 10));
			Host.MouseUp();

			// Big minus small is accepted. For example, 7 and 3 leave one tile showing 4, and the
			// small tile is destroyed, which Unity's bool conversion reports as false.
			Drag(big.gameObject, minus, small.gameObject);
			Host.Frame();
			Assert.Equal(2, board.nums.Count);
			Assert.Equal(bigNumber - smallNumber, big.number);
			Assert.False(small);
			Assert.True(big.calculated_num.activeSelf);
			// A double tap on the combined tile undoes it. The numbers are compared sorted because
			// the restored tiles may come back in any order.
			Tap(big.gameObject, 2);
			Host.Frames(3);
			Assert.Equal(new[] { smallNumber, bigNumber, tiles[1].GetComponent<NumTh1>().number }.OrderBy(n => n), board.nums.Select(n => n.number).OrderBy(n => n));

			// The forest score is 100 per plan step times 6; a two-step answer gives 100 * 2 * 6 =
			// 1200. A new question is then counted and dealt as three tiles.
			int combined = AnswerForest();
			Assert.Equal(1, Score.instscore.numQuesAns);
			Assert.Equal(100 * combined * 6, Score.instscore.score);
			Assert.Equal(2, Score.instscore.totalNumQues);
			Assert.True(board.correct.activeSelf);
			Assert.Equal(3, board.nums.Count);

			// A skip costs one life (3 to 2), counts one more question and updates the lives
			// label.
			Tap(GameObject.Find("SkipBtn"));
			Host.Frames(5);
			Assert.Equal(2, Lives.instlives.maxlives);
			Assert.Equal(3, Score.instscore.totalNumQues);
			Assert.Equal("x 2", TextOf("TextLives"));

			// Target and sorted numbers are recorded first, because a reset costs a life (2 to 1)
			// but must keep the same question and tiles.
			int target = board.ques.getGivenResult();
			int[] numbers = board.nums.Select(n => n.number).OrderBy(n => n).ToArray();
			Tap(GameObject.Find("ResetBtn"));
			Host.Frames(5);
			Assert.Equal(1, Lives.instlives.maxlives);
			Assert.Equal(target, board.ques.getGivenResult());
			Assert.Equal(numbers, board.nums.Select(n => n.number).OrderBy(n => n));
		}

		[Fact]
		public void ForestObstaclesAndItems()
		{
			Start();
			UnlockUpTo(4);
			// Stage 4 with three items bought; after they apply, the clock reads 01:40 and lives
			// stand at 4.
			PlayArcade(4, 0, "FreezeBtn", "LifeBtn", "TimeBtn");
			Host.Frames(5);
			Assert.Equal("01:40", TextOf("TextTiming"));
			Assert.Equal(4, Lives.instlives.maxlives);

			WaitUntil(() => BoardTh1.instboard.nums.Any(n => n.isPoiMush), 25);
			NumTh1 poison = BoardTh1.instboard.nums.First(n => n.isPoiMush);
			GameObject other = Tiles.First(t => t != poison.gameObject);
			// Combining a poison mushroom with any tile through the first operator costs a life, 4
			// to 3.
			Drag(poison.gameObject, Opts.First(), other);
			Host.Wait(0.5f);
			Assert.Equal(3, Lives.instlives.maxlives);

			// After wildboar_settime is set to -1, exactly one boar, tagged for either direction,
			// is expected within two frames.
			BoardTh1.instboard.wildboar_settime = -1;
			Host.Frames(2);
			GameObject boar = GameObject.FindGameObjectsWithTag("WildboarLR").Concat(GameObject.FindGameObjectsWithTag("WildboarRL")).Single();
			NumTh1 tile = BoardTh1.instboard.nums[0];
			Host.MouseDown(Host.ScreenPoint(tile.gameObject));
			// The tile is dropped at the boar's screen height, so the boar pushes it. Once the
			// push ends the tile must still lie within x -3.6 to 3.6.
			Host.MouseMove(new Vector3(360, Host.ScreenPoint(boar).y, 10));
			Host.MouseUp();
			WaitUntil(() => tile.isPushWildboar, 2);
			WaitUntil(() => !tile.isPushWildboar, 9);
			Assert.InRange(tile.transform.position.x, -3.6f, 3.6f);

			// The wait needs both a freeze item on screen and less than 59 of timeLeft, so a later
			// drop in the timer can be observed.
			WaitUntil(() => GameObject.FindGameObjectsWithTag("FreezeItem").Length > 0 && Timing.insttime.timeLeft < 59, 60);
			Tap(GameObject.FindGameObjectsWithTag("FreezeItem")[0], 2);
			Host.Frame();
			Assert.True(FreezeUsed.instfreeze.isUsingFreeze);
			// While the freeze runs, timeLeft stays exactly equal over two seconds. Eleven seconds
			// later the freeze is over and the timer has moved on.
			float frozenAt = Timing.insttime.timeLeft;
			Host.Wait(2);
			Assert.Equal(frozenAt, Timing.insttime.timeLeft);
			Host.Wait(11);
			Assert.False(FreezeUsed.instfreeze.isUsingFreeze);
			Assert.True(Timing.insttime.timeLeft < frozenAt);
		}
	
		[Fact]
		public void SeaBubblesRiseCombineToTheTargetPopOnAPufferfishAndLeaveAtTheTop()
		{
			Start();
			// The second argument selects the sea board, BoardTh2.
			PlayArcade(1, 1);
			BoardTh2 board = BoardTh2.instboard;
			GameObject first = board.nums[0].gameObject;
			float y = first.transform.position.y;
			// Bubbles rise by more than 2.5 units in 3.1 seconds.
			Host.Wait(3.1f);
			Assert.True(first.transform.position.y > y + 2.5f);

			// Only "+" is given to Solve here. Sea scoring uses a factor of 3 where the forest
			// uses 6: two steps give 600.
			List<(int tile, string opt)> plan = Solve(board.nums.Select(n => n.number).ToArray(), board.ques.getGivenResult(), new[] { "+" });
			Combine(board.nums.Select(n => n.gameObject).ToList(), plan, board.opts.Select(o => o.gameObject), o => o.GetComponent<OptTh2>().opt);
			Host.Frames(3);
			Assert.Equal(1, Score.instscore.numQuesAns);
			Assert.Equal(100 * plan.Count * 3, Score.instscore.score);

			GameObject original = board.nums[0].gameObject;
			// The bubble leaves at the top within ten seconds, and lives stay at 3, so leaving
			// costs nothing.
			WaitUntil(() => !original, 10);
			Assert.Equal(3, Lives.instlives.maxlives);

			GameObject pufferfish = null;
			// Up to five attempts to spawn a pufferfish whose collider is enabled while |x| < 3,
			// so a drag onto it can hit. The loop stops as soon as one qualifies.
			for (int tries = 0; tries < 5 && !(pufferfish && pufferfish.GetComponent<CircleCollider2D>().enabled); tries++)
			{
				board.pufferfish_settime = -1;
				Host.Frame();
				pufferfish = GameObject.FindGameObjectsWithTag("Pufferfish").Single();
				WaitUntil(() => !pufferfish || pufferfish.GetComponent<CircleCollider2D>().enabled && Mathf.Abs(pufferfish.transform.position.x) < 3, 15);
			}
			GameObject bubble = board.nums.Last().gameObject;
			// Dropping a bubble on the pufferfish costs a life at once; the bubble is destroyed
			// within 0.6 seconds.
			Host.MouseDown(Host.ScreenPoint(bubble));
			Host.MouseMove(Host.ScreenPoint(pufferfish));
			Host.MouseUp();
			Assert.Equal(2, Lives.instlives.maxlives);
			Host.Wait(0.6f);
			Assert.False(bubble);

			GameObject ink = null;
			// The octopus is respawned until it has left ink. The test then expects the ink to be
			// gone within 4.1 seconds.
			for (int tries = 0; tries < 5 && !ink; tries++)
			{
				board.octopus_settime = -1;
				Host.Frame();
				GameObject octopus = GameObject.Find("Octopus(Clone)");
				WaitUntil(() => !octopus || GameObject.Find("Ink(Clone)"), 10);
				ink = GameObject.Find("Ink(Clone)");
			}
			Assert.True(ink);
			WaitUntil(() => !ink, 4.1f);
		}

		[Fact]
		public void EscapePausesAndContinueOrEscapeResumesAfterTheCountdown()
		{
			Start();
			PlayArcade(1);
			// Escape pauses the game and shows the menu; the clock text must not change over two
			// seconds.
			Host.Key(KeyCode.Escape);
			Assert.True(Pause.instpause.isPause);
			Assert.True(Shown("PauseMenu"));
			string clock = TextOf("TextTiming");
			Host.Wait(2);
			Assert.Equal(clock, TextOf("TextTiming"));
			Tap(GameObject.Find("ConBtn"));
			Assert.False(Shown("PauseMenu"));
			Assert.True(Shown("CountDown"));
			// The countdown keeps the game paused for at least 2.3 seconds, and play resumes by
			// 2.6 seconds.
			Host.Wait(2.3f);
			Assert.True(Pause.instpause.isPause);
			Host.Wait(0.3f);
			Assert.False(Pause.instpause.isPause);
			Assert.False(Shown("CountDown"));

			// A second Escape, one frame after the first, closes the menu and starts the same
			// countdown instead of leaving the game.
			Host.Key(KeyCode.Escape);
			Host.Frame();
			Host.Key(KeyCode.Escape);
			Assert.False(Shown("PauseMenu"));
			Assert.True(Pause.instpause.isPause);
			Host.Wait(2.6f);
			Assert.False(Pause.instpause.isPause);
		}

		[Fact]
		public void ArcadeGameOverPaysStarsOnlyWhenTimeRunsOutWithLivesLeft()
		{
			Start();
			PlayArcade(1);
			// Losing all lives shows the lose ribbon and still pays score / 100 coins, but records
			// no stage result.
			AnswerForest();
			SkipAll(3);
			Assert.True(GameOver.instover.isOver);
			Assert.True(Shown("ArcadeGameOver"));
			Assert.Equal("RibbonLose", GameObject.Find("Ribbon").GetComponent<SpriteRenderer>().sprite.name);
			int coin = Score.instscore.score / 100;
			Assert.Equal(coin.ToString(), GameObject.Find("CoinLabel").GetComponent<TextMesh>().text);
			Assert.Equal(coin, Data.playerdata._players[0].Coin);
			Assert.Empty(Data.playstagedata._playstages);
			Tap(GameObject.Find("ArcadeReplayBtn"));
			Assert.Equal("ItemShop", Host.Level);
			Click("ConfirmItemBtn");
			Assert.Equal(1, PlayerPrefs.GetInt("Stage"));
			Host.Wait(3.1f);
			// Three answers, then the 91-second wait lets the clock run out with all lives left.
			// That pays one star and one gem, plus coins of score / 100 + 50; for example, 3600
			// gives 86.
			for (int answer = 0; answer < 3; answer++)
			{
				AnswerForest();
				Host.Wait(0.3f);
			}
			int score = Score.instscore.score;
			Host.Wait(91);
			Assert.True(Shown("ArcadeGameOver") && Shown("AskLeaderboard"));
			Assert.Equal(new[] { 1, 1, score / 100 + 50 }, new[] { Score.instscore.gem, Score.instscore.realgem, Score.instscore.coin });
			Assert.Equal("Star1", GameObject.Find("Star").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Contains("[analytics] gameOverArcade scene=1, stage=1, lifeItem=0, timeItem=0, lifeLeft=3, stars=1, score=" + score + ", gems=1, coins=" + (score / 100 + 50), log.ToString());
			Tap(GameObject.Find("YesBtn"));
			Assert.False(Shown("AskLeaderboard"));
			Assert.True(Shown("ArcadeMenuBtn") && Shown("ArcadeReplayBtn") && Shown("ArcadeNextStageBtn"));
			// Next stage moves Stage to 2 and sets MaxOpt from maxoptscene1[1].
			Tap(GameObject.Find("ArcadeNextStageBtn"));
			Assert.Equal("ItemShop", Host.Level);
			Click("ConfirmItemBtn");
			Assert.Equal(new[] { 2, StageGame.maxoptscene1[1] }, new[] { PlayerPrefs.GetInt("Stage"), PlayerPrefs.GetInt("MaxOpt") });
			Host.Wait(3.1f);
			SkipAll(3);
			Host.Key(KeyCode.Escape);
			Host.Frame();
			Assert.Equal("ChooseStage", Host.Level);
			// Start reloads the saved data, so these asserts read what was persisted. There were
			// three games in total: the lost one, the replay and the stage 2 round.
			Start();
			Leaderboard entry = Data.leaderboarddata._leaderboards.Single();
			Assert.Equal((1, "guest", score), (entry.stageid, entry.name, entry.score));
			Assert.Equal(coin + score / 100 + 50, Data.playerdata._players[0].Coin);
			Assert.Equal(1, Data.playerdata._players[0].Gem);
			PlayStage best = Data.playstagedata._playstages.Single();
			Assert.Equal((1, score, 1), (best.StageID, best.Score, best.Gem));
			HasMission mission = Data.hasmissiondata._hasmissions[0];
			Assert.Equal((3, 1, coin * 100 + score), (mission.HasGame, mission.HasGem, mission.HasScore));
		}

		[Fact]
		public void EndlessGivesFiveLivesStepsUpLevelsAndKeepsTheBestScore()
		{
			Start();
			Click("EndlessBtn");
			Click("PlayBtn");
			Click("ConfirmItemBtn");
			Host.Wait(3.1f);
			// Endless mode starts with five lives.
			Assert.Equal(5, Lives.instlives.maxlives);
			AnswerForest();
			// The level change is logged only after the second answer, not the first.
			Assert.DoesNotContain("Change Level", log.ToString());
			Host.Wait(0.3f);
			AnswerForest();
			Assert.Contains("Change Level : 1", log.ToString());
			int score = Score.instscore.score;
			SkipAll(5);
			Assert.True(Shown("EndlessGameOver"));
			// The endless best is saved under StageID 0.
			Assert.Equal(score, Data.playendlessdata._playendlesses.Single(p => p.StageID == 0).Score);

			Host.Key(KeyCode.Escape);
			Host.Frame();
			Assert.Equal("ChooseScene", Host.Level);
			Click("BackBtn");
			Click("EndlessBtn");
			Click("PlayBtn");
			Click("ConfirmItemBtn");
			Host.Wait(3.1f);
			// A second run that skips every question scores nothing. After a restart the saved
			// best still equals the first run's score.
			SkipAll(5);
			Assert.True(Shown("EndlessGameOver"));
			Tap(GameObject.Find("EndlessMenuBtn"));
			Assert.Equal("ChooseScene", Host.Level);
			Start();
			Assert.Equal(score, Data.playendlessdata._playendlesses.Single(p => p.StageID == 0).Score);
		}
}
}
