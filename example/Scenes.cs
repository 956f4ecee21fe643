// The build list and every scene, made in code as Unity's scene files would hold them: only what
// the scripts look up, reference or are pressed through. Art is blank: sprites and sounds are
// named placeholders.
using System;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Builds every scene from code: Start registers the builders and loads MainMenu, and each
	/// scene method is handed to Host.Register under its scene name. Apart from Boot, every scene
	/// builder ends by calling GameManager, so each such scene gets its own BannerAds, GameManager
	/// and CreateGameManager objects.
	/// </summary>
	public static class Scenes
	{
		/// <summary>Registers the build list: 0 Boot, 1 MainMenu, 2 ChooseScene, 3 ChooseStage, then the rest.</summary>
		public static void Register()
		{
			// Boot's builder is an empty lambda, so it adds no objects of its own.
			Host.Register("Boot", () => { });
			Host.Register("MainMenu", MainMenu);
			Host.Register("ChooseScene", ChooseScene);
			Host.Register("ChooseStage", ChooseStage);
			// The call order sets the build indices, so ItemShop is 4 and HowToPlay is 10; moving
			// one call renumbers every scene after it.
			Host.Register("ItemShop", ItemShop);
			Host.Register("Theme1", Theme1);
			Host.Register("Theme2", Theme2);
			Host.Register("ChooseShop", ChooseShop);
			Host.Register("CoinShop", CoinShop);
			Host.Register("SceneShop", SceneShop);
			Host.Register("HowToPlay", HowToPlay);
		}

		/// <summary>The start: the build list, then MainMenu and its first frame.</summary>
		public static void Start()
		{
			// Register has to come before Load, because MainMenu is loaded by the name that
			// Register gives it.
			Register();
			Host.Load("MainMenu");
			// One frame runs here so that MainMenu's first state exists before Program takes its
			// first screen snapshot through Changes.
			Host.Frame();
		}

		static void MainMenu()
		{
			Camera();
			// The login picture is built hidden, and LoginAwake's Login field holds it; nothing
			// else in this scene keeps a reference to it.
			GameObject login = Picture("Login", null, 360, 640, "Login");
			login.SetActive(false);
			Obj("LoginAwake").AddComponent<LoginAwake>().Login = login;
			GameManager();
			// Both mode buttons use ModeBtn and differ only in mode, 0 for ArcadeBtn and 1 for
			// EndlessBtn. The menu buttons are 120 pixels apart, from y 800 down to 320.
			Press<ModeBtn>("ArcadeBtn", null, 360, 800, s => s.onPressMode).mode = 0;
			Press<ModeBtn>("EndlessBtn", null, 360, 680, s => s.onPressMode).mode = 1;
			Press<ChooseShopBtn>("ShopBtn", null, 360, 560, s => s.onPressChooseShop);
			Press<HowToPlayBtn>("HowToPlayBtn", null, 360, 440, s => s.onPressHowToPlay);
			Press<FacebookBtn>("FacebookBtn", null, 360, 320, s => s.onPressFacebookBtn);
		}

		static void ChooseScene()
		{
			Camera();
			Picture("BG", null, 360, 640, "ForestBG");
			Picture("Desc", null, 360, 400, "ForestDesc");
			// Both labels sit at the same point. Only the forest label starts active, so the sea
			// label shows only after a script switches them.
			GameObject forest = Picture("ForestLabel", null, 360, 1000, "Forest");
			GameObject sea = Picture("SeaLabel", null, 360, 1000, "Sea");
			sea.SetActive(false);
			ChangeScene change = Obj("ChangeScene").AddComponent<ChangeScene>();
			change.forestlabel = forest;
			change.sealabel = sea;
			// Both page buttons call one method, with 1 from NextSceneBtn and 2 from PrevSceneBtn.
			// The lambdas capture change, which is assigned before either button is made.
			// PrevSceneBtn starts hidden.
			change.nextscenebtn = Press("NextSceneBtn", null, 650, 640, () => change.onPressChangeScene(1));
			change.prevscenebtn = Press("PrevSceneBtn", null, 70, 640, () => change.onPressChangeScene(2));
			change.prevscenebtn.SetActive(false);
			change.imgSelector = Sprites("ForestBG", "SeaBG");
			change.descSelector = Sprites("ForestDesc", "SeaDesc");
			// SwipeScene gets the same label objects and the same sprite array instances as
			// ChangeScene, so both scripts work on one shared set, not on copies.
			SwipeScene swipe = Obj("SwipeScene").AddComponent<SwipeScene>();
			swipe.forestlabel = forest;
			swipe.sealabel = sea;
			swipe.imgSelector = change.imgSelector;
			swipe.descSelector = change.descSelector;
			Press<PlayBtn>("PlayBtn", null, 360, 200, s => s.onPressPlayBtn);
			Press<BackBtnFromScene>("BackBtn", null, 70, 1200, s => s.onPressBack);
			Obj("BackFromScene").AddComponent<BackFromScene>();
			GameManager();
		}

		static void ChooseStage()
		{
			Camera();
			// The background picture starts with no sprite. Background's bg array holds ForestBG
			// at index 0, SeaBG at 1 and BG at 2.
			Picture("BG", null, 360, 640).AddComponent<Background>().bg = Sprites("ForestBG", "SeaBG", "BG");
			NextPrevBtnController pages = Obj("NextPrevBtnController").AddComponent<NextPrevBtnController>();
			GameObject[] sets = new GameObject[3];
			// There are three pages of ten stage buttons. Only SetStage1 stays active; pages 2 and
			// 3 are hidden once their buttons exist.
			for (int page = 0; page < 3; page++)
			{
				sets[page] = Obj("SetStage" + (page + 1));
				for (int i = 0; i < 10; i++)
				{
					// Stage numbers run from 1 to 30. For page index 1 and i = 3, stage is 14, x =
					// 140 + 3*110 = 470 and y = 900; i = 7 gives the same x one row down, at y
					// 700.
					int stage = page * 10 + i + 1;
					float x = 140 + i % 5 * 110, y = 900 - i / 5 * 200;
					StageButton button = Press<StageButton>("Stage" + stage, sets[page], x, y, s => s.onPressStage);
					button.stage_num = stage;
					button.typebtn = Sprites("StageOpen", "StageLocked");
					button.gemstyle = Sprites("Star1", "Star2", "Star3");
					// Every stage button starts on typebtn[1], the StageLocked sprite. typebtn and
					// gemstyle are new arrays for each button, not shared ones.
					button.GetComponent<Image>().sprite = button.typebtn[1];
					// Children take absolute screen points, not offsets. The star sits 40 pixels
					// below its button with its image disabled, and the "locked" text sits on the
					// button's own point.
					Picture("StarStage" + stage, button.gameObject, x, y - 40, "Star0").GetComponent<Image>().enabled = false;
					Label("LockTextStage" + stage, button.gameObject, x, y, "locked");
				}
				if (page > 0) sets[page].SetActive(false);
			}
			pages.setstage1 = sets[0];
			pages.setstage2 = sets[1];
			pages.setstage3 = sets[2];
			// Same convention as ChooseScene: 1 from the next button and 2 from the previous one,
			// both through onPressChangeSetStage on the page controller.
			pages.nextscenebtn = Press("NextStageBtn", null, 650, 400, () => pages.onPressChangeSetStage(1));
			pages.prevscenebtn = Press("PrevStageBtn", null, 70, 400, () => pages.onPressChangeSetStage(2));
			pages.prevscenebtn.SetActive(false);
			Press<BackBtnFromStage>("BackBtn", null, 70, 1200, s => s.onPressBack);
			Obj("BackFromStage").AddComponent<BackFromStage>();
			GameManager();
		}

		static void ItemShop()
		{
			Camera();
			ConfirmItem confirm = Obj("ConfirmItem").AddComponent<ConfirmItem>();
			// Both mode item pictures share one point and start hidden.
			confirm.ArcadeModeItem = Picture("ArcadeModeItem", null, 360, 1000, "ArcadeItems");
			confirm.ArcadeModeItem.SetActive(false);
			confirm.EndlessModeItem = Picture("EndlessModeItem", null, 360, 1000, "EndlessItems");
			confirm.EndlessModeItem.SetActive(false);
			// The three item buttons are 200 pixels apart and each is priced 300. LifeBtn and
			// TimeBtn reuse FreezeBtn's imgSelector array, so all three share one two-sprite
			// array.
			FreezeBtn freeze = Press<FreezeBtn>("FreezeBtn", null, 160, 800, s => s.ToggleisItemSelector);
			freeze.price = 300;
			freeze.imgSelector = Sprites("ItemBar", "ItemBarSelected");
			LifeBtn life = Press<LifeBtn>("LifeBtn", null, 360, 800, s => s.ToggleisItemSelector);
			life.price = 300;
			life.imgSelector = freeze.imgSelector;
			TimeBtn time = Press<TimeBtn>("TimeBtn", null, 560, 800, s => s.ToggleisItemSelector);
			time.price = 300;
			time.imgSelector = freeze.imgSelector;
			// Each item gets a bar and an empty slot text at its button's x, 100 and 150 pixels
			// below the button.
			foreach ((string item, float x) in new[] { ("Freeze", 160f), ("Life", 360f), ("Time", 560f) })
			{
				Picture(item + "BtnBar", null, x, 700);
				Label("SlotText" + item, null, x, 650);
			}
			// This button carries no script: its handler is confirm's method, so confirm has to
			// exist before this call.
			Press("ConfirmItemBtn", null, 360, 300, confirm.onPressConfirmItem);
			CoinBar();
			Obj("TotalStarBar").AddComponent<TotalStarBar>();
			Label("TextGem", null, 600, 1140);
			// pagename is this scene's own name; SceneShop sets "SceneShop" on its own AddCoin
			// button the same way.
			Press<AddCoin>("AddCoinBtn", null, 680, 1200, s => s.onPressAddCoin).pagename = "ItemShop";
			Press<BackBtnFromItemShop>("BackBtn", null, 70, 1200, s => s.onPressBack);
			Obj("BackFromItemShop").AddComponent<BackFromItemShop>();
			GameManager();
		}

		static void ChooseShop()
		{
			Camera();
			Press<CoinShopBtn>("CoinShopBtn", null, 360, 800, s => s.onPressCoinShop);
			Press<SceneShopBtn>("SceneShopBtn", null, 360, 500, s => s.onPressSceneShop);
			Press<BackBtnFromChooseShop>("BackBtn", null, 70, 1200, s => s.onPressBack);
			Obj("BackFromChooseShop").AddComponent<BackFromChooseShop>();
			GameManager();
		}

		/// <summary>
		/// SceneShop has no shop items here and reuses ChooseShop's back scripts,
		/// BackBtnFromChooseShop and BackFromChooseShop.
		/// </summary>
		static void SceneShop()
		{
			Camera();
			CoinBar();
			Press<AddCoin>("AddCoinBtn", null, 680, 1200, s => s.onPressAddCoin).pagename = "SceneShop";
			Press<BackBtnFromChooseShop>("BackBtn", null, 70, 1200, s => s.onPressBack);
			Obj("BackFromChooseShop").AddComponent<BackFromChooseShop>();
			GameManager();
		}

		static void CoinShop()
		{
			Camera();
			ConfirmCoin confirm = Obj("ConfirmCoin").AddComponent<ConfirmCoin>();
			// The popup's text and OK button are parented under it before it is hidden, so all
			// three start hidden together.
			confirm.PopUpConfirmCoin = Picture("PopUpConfirmCoin", null, 360, 640, "Popup");
			confirm.PopUpConfirmCoin.AddComponent<PopConfirmCoin>();
			Label("CoinTextPop", confirm.PopUpConfirmCoin, 360, 680);
			Press<OkBtnPopConfirmCoin>("OkBtn", confirm.PopUpConfirmCoin, 360, 560, s => s.onPressOk);
			confirm.PopUpConfirmCoin.SetActive(false);
			CoinSet set = Obj("CoinSet").AddComponent<CoinSet>();
			set.imgSelector = Sprites("Pack", "PackSelected");
			// The packs sit at y = 1000 - pack*150, which gives 850, 700 and 550. coinNum copies
			// pack because a for loop shares one variable across all its passes, and that variable
			// ends at 4. Without the copy, every button would call ToggleisItemSelector(4).
			for (int pack = 1; pack <= 3; pack++)
			{
				int coinNum = pack;
				Press("Coin" + pack + "Btn", null, 360, 1000 - pack * 150, () => set.ToggleisItemSelector(coinNum)).GetComponent<Image>().sprite = set.imgSelector[0];
			}
			set.ConfirmCoinBtn = Press("ConfirmBtn", null, 360, 300, confirm.onPressConfirm);
			// ConfirmBtn starts with both its Image and its Button disabled, so it is neither
			// drawn nor clickable until a script turns them back on through CoinSet's
			// ConfirmCoinBtn.
			set.ConfirmCoinBtn.GetComponent<Image>().enabled = false;
			set.ConfirmCoinBtn.GetComponent<Button>().enabled = false;
			Press<BackBtnFromCoinShop>("BackBtn", null, 70, 1200, s => s.onPressBack);
			Obj("BackFromCoinShop").AddComponent<BackFromCoinShop>();
			GameManager();
		}

		static void HowToPlay()
		{
			Camera();
			HowToPlayPageController pages = Obj("HowToPlayPageController").AddComponent<HowToPlayPageController>();
			// Select is lazy, and ToArray runs it once, so each picture is built exactly once and
			// in list order. Enumerating the query a second time would build all ten again. The
			// indices used below follow this list.
			GameObject[] page = new[] { "MainMenu", "ChooseScene", "ChooseStage", "ItemShop", "GameScreen", "GameControl", "DailyMission", "MissionReward", "Setting", "GemReward" }
				.Select(name => Picture(name + "Page", null, 360, 640, name + "Page")).ToArray();
			foreach (GameObject hidden in page.Skip(1)) hidden.SetActive(false);
			pages.MainMenu = page[0];
			pages.ChooseScene = page[1];
			pages.ChooseStage = page[2];
			pages.ItemShop = page[3];
			pages.GameScreen = page[4];
			pages.GameControl = page[5];
			pages.DailyMission = page[6];
			pages.MissionReward = page[7];
			pages.Setting = page[8];
			pages.GemReward = page[9];
			// Same convention as the other page controllers: 1 from the next button and 2 from the
			// previous one.
			pages.nextscenebtn = Press("NextPageBtn", null, 650, 200, () => pages.onPressChangeSetStage(1));
			pages.prevscenebtn = Press("PrevPageBtn", null, 70, 200, () => pages.onPressChangeSetStage(2));
			pages.prevscenebtn.SetActive(false);
			Press<BackBtnFromHowToPlay>("BackBtn", null, 70, 1200, s => s.onPressBack);
			Obj("BackFromHowToPlay").AddComponent<BackFromHowToPlay>();
			GameManager();
		}

		static void Theme1()
		{
			// GameFrame builds the shared HUD first. The theme then adds its board, prefabs and
			// obstacles, and GameManager comes last, as in the other scenes.
			GameFrame();
			Touchable("ResetBtn", null, 480, 1100, "Reset").AddComponent<Reset>();
			BoardTh1 board = Obj("BoardTh1").AddComponent<BoardTh1>();
			// The number tile stacks three empty label sprites on one point, a shadow 10 pixels
			// below, and a combined-number sprite 40 pixels below that starts hidden.
			GameObject num = Tile("Num");
			NumTh1 tile = num.AddComponent<NumTh1>();
			tile.numslabel = Digits();
			tile.label1 = Sprite2D("Label1", num, 360, 640, null);
			tile.label2 = Sprite2D("Label2", num, 360, 640, null);
			tile.label3 = Sprite2D("Label3", num, 360, 640, null);
			Sprite2D("Shadow", num, 360, 630, null);
			tile.calculated_num = Sprite2D("CalculatedNum", num, 360, 600, "combined");
			tile.calculated_num.SetActive(false);
			// The net child gets its own Animator, separate from the tile's own Animator.
			Sprite2D("MagicalNet", num, 360, 640, null).AddComponent<Animator>();
			tile.clicksound = Host.Clip("click");
			tile.mushspinsound = Host.Clip("mushroom spin");
			tile.mushbornsound = Host.Clip("mushroom born");
			tile.poimushsound = Host.Clip("poison");
			tile.netsound = Host.Clip("net");
			// The tile's children, script and sounds are all attached before the object is handed
			// to Host.Prefab as numPrefab.
			board.numPrefab = Host.Prefab(num);
			GameObject opt = Operator();
			OptTh1 operatorTile = opt.AddComponent<OptTh1>();
			// optlabel holds eight sprites: + - * / and then the same four again, in the same
			// order.
			operatorTile.optlabel = Sprites("+", "-", "*", "/", "+", "-", "*", "/");
			// FindChild looks up the child named Selector that Operator creates. Renaming that
			// child in Operator breaks this lookup, and the same one in Theme2.
			operatorTile.selector = opt.transform.FindChild("Selector").gameObject;
			operatorTile.optsound = Host.Clip("operator");
			board.optPrefab = Host.Prefab(opt);
			// Theme1's freeze item adds an Animator, a snowflake label and a shadow; Theme2's adds
			// a Rigidbody2D and no children.
			GameObject freeze = FreezeItem();
			freeze.AddComponent<Animator>();
			freeze.AddComponent<FreezeItemTheme1>();
			Sprite2D("Label", freeze, 360, 640, "snowflake");
			Sprite2D("Shadow", freeze, 360, 630, null);
			board.freezeItemPrefab = Host.Prefab(freeze);
			board.correct = Effect("Correct");
			board.wrong = Effect("Wrong");
			WildBoarController boars = Obj("WildBoarController").AddComponent<WildBoarController>();
			// Both boar prefabs get box trigger colliders and their tag. moveSpeed is set on the
			// component of the object that Mover returns.
			boars.wildboarLRPrefab = Mover("WildBoarLR", "WildboarLR", typeof(WildBoarLR), typeof(BoxCollider2D), true);
			boars.wildboarLRPrefab.GetComponent<WildBoarLR>().moveSpeed = 6;
			boars.wildboarRLPrefab = Mover("WildBoarRL", "WildboarRL", typeof(WildBoarRL), typeof(BoxCollider2D), true);
			boars.wildboarRLPrefab.GetComponent<WildBoarRL>().moveSpeed = 6;
			GameManager();
		}

		static void Theme2()
		{
			GameFrame();
			BoardTh2 board = Obj("BoardTh2").AddComponent<BoardTh2>();
			board.moveUpSpeed = 1;
			GameObject bubble = Tile("Bubble");
			NumTh2 tile = bubble.AddComponent<NumTh2>();
			tile.numslabel = Digits();
			tile.label1 = Sprite2D("Label1", bubble, 360, 640, null);
			tile.label2 = Sprite2D("Label2", bubble, 360, 640, null);
			tile.label3 = Sprite2D("Label3", bubble, 360, 640, null);
			// Unlike Theme1, the bubble's combined-number sprite has no sprite, and the bubble has
			// no shadow or net child.
			tile.calculated_num = Sprite2D("CalculatedNum", bubble, 360, 600, null);
			tile.calculated_num.SetActive(false);
			tile.clicksound = Host.Clip("click");
			tile.bubblecombinesound = Host.Clip("bubble combine");
			tile.bubbleboomsound = Host.Clip("bubble boom");
			board.numPrefab = Host.Prefab(bubble);
			GameObject opt = Operator();
			OptTh2 operatorTile = opt.AddComponent<OptTh2>();
			operatorTile.optlabel = Sprites("+", "-", "*", "/", "+", "-", "*", "/");
			operatorTile.selector = opt.transform.FindChild("Selector").gameObject;
			operatorTile.optsound = Host.Clip("operator");
			board.optPrefab = Host.Prefab(opt);
			GameObject freeze = FreezeItem();
			freeze.AddComponent<Rigidbody2D>();
			freeze.AddComponent<FreezeItemTheme2>();
			board.freezeItemPrefab = Host.Prefab(freeze);
			board.correct = Effect("Correct");
			board.wrong = Effect("Wrong");
			Obstacle obstacle = Obj("Obstacle").AddComponent<Obstacle>();
			// The ink prefab is never put on Obstacle; it reaches the board only through the
			// octopus's inkPrefab. Likewise, the bullets reach it only through each seahorse's
			// bulletPrefab.
			GameObject ink = Mover("Ink", "Untagged", typeof(Ink), typeof(PolygonCollider2D), false);
			ink.GetComponent<SpriteRenderer>().sortingLayerID = 6;
			ink.GetComponent<Ink>().timeInk = 4;
			ink.GetComponent<Ink>().inksound = Host.Clip("ink");
			// The octopus and both seahorses pass a null collider, so Mover adds no collider to
			// them.
			obstacle.octopusPrefab = Mover("Octopus", "Untagged", typeof(Octopus), null, false);
			obstacle.octopusPrefab.GetComponent<Octopus>().inkPrefab = ink;
			obstacle.octopusPrefab.GetComponent<Octopus>().maxtimespreadink = 10;
			obstacle.octopusPrefab.GetComponent<Octopus>().moveSpeed = 1;
			obstacle.pufferfishLRPrefab = Mover("PufferfishLR", "Pufferfish", typeof(PufferfishLR), typeof(CircleCollider2D), true);
			obstacle.pufferfishLRPrefab.GetComponent<PufferfishLR>().moveSpeed = 1;
			obstacle.pufferfishRLPrefab = Mover("PufferfishRL", "Pufferfish", typeof(PufferfishRL), typeof(CircleCollider2D), true);
			obstacle.pufferfishRLPrefab.GetComponent<PufferfishRL>().moveSpeed = 1;
			// Both pufferfish prefabs start with their trigger colliders disabled.
			foreach (GameObject pufferfish in new[] { obstacle.pufferfishLRPrefab, obstacle.pufferfishRLPrefab })
				pufferfish.GetComponent<CircleCollider2D>().enabled = false;
			GameObject bulletLR = Mover("BulletLR", "Untagged", typeof(BulletLR), typeof(PolygonCollider2D), false);
			bulletLR.GetComponent<BulletLR>().moveSpeed = 3;
			bulletLR.GetComponent<BulletLR>().bulletsound = Host.Clip("bullet");
			GameObject bulletRL = Mover("BulletRL", "Untagged", typeof(BulletRL), typeof(PolygonCollider2D), false);
			bulletRL.GetComponent<BulletRL>().moveSpeed = 3;
			bulletRL.GetComponent<BulletRL>().bulletsound = Host.Clip("bullet");
			obstacle.seahorseLRPrefab = Mover("SeahorseLR", "Untagged", typeof(SeahorseLR), null, false);
			obstacle.seahorseLRPrefab.GetComponent<SeahorseLR>().moveSpeed = 1.5f;
			obstacle.seahorseLRPrefab.GetComponent<SeahorseLR>().bulletPrefab = bulletLR;
			obstacle.seahorseRLPrefab = Mover("SeahorseRL", "Untagged", typeof(SeahorseRL), null, false);
			obstacle.seahorseRLPrefab.GetComponent<SeahorseRL>().moveSpeed = 1.5f;
			obstacle.seahorseRLPrefab.GetComponent<SeahorseRL>().bulletPrefab = bulletRL;
			// Wall takes world units. A box 7.2 wide and 1 high centred at y 5.9 spans y 5.4 to
			// 6.4, and 6.4 is where Obj puts pixel y 1280.
			Wall("UpperBound", "UpperBound", 0, 5.9f, 7.2f, 1);
			GameManager();
		}

		/// <summary>What both game scenes share: the HUD, pause, game over and the walls.</summary>
		static void GameFrame()
		{
			Camera();
			Sprite2D("ReadyGo", null, 360, 640, "ReadyGo");
			Picture("Timing", null, 100, 1220, "Clock").AddComponent<Timing>();
			Label("TextTiming", null, 200, 1220);
			Lives lives = Obj("Lives").AddComponent<Lives>();
			Label("TextLives", null, 620, 1220);
			lives.DeductLifeEffect = Effect("DeductLifeEffect");
			Obj("Life").AddComponent<Life>();
			Obj("Score").AddComponent<Score>();
			Obj("Result").AddComponent<Result>();
			Label("TextResult", null, 360, 1100);
			Obj("OptThController").AddComponent<OptThController>();
			Obj("FreezeUsed").AddComponent<FreezeUsed>();
			// The frozen picture exists from the start, but its Image is off.
			Picture("Freeze", null, 360, 1000, "Frozen").GetComponent<Image>().enabled = false;
			Touchable("SkipBtn", null, 600, 1100, "Skip").AddComponent<SkipQues>();
			Pause pause = Obj("Pause").AddComponent<Pause>();
			pause.pauseobj = Sprite2D("PauseMenu", null, 360, 640, "Paused");
			// ConBtn is built under pauseobj before pauseobj is hidden, so the button hides with
			// it. The countdown and its CountDownBG child start hidden the same way.
			Touchable("ConBtn", pause.pauseobj, 360, 560, "Continue").AddComponent<ConBtn>();
			pause.pauseobj.SetActive(false);
			pause.countdown = Sprite2D("CountDown", null, 360, 640, "3 2 1");
			pause.countdown.AddComponent<CountDownPause>().bg = Sprite2D("CountDownBG", pause.countdown, 360, 640, null);
			pause.countdown.SetActive(false);
			Obj("BackFromGame").AddComponent<BackFromGame>();
			GameOver over = Obj("GameOver").AddComponent<GameOver>();
			over.TransparentBGCanvas = Picture("TransparentBG", null, 360, 640);
			over.TransparentBGCanvas.SetActive(false);
			over.arcadegameoverobj = Sprite2D("ArcadeGameOver", null, 360, 640, "GameOver");
			over.ribbon = Sprite2D("Ribbon", over.arcadegameoverobj, 360, 900, "RibbonWin");
			over.stagelabel = Sprite2D("StageLabel", over.arcadegameoverobj, 360, 840, "StageClear");
			over.star = Sprite2D("Star", over.arcadegameoverobj, 360, 780, "Star0");
			// The kind numbers are shared across panels: Menu is 0 and Replay is 1 in both the
			// arcade and endless panels, NextStage is 2, Yes is 3 and No is 4.
			over.arcademenubtnobj = OverBtn("ArcadeMenuBtn", over.arcadegameoverobj, 200, 400, "Menu", 0);
			over.arcadereplaybtnobj = OverBtn("ArcadeReplayBtn", over.arcadegameoverobj, 360, 400, "Replay", 1);
			over.arcadenextstageobj = OverBtn("ArcadeNextStageBtn", over.arcadegameoverobj, 520, 400, "NextStage", 2);
			// The arrays pair by index: 0 is RibbonWin and StageClear, 1 is RibbonLose and
			// StageFailed. The ribbon and stage label start on the index-0 sprites.
			over.ribbonstyle = Sprites("RibbonWin", "RibbonLose");
			over.stagelabelstyle = Sprites("StageClear", "StageFailed");
			over.starstyle = Sprites("Star1", "Star2", "Star3");
			over.endlessgameoverobj = Sprite2D("EndlessGameOver", null, 360, 640, "GameOver");
			over.endlessmenubtnobj = OverBtn("EndlessMenuBtn", over.endlessgameoverobj, 280, 400, "Menu", 0);
			over.endlessreplaybtnobj = OverBtn("EndlessReplayBtn", over.endlessgameoverobj, 440, 400, "Replay", 1);
			// Each panel gets its own score, gem and coin TextMeshes, 60 pixels apart, and is
			// hidden once they are added.
			foreach (GameObject panel in new[] { over.arcadegameoverobj, over.endlessgameoverobj })
			{
				Mesh("ScoreLabel", panel, 360, 700);
				Mesh("GemLabel", panel, 360, 640);
				Mesh("CoinLabel", panel, 360, 580);
				panel.SetActive(false);
			}
			over.askLeaderboard = Sprite2D("AskLeaderboard", null, 360, 300, "AddToLeaderboard?");
			OverBtn("YesBtn", over.askLeaderboard, 280, 240, "Yes", 3);
			OverBtn("NoBtn", over.askLeaderboard, 440, 240, "No", 4);
			over.askLeaderboard.SetActive(false);
			// The side walls are 1 wide at x ±4.1, so their inner faces are at ±3.6, where Obj
			// puts pixels 0 and 720. The floor at y -6.9 has its top face at -6.4, which is pixel
			// y 0.
			Wall("Bound", "Bound", -4.1f, 0, 1, 12.8f);
			Wall("Bound", "Bound", 4.1f, 0, 1, 12.8f);
			Wall("Bound", "Bound", 0, -6.9f, 7.2f, 1);
		}

		/// <summary>The GameManager prefab (kept across scenes once made) and the CreateGameManager that makes it.</summary>
		static void GameManager()
		{
			// The BannerAds object is created in the scene, and the object that Host.Prefab makes
			// from it becomes AdMobManager's BannerAdsPrefab.
			GameObject banner = Obj("BannerAds");
			banner.AddComponent<BannerAds>();
			GameObject manager = Obj("GameManager");
			manager.AddComponent<GameManager>();
			// MainSound gets seven named clips, one per game event.
			MainSound sound = manager.AddComponent<MainSound>();
			sound.clicksound = Host.Clip("click");
			sound.clicklocksound = Host.Clip("locked");
			sound.clickselectitemsound = Host.Clip("select item");
			sound.correctsound = Host.Clip("correct");
			sound.wrongsound = Host.Clip("wrong");
			sound.winsound = Host.Clip("win");
			sound.losesound = Host.Clip("lose");
			manager.AddComponent<AdMobManager>().BannerAdsPrefab = Host.Prefab(banner);
			manager.AddComponent<UnityAdsManager>();
			manager.AddComponent<UnityAnalyticsIntegration>();
			manager.AddComponent<CustomEventsUnityAnalytics>();
			// Every component is attached to manager before it is handed to Host.Prefab for
			// CreateGameManager.
			Obj("CreateGameManager").AddComponent<CreateGameManager>().GameManagerPrefab = Host.Prefab(manager);
		}

		static void CoinBar()
		{
			// The coin bar's label sits at (600, 1200), next to AddCoinBtn at (680, 1200) in both
			// ItemShop and SceneShop.
			Obj("TotalCoinBar").AddComponent<TotalCoinBar>();
			Label("TextCoin", null, 600, 1200);
		}

		static void Camera() => Obj("Main Camera").AddComponent<UnityEngine.Camera>();

		/// <summary>An object at a screen point (pixels), under parent when given.</summary>
		static GameObject Obj(string name, GameObject parent = null, float x = 360, float y = 640)
		{
			// Pixel to world: subtract 360 and 640, then divide by 100. So (360, 640) is the
			// origin and (650, 640) becomes (2.9, 0), with z always 10.
			GameObject g = new GameObject(name);
			if (parent != null) g.transform.parent = parent.transform;
			// Position is set after parenting and in world space, so a child's x and y are screen
			// points, not offsets from its parent.
			g.transform.position = new Vector3((x - 360) / 100f, (y - 640) / 100f, 10);
			return g;
		}

		/// <summary>
		/// Order matters: callers index these arrays, so for example typebtn[1] is the second name
		/// given.
		/// </summary>
		static Sprite[] Sprites(params string[] names) => names.Select(Host.Sprite).ToArray();
		static Sprite[] Digits() => Sprites("0", "1", "2", "3", "4", "5", "6", "7", "8", "9");

		static GameObject Picture(string name, GameObject parent, float x, float y, string sprite = null)
		{
			GameObject g = Obj(name, parent, x, y);
			// A null sprite name leaves the Image empty without calling Host.Sprite.
			g.AddComponent<Image>().sprite = sprite == null ? null : Host.Sprite(sprite);
			return g;
		}

		static GameObject Label(string name, GameObject parent, float x, float y, string text = "")
		{
			GameObject g = Obj(name, parent, x, y);
			g.AddComponent<Text>().text = text;
			return g;
		}

		static GameObject Mesh(string name, GameObject parent, float x, float y)
		{
			GameObject g = Obj(name, parent, x, y);
			g.AddComponent<TextMesh>();
			return g;
		}

		/// <summary>A UI button whose onClick calls the handler.</summary>
		static GameObject Press(string name, GameObject parent, float x, float y, Action handler)
		{
			// The button's sprite is named after the button itself.
			GameObject g = Picture(name, parent, x, y, name);
			g.AddComponent<Button>().onClick.AddListener(handler);
			return g;
		}

		/// <summary>A UI button carrying the script whose handler it calls.</summary>
		static T Press<T>(string name, GameObject parent, float x, float y, Func<T, Action> handler) where T : MonoBehaviour
		{
			GameObject g = Picture(name, parent, x, y, name);
			T script = g.AddComponent<T>();
			// handler(script) runs once here and returns the method bound to this button's own
			// script, so each button calls into its own component.
			g.AddComponent<Button>().onClick.AddListener(handler(script));
			return script;
		}

		static GameObject Sprite2D(string name, GameObject parent, float x, float y, string sprite)
		{
			GameObject g = Obj(name, parent, x, y);
			g.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Host.Sprite(sprite);
			return g;
		}

		/// <summary>A 2D object that takes mouse presses.</summary>
		static GameObject Touchable(string name, GameObject parent, float x, float y, string sprite)
		{
			GameObject g = Sprite2D(name, parent, x, y, sprite);
			g.AddComponent<BoxCollider2D>();
			return g;
		}

		/// <summary>A button of the game-over panel, drawn above the board's tiles.</summary>
		static GameObject OverBtn(string name, GameObject parent, float x, float y, string sprite, int kind)
		{
			GameObject g = Touchable(name, parent, x, y, sprite);
			g.GetComponent<SpriteRenderer>().sortingLayerID = 8;
			// kind is the only thing that tells the game-over buttons apart for GameOverBtn.
			g.AddComponent<GameOverBtn>().kind = kind;
			return g;
		}

		static GameObject Effect(string name)
		{
			// Every effect starts hidden at (360, 900) and shows a sprite named after itself.
			GameObject g = Sprite2D(name, null, 360, 900, name);
			g.AddComponent<CorrectWrong>();
			g.SetActive(false);
			return g;
		}

		/// <summary>A number tile prefab's frame: a round collider, a body and an animator.</summary>
		static GameObject Tile(string name)
		{
			// The tile has no sprite of its own; its visible parts are the children the theme
			// adds.
			GameObject tile = Sprite2D(name, null, 360, 640, null);
			tile.AddComponent<CircleCollider2D>();
			tile.AddComponent<Rigidbody2D>();
			tile.AddComponent<Animator>();
			return tile;
		}

		/// <summary>The freeze item prefab's frame, drawn above the tiles.</summary>
		static GameObject FreezeItem()
		{
			GameObject freeze = Sprite2D("FreezeItem", null, 360, 640, "FreezeItem");
			freeze.GetComponent<SpriteRenderer>().sortingLayerID = 4;
			freeze.AddComponent<CircleCollider2D>();
			return freeze;
		}

		/// <summary>The operator tile prefab's frame: a trigger with LabelOpt and an inactive Selector.</summary>
		static GameObject Operator()
		{
			GameObject opt = Sprite2D("Opt", null, 360, 640, null);
			// The operator tile's box collider is a trigger, and LabelOpt and Selector are its
			// children.
			opt.AddComponent<BoxCollider2D>().isTrigger = true;
			Sprite2D("LabelOpt", opt, 360, 640, null);
			Sprite2D("Selector", opt, 360, 640, "selected").SetActive(false);
			return opt;
		}

		/// <summary>A moving obstacle prefab: sprite, body, animator, sound and its script.</summary>
		static GameObject Mover(string name, string tag, Type script, Type collider, bool trigger)
		{
			GameObject g = Sprite2D(name, null, 360, 640, name);
			g.tag = tag;
			// The collider type must derive from Collider2D or this cast throws; a null type skips
			// the collider. The script is added last, and callers configure the object that
			// Host.Prefab returns.
			if (collider != null) ((Collider2D)g.AddComponent(collider)).isTrigger = trigger;
			g.AddComponent<Rigidbody2D>();
			g.AddComponent<Animator>();
			g.AddComponent<AudioSource>();
			g.AddComponent(script);
			return Host.Prefab(g);
		}

		static void Wall(string name, string tag, float worldX, float worldY, float width, float height)
		{
			// Unlike Obj, Wall takes position and scale in world units with no pixel conversion.
			// The box's size comes from the scale, for example 7.2 by 1 for a horizontal wall.
			GameObject g = new GameObject(name) { tag = tag };
			g.transform.position = new Vector3(worldX, worldY, 10);
			g.transform.localScale = new Vector3(width, height, 1);
			g.AddComponent<BoxCollider2D>();
		}
	}
}
