/*
 * Drives the example's menus through simulated clicks, Escape presses, a swipe and real-time
 * waits, then checks three things: which scene is loaded, which objects are shown, and which
 * PlayerPrefs keys each screen writes or deletes. Each test begins with Start(), which resets the
 * host and builds the first scene, on top of the fresh engine and data path the base class gives
 * every test. A second Start() rebuilds the game from what was saved, so the coin and stock checks
 * after it prove what reached the save file rather than what sits in memory.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MenuTests : GameTest
	{
		[Fact]
		public void MainMenuModesOpenTheWorldSelectAndShopAndHowToPlayOpenTheirScenes()
		{
			Start();
			Click("ArcadeBtn");
			Assert.Equal("ChooseScene", Host.Level);
			// The default of -1 makes the check fail if Arcade left no Mode key, so it proves 0
			// was stored rather than missing.
			Assert.Equal(0, PlayerPrefs.GetInt("Mode", -1));
			Click("BackBtn");
			Click("EndlessBtn");
			Assert.Equal("ChooseScene", Host.Level);
			Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
			Click("BackBtn");
			Click("ShopBtn");
			Assert.Equal("ChooseShop", Host.Level);
			Click("BackBtn");
			Click("HowToPlayBtn");
			Assert.Equal("HowToPlay", Host.Level);
		}

		[Fact]
		public void WorldSelectChangesWorldAndPlayOpensStagesOrEndlessItemShop()
		{
			Start();
			Click("ArcadeBtn");
			Click("NextSceneBtn");
			Assert.True(Shown("SeaLabel"));
			Assert.False(Shown("ForestLabel"));
			// Changing world swaps the background sprite as well as the label.
			Assert.Equal("SeaBG", GameObject.Find("BG").GetComponent<Image>().sprite.name);
			Click("PrevSceneBtn");
			Assert.True(Shown("ForestLabel"));
			// A 320-pixel swipe to the right at mid-height of the 720 x 1280 screen moves from the
			// forest to the sea, as NextSceneBtn did.
			Host.Swipe(new Vector2(200, 640), new Vector2(520, 640));
			Assert.True(Shown("SeaLabel"));
			Click("PlayBtn");
			Assert.Equal("ChooseStage", Host.Level);
			// PlayBtn stores the chosen world under Scene, 1 after the sea, and the stage screen
			// keeps the sea background.
			Assert.Equal(1, PlayerPrefs.GetInt("Scene"));
			Assert.Equal("SeaBG", GameObject.Find("BG").GetComponent<Image>().sprite.name);

			Click("BackBtn");
			Click("BackBtn");
			Assert.Equal("MainMenu", Host.Level);
			// Backing out to the main menu deletes both keys, so a later mode starts without stale
			// values.
			Assert.False(PlayerPrefs.HasKey("Mode"));
			Assert.False(PlayerPrefs.HasKey("Scene"));

			Click("EndlessBtn");
			Click("PlayBtn");
			Assert.Equal("ItemShop", Host.Level);
			Assert.True(Shown("EndlessModeItem"));
			// Endless skips the stage screen and writes a whole set of round settings at once,
			// Stage among them as 0. The -1 default makes every key required.
			Assert.Equal(new[] { 0, 3, 0, 4, 259200, 12, 12, 12 },
				new[] { "Stage", "MaxNum", "AddNum", "MaxOpt", "MaxTime", "PoiMushTimeStage", "MagicalNetTimeStage", "WildBoarTimeStage" }.Select(k => PlayerPrefs.GetInt(k, -1)));
		}

		[Fact]
		public void StageSelectOpensOnlyStagesAfterAStarAndStoresTheChosenStage()
		{
			Start();
			Click("ArcadeBtn");
			Click("PlayBtn");
			// Only stage 1 starts open; stage 2 shows its lock text until stage 1 has a result.
			Assert.False(GameObject.Find("LockTextStage1").GetComponent<Text>().enabled);
			Assert.True(GameObject.Find("LockTextStage2").GetComponent<Text>().enabled);
			// A locked stage ignores the click: the scene stays and no Stage is stored.
			Click("Stage2");
			Assert.Equal("ChooseStage", Host.Level);
			Assert.False(PlayerPrefs.HasKey("Stage"));

			// Stages come ten to a page. The second page starts at 11 and adds PrevStageBtn, and
			// the third ends at 30 with no NextStageBtn.
			Click("NextStageBtn");
			Assert.True(Shown("Stage11") && Shown("PrevStageBtn"));
			Assert.False(Shown("Stage1"));
			Click("NextStageBtn");
			Assert.True(Shown("Stage30"));
			Assert.False(Shown("NextStageBtn"));
			Click("PrevStageBtn");
			Click("PrevStageBtn");

			Click("Stage1");
			Assert.Equal("ItemShop", Host.Level);
			// Choosing stage 1 writes its round settings before the item shop opens.
			Assert.Equal(new[] { 1, 3, 0, 1, 90, 999 }, new[] { "Stage", "MaxNum", "AddNum", "MaxOpt", "MaxTime", "PoiMushTimeStage" }.Select(k => PlayerPrefs.GetInt(k, -1)));
			// Writing a result for stage 1 straight into the game data stands in for playing it.
			// Returning then shows Star2 and unlocks stage 2.
			Data.playstagedata.insertScoreGem(1, 1, 500, 2);
			Click("BackBtn");
			Assert.False(PlayerPrefs.HasKey("Stage"));
			Assert.Equal("Star2", GameObject.Find("StarStage1").GetComponent<Image>().sprite.name);
			Assert.False(GameObject.Find("LockTextStage2").GetComponent<Text>().enabled);
			Click("Stage2");
			Assert.Equal("ItemShop", Host.Level);
		}

		[Fact]
		public void ItemShopTakesStockFirstThenCoinsAboveThePriceAndConfirmSavesIt()
		{
			Start();
			Data.ownitemdata._ownitems[1].OwnAmount = 0;
			Data.playerdata._players[0].Coin = 300;
			Click("ArcadeBtn");
			Click("PlayBtn");
			Click("Stage1");
			Click("FreezeBtn");
			// Freeze comes from stock: selecting it drops the shown count to 0 and marks the bar,
			// and a second click returns it.
			Assert.Equal("0", TextOf("SlotTextFreeze"));
			Assert.Equal("ItemBarSelected", GameObject.Find("FreezeBtnBar").GetComponent<Image>().sprite.name);
			Click("FreezeBtn");
			Assert.Equal("1", TextOf("SlotTextFreeze"));
			Click("FreezeBtn");

			// Life must be paid in coins here. With exactly 300 coins nothing changes, so the bar
			// stays unselected.
			Click("LifeBtn");
			Assert.Equal("300", TextOf("TextCoin"));
			Assert.Equal("ItemBar", GameObject.Find("LifeBtnBar").GetComponent<Image>().sprite.name);
			// With 301 the same click leaves 1, which shows the price is 300 and the total must be
			// above it.
			TotalCoinBar.insttotalcoin.totalcoin = 301;
			Click("LifeBtn");
			Assert.Equal("1", TextOf("TextCoin"));
			Click("LifeBtn");
			// Deselecting refunds the 300 coins.
			Assert.Equal("301", TextOf("TextCoin"));
			Click("LifeBtn");
			Click("TimeBtn");
			Assert.Equal("0", TextOf("SlotTextTime"));

			Click("ConfirmItemBtn");
			// Confirm loads the stage's theme scene and stores each chosen item under its own
			// name.
			Assert.Equal("Theme1", Host.Level);
			Assert.Equal(new[] { 1, 1, 1 }, new[] { "Freeze", "Life", "Time" }.Select(k => PlayerPrefs.GetInt(k)));
			Start();
			// After a restart the spent coins and used stock are still gone, so confirm saved
			// them. The first mission's HasItem counts the three items.
			Assert.Equal(1, Data.playerdata._players[0].Coin);
			Assert.Equal(new[] { 0, 0, 0 }, Data.ownitemdata._ownitems.Select(i => i.OwnAmount));
			Assert.Equal(3, Data.hasmissiondata._hasmissions[0].HasItem);
		}

		[Fact]
		public void CoinShopAddsTheChosenPackAndReturnsToTheShopThatOpenedIt()
		{
			Start();
			Click("ShopBtn");
			Click("CoinShopBtn");
			// ConfirmBtn cannot be clicked until a pack is chosen.
			Assert.False(Host.Click("ConfirmBtn"));
			Click("Coin2Btn");
			Assert.Equal("PackSelected", GameObject.Find("Coin2Btn").GetComponent<Image>().sprite.name);
			Click("ConfirmBtn");
			Assert.Equal("You receive 10000 betas.", TextOf("CoinTextPop"));
			Click("OkBtn");
			Assert.Equal("ChooseShop", Host.Level);
			// A restart shows the 10000 coins were saved.
			Start();
			Assert.Equal(10000, Data.playerdata._players[0].Coin);

			Click("ShopBtn");
			Click("SceneShopBtn");
			Assert.Equal("10000", TextOf("TextCoin"));
			Click("AddCoinBtn");
			Assert.Equal("CoinShop", Host.Level);
			Click("BackBtn");
			Assert.Equal("SceneShop", Host.Level);
			// Back returns to the shop that opened the coin shop and leaves no PrevShop key
			// behind.
			Assert.False(PlayerPrefs.HasKey("PrevShop"));
			Host.Key(KeyCode.Escape);
			Host.Frame();
			Assert.Equal("MainMenu", Host.Level);
			Click("ArcadeBtn");
			Click("PlayBtn");
			Click("Stage1");
			Click("AddCoinBtn");
			Click("Coin1Btn");
			Click("ConfirmBtn");
			Click("OkBtn");
			Assert.Equal("ItemShop", Host.Level);
			// The first pack adds 4000, taking 10000 to 14000, and OK returns to the item shop
			// that opened it.
			Assert.Equal("14000", TextOf("TextCoin"));
		}

		[Fact]
		public void HeldBackKeyLeavesOneScreenAtATime()
		{
			Start();
			Click("ArcadeBtn");
			Click("PlayBtn");
			Click("Stage1");
			Click("AddCoinBtn");
			foreach (string level in new[] { "ItemShop", "ChooseStage", "ChooseScene", "MainMenu" })
			{
				// Escape held for five frames leaves only one screen, so each press counts once
				// however long it is held.
				Host.Key(KeyCode.Escape, 5);
				Assert.Equal(level, Host.Level);
			}
		}

		[Fact]
		public void HowToPlayWalksTheTenPages()
		{
			Start();
			Click("HowToPlayBtn");
			Assert.True(Shown("MainMenuPage"));
			Assert.False(Shown("PrevPageBtn"));
			// Nine clicks take the first page to the tenth.
			for (int page = 1; page < 10; page++) Click("NextPageBtn");
			Assert.True(Shown("GemRewardPage"));
			Assert.False(Shown("NextPageBtn"));
			Click("PrevPageBtn");
			Assert.True(Shown("SettingPage"));
			// Exactly one of the ten pages is shown at a time.
			Assert.Single(new[] { "MainMenuPage", "ChooseScenePage", "ChooseStagePage", "ItemShopPage", "GameScreenPage", "GameControlPage", "DailyMissionPage", "MissionRewardPage", "SettingPage", "GemRewardPage" }, Shown);
			Click("BackBtn");
			Assert.Equal("MainMenu", Host.Level);
		}

		[Fact]
		public void MenusAskForBannerAndVideoAdAndFacebookOpensThePageAfterASecond()
		{
			Start();
			Assert.Contains("[banner] load", log.ToString());
			Assert.Contains("[ads] show video", log.ToString());
			Click("FacebookBtn");
			// Facebook tries the app link at once and opens the web page only after a second.
			Assert.Contains("OpenURL fb://page/", log.ToString());
			Assert.DoesNotContain("OpenURL https://", log.ToString());
			Host.Wait(1);
			Assert.Contains("OpenURL https://www.facebook.com/samplestudio", log.ToString());

			Click("ArcadeBtn");
			Click("PlayBtn");
			Click("Stage1");
			Host.Wait(1);
			Assert.Contains("[banner] destroy", log.ToString());
			// A second after the item shop opens, the banner is destroyed; a second after
			// returning to stage select, it is back.
			Assert.False(Shown("BannerAds(Clone)"));
			Click("BackBtn");
			Host.Wait(1);
			Assert.True(Shown("BannerAds(Clone)"));
			// Splitting on the marker gives one more piece than there are ad shows. Leaving stage
			// select for the menu adds none, while the round trip from the menu to the world
			// select and back adds exactly one.
			int shows = log.ToString().Split("[ads] show").Length;
			Click("BackBtn");
			Click("BackBtn");
			Assert.Equal("MainMenu", Host.Level);
			Assert.Equal(shows, log.ToString().Split("[ads] show").Length);
			Click("ArcadeBtn");
			Click("BackBtn");
			Assert.Equal(shows + 1, log.ToString().Split("[ads] show").Length);
		}
	}
}
