/*
 * Creates, loads and keeps alive every saved data set the game uses, and exposes itself through
 * the static instgamedata field. Awake runs the same pattern for each set: build an empty object,
 * then either fill it with defaults and save it when SecurePlayerPrefs has no key for it, or
 * replace it with the copy loaded from storage. Each save/load pair below only forwards to the
 * data object's own methods. A load swaps the field for a new instance, so references taken
 * earlier keep the old object. The mission set is handled before the assigned-mission set because
 * a new daily mission is picked from it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

		//static เอาไว้เรียกใช้ตลอด
		public static GameManager instgamedata;
		
		//data ต่างๆ ที่ใช้ใน game
		public PlayerData playerdata;
		public PlayStageData playstagedata;
		public PlayEndlessData playendlessdata;
		public OwnItemData ownitemdata;
		public BuySceneData buyscenedata;
		public MissionData missiondata;
		public HasMissionData hasmissiondata;
		public LeaderboardData leaderboarddata;
		/// <summary>
		/// Starts true and is set false only when no saved player data exists, that is, on a first
		/// run.
		/// </summary>
		public bool isLogin = true;
		
		void Awake ()
		{
				//ใช้กับ code สร้างครั้่งเดียว
				instgamedata = this;
		
				//data
				playerdata = new PlayerData ();
				// On a first run this calls LoginAwake.instloginawake, so a LoginAwake must
				// already have run its Awake or the call fails on a null reference.
				if (!SecurePlayerPrefs.HasKey("PlayerDataSave")) {
						isLogin = false;
						playerdata.setDefaultData ();
						savePlayerData ();				
						LoginAwake.instloginawake.loginawakeActive();
				} else {
						loadPlayerData ();
				}
				Debug.Log (playerdata.getPrintData ());
		
				playstagedata = new PlayStageData ();
				if (!SecurePlayerPrefs.HasKey("PlayStageDataSave")) {
						playstagedata.setDefaultData ();
						savePlayStageData ();
				} else {
						loadPlayStageData ();
				}
				Debug.Log (playstagedata.getPrintData ());

		playendlessdata = new PlayEndlessData ();
		if (!SecurePlayerPrefs.HasKey("PlayEndlessDataSave")) {
			playendlessdata.setDefaultData ();
			savePlayEndlessData ();
		} else {
			loadPlayEndlessData ();
		}
		Debug.Log (playendlessdata.getPrintData ());
		
				ownitemdata = new OwnItemData ();
				if (!SecurePlayerPrefs.HasKey("OwnItemDataSave")) {
						ownitemdata.setDefaultData ();
						saveOwnItemData ();
				} else {
						loadOwnItemData ();
				}
				Debug.Log (ownitemdata.getPrintData ());
				
				buyscenedata = new BuySceneData ();
				if (!SecurePlayerPrefs.HasKey("BuySceneDataSave")) {
						buyscenedata.setDefaultData ();
						saveBuySceneData ();
				} else {
						loadBuySceneData ();
				}
				Debug.Log (buyscenedata.getPrintData ());

				missiondata = new MissionData ();
				if (!SecurePlayerPrefs.HasKey("MissionDataSave")) {
						missiondata.setDefaultData ();
						saveMissionData ();
				} else {
						loadMissionData ();
				}
				Debug.Log (missiondata.getPrintData ());	

				hasmissiondata = new HasMissionData ();
				if (!SecurePlayerPrefs.HasKey("HasMissionDataSave")) {
						hasmissiondata.setDefaultData ();
						// Random.Range with int arguments excludes the upper bound, so the index
						// runs from 0 to Count-1; with the four default missions it is 0 to 3.
						int randomindexmission = UnityEngine.Random.Range(0,missiondata._missions.Count);
						hasmissiondata.addMissionToPlayer(missiondata._missions[randomindexmission]);					
						saveHasMissionData ();
						// The NewMission flag goes to plain PlayerPrefs, separate from the data
						// saves.
						PlayerPrefs.SetInt("NewMission",1);
				} else {
						loadHasMissionData ();
						// Only the first assigned mission's date is compared with today's short
						// date string, so a loaded list must hold at least one entry. The format
						// of that string follows the current culture, and any mismatch, a new day
						// included, replaces the mission.
						if(!hasmissiondata._hasmissions[0].MissionDate.Equals(System.DateTime.Today.ToString("d"))) {
							hasmissiondata.setDefaultData ();
							int randomindexmission = UnityEngine.Random.Range(0,missiondata._missions.Count);
							hasmissiondata.addMissionToPlayer(missiondata._missions[randomindexmission]);
							saveHasMissionData ();
							PlayerPrefs.SetInt("NewMission",1);
						}
				}
				Debug.Log (hasmissiondata.getPrintData ());	

				leaderboarddata = new LeaderboardData ();
				if (!SecurePlayerPrefs.HasKey("LeaderboardDataSave")) {
						leaderboarddata.setDefaultData ();					
						saveLeaderboardData ();
				} else {
						loadLeaderboardData ();
				}
				Debug.Log (leaderboarddata.getPrintData ());
				
				
				// Keeps this object, and with it the loaded data, across scene loads.
				DontDestroyOnLoad (gameObject);
		}
		
		//savePlayerData
		public void savePlayerData() {
			playerdata.savePlayerPrefs ();
		}
		public void loadPlayerData() {
			// The old object only reads the stored text; the field then points at the new instance
			// it returns.
			playerdata = playerdata.loadPlayerPrefs ();		
		}
		
		public void savePlayStageData() {
			playstagedata.savePlayerPrefs ();
			
		}
		public void loadPlayStageData() {
			playstagedata = playstagedata.loadPlayerPrefs ();		
		}

	public void savePlayEndlessData() {
		playendlessdata.savePlayerPrefs ();
		
	}
	public void loadPlayEndlessData() {
		playendlessdata = playendlessdata.loadPlayerPrefs ();		
	}
		
		public void saveOwnItemData() {
			ownitemdata.savePlayerPrefs();
		}
		public void loadOwnItemData() {
			ownitemdata = ownitemdata.loadPlayerPrefs ();
		}

		public void saveBuySceneData() {
			buyscenedata.savePlayerPrefs();
		}
		public void loadBuySceneData() {
			buyscenedata = buyscenedata.loadPlayerPrefs ();
		}
		
		public void saveMissionData() {
				missiondata.savePlayerPrefs();
		}
		public void loadMissionData() {
				missiondata = missiondata.loadPlayerPrefs ();
		}

		public void saveHasMissionData() {
				hasmissiondata.savePlayerPrefs();
		}
		public void loadHasMissionData() {
				hasmissiondata = hasmissiondata.loadPlayerPrefs ();
		}
		
		public void saveLeaderboardData() {
				leaderboarddata.savePlayerPrefs();
		}
		public void loadLeaderboardData() {
				leaderboarddata = leaderboarddata.loadPlayerPrefs ();
		}
}
