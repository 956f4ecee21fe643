/*
 * Covers persistence. A first Start seeds all eight save keys and opens the login screen. Data
 * saved through Data is then read back by a second Start. SecurePlayerPrefs must keep stored text
 * unreadable and return an empty string for a wrong password, a missing key, an altered value or
 * non-base64 data. UnifiedIO calls are checked for where each one places files and how streams add
 * to or replace their content.
 */
using System.Linq;
using System.Text;
using EngineHost;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SaveTests : GameTest
	{
		[Fact]
		public void FirstStartSeedsEverySaveSetAndOpensLoginSecondStartReadsThemBack()
		{
			Start();
			string[] keys = { "PlayerDataSave", "PlayStageDataSave", "PlayEndlessDataSave", "OwnItemDataSave", "BuySceneDataSave", "MissionDataSave", "HasMissionDataSave", "LeaderboardDataSave" };
			Assert.All(keys, key => Assert.True(PlayerPrefs.HasKey(key), key));
			Assert.True(Shown("Login"));
			Assert.Equal(1, PlayerPrefs.GetInt("NewMission"));
			Data.playerdata._players[0].Coin = 123;
			Data.savePlayerData();
			Data.playstagedata.insertScoreGem(1, 4, 900, 2);
			Data.savePlayStageData();
			int mission = Data.hasmissiondata._hasmissions[0].MissionID;

			// The second Start must load the saved sets rather than reseed them: coins, gems and
			// the single mission survive, and the user counts as logged in.
			Start();

			Assert.False(Shown("Login"));
			Assert.True(Data.isLogin);
			Assert.Equal(123, Data.playerdata._players[0].Coin);
			Assert.Equal(2, Data.playstagedata._playstages.Single(p => p.StageID == 4).Gem);
			Assert.Equal(2, Data.playendlessdata._playendlesses.Count);
			Assert.Equal(3, Data.ownitemdata._ownitems.Count);
			Assert.Equal(2, Data.buyscenedata._buyscenes[0].SceneID);
			Assert.Equal(4, Data.missiondata._missions.Count);
			Assert.Equal(mission, Data.hasmissiondata._hasmissions.Single().MissionID);
			Assert.Empty(Data.leaderboarddata._leaderboards);
		}

		[Fact]
		public void SecureStringsReadBackOnlyWithTheirPassword()
		{
			SecurePlayerPrefs.SetString("Secret", "<coins>99</coins>", "right");
			string stored = PlayerPrefs.GetString("Secret");

			// The plain text must not appear in the stored value.
			Assert.DoesNotContain("coins", stored);
			Assert.Equal("<coins>99</coins>", SecurePlayerPrefs.GetString("Secret", "right"));
			Assert.Equal("", SecurePlayerPrefs.GetString("Secret", "wrong"));
			Assert.Equal("", SecurePlayerPrefs.GetString("Missing", "right"));
			char[] altered = stored.ToCharArray();
			// Flips the middle character between 'A' and 'B', so the stored value always changes.
			altered[altered.Length / 2] = altered[altered.Length / 2] == 'A' ? 'B' : 'A';
			PlayerPrefs.SetString("Secret", new string(altered));
			Assert.Equal("", SecurePlayerPrefs.GetString("Secret", "right"));
			PlayerPrefs.SetString("Secret", "not base64!");
			Assert.Equal("", SecurePlayerPrefs.GetString("Secret", "right"));
		}

		[Fact]
		public void UnifiedFilesLandWhereEachCallPutsThem()
		{
			// A leading slash and a relative path name the same file.
			UnifiedIO.File.WriteText("/saves/slot.txt", "hello");
			UnifiedIO.File.Rename("saves/slot.txt", "renamed.txt");
			Assert.False(UnifiedIO.File.Exists("saves/slot.txt"));
			// Copy and Move keep only the file name under the target folder. CopyInside and
			// MoveInside keep the source's folder path, giving backup/saves/renamed.txt.
			UnifiedIO.File.Copy("saves/renamed.txt", "copies");
			UnifiedIO.File.Move("copies/renamed.txt", "moved");
			UnifiedIO.File.CopyInside("saves/renamed.txt", "backup");
			UnifiedIO.File.MoveInside("saves/renamed.txt", "archive");

			Assert.False(UnifiedIO.File.Exists("copies/renamed.txt"));
			Assert.Equal("hello", UnifiedIO.File.ReadText("moved/renamed.txt"));
			Assert.Equal("hello", UnifiedIO.File.ReadText("backup/saves/renamed.txt"));
			Assert.True(UnifiedIO.File.Exists("archive/saves/renamed.txt"));
			Assert.False(UnifiedIO.File.Exists("saves/renamed.txt"));

			UnifiedIO.File.WriteBytes("data/bytes.bin", new byte[] { 1, 2, 255 });
			Assert.Equal(new byte[] { 1, 2, 255 }, UnifiedIO.File.ReadBytes("data/bytes.bin"));
			UnifiedIO.File.WriteLines("data/lines.txt", new[] { "one", "ünï" });
			// The append stream adds after the existing lines. The write stream replaces the whole
			// content.
			using (var stream = UnifiedIO.File.GetAppendStream("data/lines.txt")) stream.Write(Encoding.UTF8.GetBytes("three\n"));
			Assert.Equal(new[] { "one", "ünï", "three" }, UnifiedIO.File.ReadLines("data/lines.txt").ToArray());
			using (var stream = UnifiedIO.File.GetWriteStream("data/lines.txt")) stream.Write(Encoding.UTF8.GetBytes("new"));
			Assert.Equal("new", UnifiedIO.File.ReadText("data/lines.txt"));
			UnifiedIO.File.CreateEmpty("empty/file");
			Assert.Empty(UnifiedIO.File.ReadBytes("empty/file"));
			UnifiedIO.File.Delete("empty/file");
			Assert.False(UnifiedIO.File.Exists("empty/file"));
		}
	}
}
