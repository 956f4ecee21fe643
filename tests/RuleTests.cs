/*
 * Checks game rules on objects built directly, without playing a round. Question generation is
 * checked over many parameter mixes against the independent Solve helper and the logged solution
 * line. Tile reuse, overlap removal, Score's bonus, star, gem and coin arithmetic, and
 * LeaderboardData's three-entries-per-stage policy are each checked separately. Score and overlap
 * tests call Start first, because they read saved data or the live board.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CombinationOfNumSample;
using EngineHost;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RuleTests : GameTest
	{
		[Fact]
		public void EveryTargetIsReachableFromTheStartingNumbersAndAddModeEndsWithTheExtraNumber()
		{
			string[] all = { "+", "-", "*", "/" };
			for (int round = 0; round < 400; round++)
			{
				// maxnum cycles through 3 to 5 and maxopt through 1 to 4. The pattern repeats
				// every 12 rounds, and add mode falls only on maxopt 1 and 3, because both it and
				// maxopt follow round parity.
				int maxnum = 3 + round % 3, maxopt = 1 + round % 4;
				bool add = round % 2 == 0;
				Question question = new Question(maxnum, maxopt);
				if (add) question.turnOnAnotherAddMode();
				question.setIniNums();
				question.findSolution();
				int[] numbers = question.getIniNums();
				Assert.Equal(maxnum, numbers.Length);
				Assert.All(numbers, n => Assert.InRange(n, 1, 9));
				// In add mode the extra number is added last, so only the rest must be reachable.
				// For example, a result of 15 with an extra 4 leaves 11 for Solve.
				int target = question.getGivenResult() - (add ? question.getAnotherAdd() : 0);
				Assert.NotNull(Solve(numbers, target, all.Take(maxopt).ToArray()));
				question.printDebugLogSolution();
				// The last logged line is the printed solution; it must end with the result, and
				// in add mode with ") + extra = result".
				string line = log.ToString().TrimEnd().Split('\n').Last();
				Assert.EndsWith(" = " + question.getGivenResult(), line);
				if (add)
				{
					Assert.InRange(question.getAnotherAdd(), 1, 9);
					Assert.EndsWith(") + " + question.getAnotherAdd() + " = " + question.getGivenResult(), line);
					// isResultSameInitialNum must be true exactly when the extra number equals the
					// result or the result is one of the starting numbers.
					Assert.Equal(question.getAnotherAdd() == question.getGivenResult() || numbers.Contains(question.getGivenResult()), question.isResultSameInitialNum());
				}
				// Operators beyond maxopt must never appear in the solution, matched with spaces
				// around them.
				Assert.DoesNotContain(all.Skip(maxopt), opt => line.Contains(" " + opt + " "));
			}
		}

		[Fact]
		public void TilesLeftOnTheBoardKeepTheirNumbers()
		{
			Question question = new Question(4, 1);
			GameObject tile = new GameObject("tile");
			NumTh1 kept = tile.AddComponent<NumTh1>();
			kept.number = 42;
			// When given tiles still on the board, setIniNums takes their numbers, so the leftover
			// 42 comes back first.
			question.setIniNums(new List<NumTh1> { kept });
			Assert.Equal(42, question.getIniNums()[0]);
		}

		[Fact]
		public void ASpawnedTileOnAnotherTilesSpotIsRemoved()
		{
			Start();
			PlayArcade(1);
			BoardTh1 board = BoardTh1.instboard;
			GameObject spawned = (GameObject)Object.Instantiate(board.numPrefab, board.nums[0].transform.position, Quaternion.identity);
			spawned.transform.parent = board.transform;
			// The private overlap check is reached by reflection; it must report the copy placed
			// on an existing tile's spot as overlapping.
			Assert.True((bool)typeof(BoardTh1).GetMethod("isOverllaped", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(board, new object[] { spawned, "Num" }));
			Host.Frame();
			// Unity's == treats a destroyed object as null, so this confirms the copy was removed
			// after one frame.
			Assert.True(spawned == null);
		}

		[Fact]
		public void StreakBonusStarsAndRealGemsAgainstTheSavedBest()
		{
			Start();
			Score score = new GameObject("score").AddComponent<Score>();
			score.findDegOfDiff(3, 2);
			score.setScore(2);
			// With findDegOfDiff(3, 2), setScore(2) gives 1200. Each following setScore(1) adds 50
			// more than the one before: 650, then 700.
			Assert.Equal(1200, score.score);
			score.setScore(1);
			score.setScore(1);
			Assert.Equal(1200 + 650 + 700, score.score);
			score.resetBonus();
			score.setScore(1);
			// After resetBonus, setScore(1) adds 600 (3150 - 2550), so the streak no longer raises
			// it.
			Assert.Equal(3150, score.score);

			PlayerPrefs.SetInt("Stage", 4);
			Data.playstagedata.insertScoreGem(1, 4, 100, 2);
			Data.playstagedata.insertScoreGem(1, 34, 100, 3);
			// Stars by answer count: fewer than 3 earn none, 3 to 5 earn one, 6 to 9 earn two, and
			// 10 earn three.
			int[] stars = new[] { 2, 3, 5, 6, 9, 10 }.Select(answers => { score.numQuesAns = answers; score.calGem(); return score.gem; }).ToArray();
			Assert.Equal(new[] { 0, 1, 1, 2, 2, 3 }, stars);
			// The last run reached three stars against the saved two, so one real gem is credited;
			// with three answers nothing is beyond the best.
			Assert.Equal(1, score.realgem);
			score.numQuesAns = 3;
			score.calGem();
			Assert.Equal(0, score.realgem);
			// After Scene is set to 1, the ten-answer three stars no longer earn a real gem; the
			// entry saved with 34 already holds 3.
			PlayerPrefs.SetInt("Scene", 1);
			score.numQuesAns = 10;
			score.calGem();
			Assert.Equal(0, score.realgem);
			score.calCoin();
			Assert.Equal(31 + 150, score.coin);
		}

		[Fact]
		public void LeaderboardCountsPerStageReplacesTheLowestOfThreeAndListsInOrder()
		{
			LeaderboardData board = new LeaderboardData();
			board.setDefaultData();
			Assert.Equal(0, board.getCountDataOfStageId(5));
			board.addLeaderboard(5, "ann", 300);
			board.addLeaderboard(9, "other", 999);
			Assert.Equal(1, board.getCountDataOfStageId(5));
			// Shown rows follow the stage of the latest count call. The row for stage 9 is left
			// out, and unused slots stay null.
			Assert.Equal(new[] { "ann", "300", null, null, null, null }, board.getDataToShowLeaderboard().Cast<string>());
			board.addLeaderboard(5, "bob", 100);
			Assert.Equal(2, board.getCountDataOfStageId(5));
			board.addLeaderboard(5, "cat", 200);
			Assert.Equal(3, board.getCountDataOfStageId(5));
			Assert.Equal(100, board.findMinScoreDataOfStageId());
			// At three entries, the 400 replaces the lowest score of the stage (bob's 100). Other
			// stages are untouched, and rows are listed from highest to lowest.
			board.addLeaderboard(5, "dan", 400);
			Assert.Equal(new[] { "ann", "cat", "dan", "other" }, board._leaderboards.Select(l => l.name).OrderBy(n => n));
			Assert.Equal(3, board.getCountDataOfStageId(5));
			string[,] shown = board.getDataToShowLeaderboard();
			Assert.Equal(new[] { "dan", "400", "ann", "300", "cat", "200" }, shown.Cast<string>());
			board.addLeaderboard(6, "eve", 0);
			board.getCountDataOfStageId(6);
			Assert.Equal(new[] { "eve", "0", null, null, null, null }, board.getDataToShowLeaderboard().Cast<string>());
		}
	}
}
