/*
 * Sends custom Unity Analytics events chosen by a command number, reached through a static
 * instance set in Awake. Command 1 reports game over, reading mode, scene, stage and item counts
 * from PlayerPrefs and live values from the Score and Lives instances. Command 2 reports the spin
 * count in countSpin, and command 3 a completed daily mission.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics; 

public class CustomEventsUnityAnalytics : MonoBehaviour {

	public static CustomEventsUnityAnalytics insteventua;

	public int countSpin;

	private void Awake () {
		insteventua = this;
	}

	public void sendAnalyticData (int commandNum) {
		switch (commandNum) {
				case 1: {
					int mode = PlayerPrefs.GetInt ("Mode");
					// The stored scene is zero-based; adding one gives 1 for the first scene and 2
					// for the second.
					int scene = PlayerPrefs.GetInt ("Scene")+1;
					int life = PlayerPrefs.GetInt ("Life");
					int score = Score.instscore.score;
					int gems = Score.instscore.realgem;
					int coins = Score.instscore.coin;
					// Mode 0 sends a per-scene event plus a combined one; mode 1 sends one event
					// without stage or time data; other modes send nothing.
					if(mode == 0){
						int stage = PlayerPrefs.GetInt("Stage");
						int time = PlayerPrefs.GetInt("Time");
						int maxlife = Lives.instlives.maxlives;
						int stars = Score.instscore.gem;
						if(scene == 1){
							UnityAnalytics.CustomEvent("gameOverArcadeForest", new Dictionary<string, object>
		                    {
								{ "stage", stage }, 
								{ "lifeItem", life }, 
								{ "timeItem", time },
								{ "lifeLeft", maxlife },
								{ "stars", stars },
								{ "score", score },
								{ "gems", gems },
								{ "coins", coins }
							});
						}else if(scene == 2){
							UnityAnalytics.CustomEvent("gameOverArcadeSea", new Dictionary<string, object>
		                    {
								{ "stage", stage }, 
								{ "lifeItem", life }, 
								{ "timeItem", time },
								{ "lifeLeft", maxlife },
								{ "stars", stars },
								{ "score", score },
								{ "gems", gems },
								{ "coins", coins }
							});
						}
						// In the combined event, stages of scene 2 are shifted by 30, e.g. stage 5
						// is sent as 35; the per-scene events above keep the raw stage.
						if(scene == 2){
							stage += 30;
						}
						UnityAnalytics.CustomEvent("gameOverArcade", new Dictionary<string, object>
		        		{
							{ "scene", scene },						
							{ "stage", stage }, 
							{ "lifeItem", life }, 
							{ "timeItem", time },
							{ "lifeLeft", maxlife },
							{ "stars", stars },
							{ "score", score },
							{ "gems", gems },
							{ "coins", coins }
						});
					}else if(mode == 1){
						UnityAnalytics.CustomEvent("gameOverEndless", new Dictionary<string, object>
		                {
							{ "scene", scene }, 
							{ "lifeItem", life }, 
							{ "score", score },
							{ "gems", gems },
							{ "coins", coins }
						});
					}
				}break;
				case 2: {
					UnityAnalytics.CustomEvent("gemReward", new Dictionary<string, object>
		            {
						{ "countSpin", countSpin }
					});
				}break;
				case 3: {
					UnityAnalytics.CustomEvent("dailyMission", new Dictionary<string, object>
		            {
						{ "missionCompleted", 1 }
					});
				}break;
			}
	}
}
