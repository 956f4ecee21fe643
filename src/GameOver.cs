/*
 * Shows the end-of-game panel and records its results once. While isOver is raised after timing
 * has started, Update keeps the game paused every frame. On the first such frame it computes coins
 * (and gems when lives remain), shows them, adds them to the player's totals, stores the best
 * stage or endless result, updates mission counters, saves, and may swap the panel buttons for a
 * leaderboard prompt. Start picks the label objects from the arcade or endless panel and counts
 * the stage's existing leaderboard entries for that prompt.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so scripts such as Lives and BackFromGame can reach the single instance from
	/// their Start or Update.
	/// </summary>
	public static GameOver instover;
	/// <summary>
	/// Start sets it false; Lives raises it when lives reach zero.
	/// </summary>
	public bool isOver;
	
	public GameObject TransparentBGCanvas;

	public GameObject arcadegameoverobj;
	
	public GameObject arcademenubtnobj;
	
	public GameObject arcadereplaybtnobj;
	
	public GameObject arcadenextstageobj;
	
	public GameObject ribbon;
	
	/// <summary>
	/// Update assigns index 1 on a loss; otherwise the ribbon keeps its scene sprite.
	/// </summary>
	public Sprite[] ribbonstyle = new Sprite[2];
	
	public GameObject stagelabel;
	
	public Sprite[] stagelabelstyle = new Sprite[2];
	
	public GameObject star;
	
	/// <summary>
	/// Picked by gems earned: 1 gem uses index 0, 2 uses index 1, 3 uses index 2.
	/// </summary>
	public Sprite[] starstyle = new Sprite[3];
	
	public GameObject endlessgameoverobj;
	
	public GameObject endlessmenubtnobj;
	
	public GameObject endlessreplaybtnobj;

	GameObject scorelabel;
	GameObject gemlabel;
	GameObject coinlabel;

	int scene_num;
	int stage_num;

	/// <summary>
	/// Set once results are stored, so the one-time work in Update is not repeated on later frames
	/// while the panel stays up.
	/// </summary>
	bool isAddScoreDb;

	public GameObject askLeaderboard;
	bool isAskLeaderboard;
	/// <summary>
	/// Leaderboard entries already stored under this stage's combined id, read once in Start.
	/// </summary>
	int countDataOfStageId;

	// Use this for initialization
	void Awake () {
		instover = this;
	}

	// Use this for initialization
	void Start () {
		scene_num = PlayerPrefs.GetInt ("Scene");
		stage_num = PlayerPrefs.GetInt ("Stage");
		
		isOver = false;
		
		// Mode 0 takes ScoreLabel, GemLabel and CoinLabel from the arcade panel and mode 1 from
		// the endless panel.
		if (PlayerPrefs.GetInt ("Mode") == 0) {
			scorelabel=arcadegameoverobj.transform.FindChild("ScoreLabel").gameObject;
			scorelabel.renderer.sortingLayerID=4;
			scorelabel.renderer.sortingOrder=2;
			
			gemlabel=arcadegameoverobj.transform.FindChild("GemLabel").gameObject;
			gemlabel.renderer.sortingLayerID=4;
			gemlabel.renderer.sortingOrder=2;
			
			coinlabel=arcadegameoverobj.transform.FindChild("CoinLabel").gameObject;
			coinlabel.renderer.sortingLayerID=4;
			coinlabel.renderer.sortingOrder=2;
		} else if (PlayerPrefs.GetInt ("Mode") == 1) {
			scorelabel=endlessgameoverobj.transform.FindChild("ScoreLabel").gameObject;
			scorelabel.renderer.sortingLayerID=4;
			scorelabel.renderer.sortingOrder=2;
			
			gemlabel=endlessgameoverobj.transform.FindChild("GemLabel").gameObject;
			gemlabel.renderer.sortingLayerID=4;
			gemlabel.renderer.sortingOrder=2;
			
			coinlabel=endlessgameoverobj.transform.FindChild("CoinLabel").gameObject;
			coinlabel.renderer.sortingLayerID=4;
			coinlabel.renderer.sortingOrder=2;
		}

		// Leaderboard ids combine mode, scene and stage: arcade scene 0 uses the stage number,
		// arcade scene 1 adds 30 and endless adds 60, so stage 5 in scene 1 is id 35 and endless
		// stage 5 is id 65.
		if (PlayerPrefs.GetInt ("Mode") == 0) {
			if(PlayerPrefs.GetInt("Scene")==0) {
				countDataOfStageId=GameManager.instgamedata.leaderboarddata.getCountDataOfStageId(PlayerPrefs.GetInt("Stage"));
			} else if(PlayerPrefs.GetInt("Scene")==1) {
				countDataOfStageId=GameManager.instgamedata.leaderboarddata.getCountDataOfStageId(PlayerPrefs.GetInt("Stage")+30);
			}
		} else if (PlayerPrefs.GetInt ("Mode") == 1) {
			countDataOfStageId=GameManager.instgamedata.leaderboarddata.getCountDataOfStageId(PlayerPrefs.GetInt("Stage")+60);
		}
		isAskLeaderboard = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame while over, holding isPause true so scripts that check it stay stopped;
		// the one-time work below is guarded by isAddScoreDb.
		if (isOver && Timing.insttime.isStart) {
			Pause.instpause.isPause = true;
			Pause.instpause.isResume = false;
			
			if (PlayerPrefs.GetInt ("Mode") == 0) {
				arcadegameoverobj.SetActive (true);
				TransparentBGCanvas.SetActive (true);
				
				// Arcade run lost with no lives left: only calCoin runs, the loss ribbon and label
				// are shown, and no stage record is written.
				if(!isAddScoreDb && Lives.instlives.maxlives==0) {
					ribbon.GetComponent<SpriteRenderer>().sprite=ribbonstyle[1];
					stagelabel.GetComponent<SpriteRenderer>().sprite=stagelabelstyle[1];
					
					Score.instscore.calCoin();
					
					scorelabel.GetComponent<TextMesh>().text=Score.instscore.score+string.Empty;
					gemlabel.GetComponent<TextMesh>().text=Score.instscore.realgem+string.Empty;
					coinlabel.GetComponent<TextMesh>().text=Score.instscore.coin+string.Empty;
					
					// Coins and realgem are added to the first player record, the one
					// setDefaultData creates, and saved before the mission counters change.
					int playercoin=GameManager.instgamedata.playerdata._players[0].Coin;
					GameManager.instgamedata.playerdata._players[0].Coin=playercoin+Score.instscore.coin;
					int playergem=GameManager.instgamedata.playerdata._players[0].Gem;
					GameManager.instgamedata.playerdata._players[0].Gem=playergem+Score.instscore.realgem;
					GameManager.instgamedata.savePlayerData();
					GameManager.instgamedata.hasmissiondata._hasmissions[0].HasScore+=Score.instscore.score;
					GameManager.instgamedata.hasmissiondata._hasmissions[0].HasGame++;
					GameManager.instgamedata.saveHasMissionData();
					
					// With the next-stage button hidden, menu and replay shift right by 1.78
					// units; z becomes the far clip distance divided by 100, e.g. 10 for a far
					// plane of 1000.
					arcademenubtnobj.transform.position=new Vector3(arcademenubtnobj.transform.position.x+1.78f,arcademenubtnobj.transform.position.y,Camera.main.farClipPlane/100);
					arcadereplaybtnobj.transform.position=new Vector3(arcadereplaybtnobj.transform.position.x+1.78f,arcadereplaybtnobj.transform.position.y,Camera.main.farClipPlane/100);
					arcadenextstageobj.SetActive(false);
					isAddScoreDb=true;
					MainSound.instsound.loseSound();
					CustomEventsUnityAnalytics.insteventua.sendAnalyticData(1);
				}
				// Arcade run ended with lives left: gems are computed first, then coins, and the
				// gem count decides between a star result and a loss layout.
				if(!isAddScoreDb && Lives.instlives.maxlives!=0) {
					Score.instscore.calGem();
					Score.instscore.calCoin();
					
					int playercoin=GameManager.instgamedata.playerdata._players[0].Coin;
					GameManager.instgamedata.playerdata._players[0].Coin=playercoin+Score.instscore.coin;
					int playergem=GameManager.instgamedata.playerdata._players[0].Gem;
					GameManager.instgamedata.playerdata._players[0].Gem=playergem+Score.instscore.realgem;
					GameManager.instgamedata.savePlayerData();
					
					scorelabel.GetComponent<TextMesh>().text=Score.instscore.score+string.Empty;
					gemlabel.GetComponent<TextMesh>().text=Score.instscore.realgem+string.Empty;
					coinlabel.GetComponent<TextMesh>().text=Score.instscore.coin+string.Empty;
					
					// Scene 0 stages are keyed by stage_num itself.
					if(scene_num==0) {
						if(Score.instscore.gem==1) {
							star.GetComponent<SpriteRenderer>().sprite=starstyle[0];
						} else if(Score.instscore.gem==2) {
							star.GetComponent<SpriteRenderer>().sprite=starstyle[1];
						} else if(Score.instscore.gem==3) {
							star.GetComponent<SpriteRenderer>().sprite=starstyle[2];
						} else {
							// Zero gems counts as a loss: loss ribbon and label, next-stage hidden
							// and the two remaining buttons shifted right.
							ribbon.GetComponent<SpriteRenderer>().sprite=ribbonstyle[1];
							stagelabel.GetComponent<SpriteRenderer>().sprite=stagelabelstyle[1];
							
							arcademenubtnobj.transform.position=new Vector3(arcademenubtnobj.transform.position.x+1.78f,arcademenubtnobj.transform.position.y,Camera.main.farClipPlane/100);
							arcadereplaybtnobj.transform.position=new Vector3(arcadereplaybtnobj.transform.position.x+1.78f,arcadereplaybtnobj.transform.position.y,Camera.main.farClipPlane/100);
							arcadenextstageobj.SetActive(false);
						}
						// Any gem plays the win sound and may offer the leaderboard: with fewer
						// than 3 stored entries it always asks, otherwise only when the score
						// beats the minimum, e.g. 900 against a minimum of 850 asks, 850 does not.
						if(Score.instscore.gem>0) {
							MainSound.instsound.winSound();
							if(isAskLeaderboard) {
								if(countDataOfStageId>=3) {
									int minscore=GameManager.instgamedata.leaderboarddata.findMinScoreDataOfStageId();
									if(Score.instscore.score>minscore) {
										// The menu, replay and next buttons are hidden so they do
										// not show alongside the prompt.
										arcademenubtnobj.SetActive(false);
										arcadereplaybtnobj.SetActive(false);
										arcadenextstageobj.SetActive(false);
										askLeaderboard.SetActive(true);
									}
								} else {
									arcademenubtnobj.SetActive(false);
									arcadereplaybtnobj.SetActive(false);
									arcadenextstageobj.SetActive(false);
									askLeaderboard.SetActive(true);
								}
							}
						} else {
							MainSound.instsound.loseSound();
						}

						// -1 marks no stored record; if several records share the stage id, the
						// last one in the list wins.
						int tempScore=-1;
						int tempGem=-1;
						foreach(PlayStage playStage in GameManager.instgamedata.playstagedata._playstages) {
							if(playStage.StageID==stage_num) {
								tempScore=playStage.Score;
								tempGem=playStage.Gem;
							}
						}
						// A first play inserts score and gems; later plays raise each field only
						// if beaten, so stored 500 and 2 gems against a new 400 and 3 updates only
						// the gem count to 3.
						if(tempScore==-1) {
							GameManager.instgamedata.playstagedata.insertScoreGem(GameManager.instgamedata.playerdata._players[0].Id,stage_num,Score.instscore.score,Score.instscore.gem);
						} else if(tempScore<Score.instscore.score ||
						          tempGem<Score.instscore.gem) {
							if(tempScore<Score.instscore.score) {
								GameManager.instgamedata.playstagedata.updateScore(stage_num,Score.instscore.score);
							}
							if(tempGem<Score.instscore.gem) {
								GameManager.instgamedata.playstagedata.updateGem(stage_num,Score.instscore.gem);
							}
						}
						// Mission totals grow by every run's gems and score, not only by
						// record-breaking ones.
						GameManager.instgamedata.hasmissiondata._hasmissions[0].HasGem+=Score.instscore.gem;
						GameManager.instgamedata.hasmissiondata._hasmissions[0].HasScore+=Score.instscore.score;
					} else if(scene_num==1) {
						if(Score.instscore.gem==1) {
							star.GetComponent<SpriteRenderer>().sprite=starstyle[0];
						} else if(Score.instscore.gem==2) {
							star.GetComponent<SpriteRenderer>().sprite=starstyle[1];
						} else if(Score.instscore.gem==3) {
							star.GetComponent<SpriteRenderer>().sprite=starstyle[2];
						} else {
							ribbon.GetComponent<SpriteRenderer>().sprite=ribbonstyle[1];
							stagelabel.GetComponent<SpriteRenderer>().sprite=stagelabelstyle[1];
							
							arcademenubtnobj.transform.position=new Vector3(arcademenubtnobj.transform.position.x+1.78f,arcademenubtnobj.transform.position.y,Camera.main.farClipPlane/100);
							arcadereplaybtnobj.transform.position=new Vector3(arcadereplaybtnobj.transform.position.x+1.78f,arcadereplaybtnobj.transform.position.y,Camera.main.farClipPlane/100);
							arcadenextstageobj.SetActive(false);
						}
						if(Score.instscore.gem>0) {
							MainSound.instsound.winSound();
							if(isAskLeaderboard) {
								if(countDataOfStageId>=3) {
									int minscore=GameManager.instgamedata.leaderboarddata.findMinScoreDataOfStageId();
									if(Score.instscore.score>minscore) {
										arcademenubtnobj.SetActive(false);
										arcadereplaybtnobj.SetActive(false);
										arcadenextstageobj.SetActive(false);
										askLeaderboard.SetActive(true);
									}
								} else {
									arcademenubtnobj.SetActive(false);
									arcadereplaybtnobj.SetActive(false);
									arcadenextstageobj.SetActive(false);
									askLeaderboard.SetActive(true);
								}
							}
						} else {
							MainSound.instsound.loseSound();
						}

						int tempScore=-1;
						int tempGem=-1;
						foreach(PlayStage playStage in GameManager.instgamedata.playstagedata._playstages) {
							if(playStage.StageID==stage_num+30) {
								tempScore=playStage.Score;
								tempGem=playStage.Gem;
							}
						}
						if(tempScore==-1) {
							GameManager.instgamedata.playstagedata.insertScoreGem(GameManager.instgamedata.playerdata._players[0].Id,stage_num+30,Score.instscore.score,Score.instscore.gem);
						} else if(tempScore<Score.instscore.score ||
						          tempGem<Score.instscore.gem) {
							if(tempScore<Score.instscore.score) {
								GameManager.instgamedata.playstagedata.updateScore(stage_num+30,Score.instscore.score);
							}
							if(tempGem<Score.instscore.gem) {
								GameManager.instgamedata.playstagedata.updateGem(stage_num+30,Score.instscore.gem);
							}
						}

						GameManager.instgamedata.hasmissiondata._hasmissions[0].HasGem+=Score.instscore.gem;
						GameManager.instgamedata.hasmissiondata._hasmissions[0].HasScore+=Score.instscore.score;
					}
					// One save covers whichever scene branch ran; HasGame counts every finished
					// arcade game, won or lost.
					GameManager.instgamedata.savePlayStageData();
					GameManager.instgamedata.hasmissiondata._hasmissions[0].HasGame++;
					GameManager.instgamedata.saveHasMissionData();
					
					isAddScoreDb=true;
					CustomEventsUnityAnalytics.insteventua.sendAnalyticData(1);
				}
			} else {
				// Endless mode computes no gems and shows no stars; score, realgem and coins are
				// shown and saved as in arcade.
				endlessgameoverobj.SetActive (true);
				TransparentBGCanvas.SetActive (true);
				
				if(!isAddScoreDb) {
					Score.instscore.calCoin();
					
					scorelabel.GetComponent<TextMesh>().text=Score.instscore.score+string.Empty;
					gemlabel.GetComponent<TextMesh>().text=Score.instscore.realgem+string.Empty;
					coinlabel.GetComponent<TextMesh>().text=Score.instscore.coin+string.Empty;

					int playercoin=GameManager.instgamedata.playerdata._players[0].Coin;
					GameManager.instgamedata.playerdata._players[0].Coin=playercoin+Score.instscore.coin;
					int playergem=GameManager.instgamedata.playerdata._players[0].Gem;
					GameManager.instgamedata.playerdata._players[0].Gem=playergem+Score.instscore.realgem;
					GameManager.instgamedata.savePlayerData();

					// Endless records are keyed by stage_num alone, and only a higher score
					// replaces the stored one, e.g. 300 replaces 250.
					int tempScore=-1;
					foreach(PlayEndless playEndless in GameManager.instgamedata.playendlessdata._playendlesses) {
						if(playEndless.StageID==stage_num) {
							tempScore=playEndless.Score;
						}
					}
					if(tempScore==-1) {
						GameManager.instgamedata.playendlessdata.insertScore(GameManager.instgamedata.playerdata._players[0].Id,stage_num,Score.instscore.score);
					} else if(tempScore<Score.instscore.score){
						GameManager.instgamedata.playendlessdata.updateScore(stage_num,Score.instscore.score);
					}
					GameManager.instgamedata.savePlayEndlessData();
					GameManager.instgamedata.hasmissiondata._hasmissions[0].HasScore+=Score.instscore.score;
					GameManager.instgamedata.hasmissiondata._hasmissions[0].HasGame++;
					GameManager.instgamedata.saveHasMissionData();

					// A zero score never prompts; otherwise the same 3-entry rule as arcade
					// applies, hiding the menu and replay buttons.
					if(Score.instscore.score>0 && isAskLeaderboard) {
						if(countDataOfStageId>=3) {
							int minscore=GameManager.instgamedata.leaderboarddata.findMinScoreDataOfStageId();
							if(Score.instscore.score>minscore) {
								endlessmenubtnobj.SetActive(false);
								endlessreplaybtnobj.SetActive(false);
								askLeaderboard.SetActive(true);
							}
						} else {
							endlessmenubtnobj.SetActive(false);
							endlessreplaybtnobj.SetActive(false);
							askLeaderboard.SetActive(true);
						}
					}
					isAddScoreDb=true;
					// Endless always plays the win sound here, whatever the score.
					MainSound.instsound.winSound();
					CustomEventsUnityAnalytics.insteventua.sendAnalyticData(1);
				}
			}
		}
	}
}
