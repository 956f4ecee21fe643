using UnityEngine;

/// <summary>
/// The game-over panel's buttons and the answers to its leaderboard offer.
/// </summary>
public class GameOverBtn : MonoBehaviour
{
	// 0 menu, 1 replay, 2 next stage, 3 leaderboard yes, 4 leaderboard no.
	public int kind;
	private bool isSelected;

	void OnMouseDown() {
		if(GameOver.instover.isOver) {
			isSelected = true;
			MainSound.instsound.clickSound ();
		}
	}

	/// <summary>
	/// Acts only if the press also began on this button.
	/// </summary>
	void OnMouseUp() {
		if(!isSelected) {
			return;
		}
		isSelected = false;
		int stage_num = PlayerPrefs.GetInt("Stage");
		if(kind == 0 || (kind == 2 && stage_num == 30)) {
			BackFromGame.leaveGame();
		} else if(kind == 1) {
			// The per-run keys still name this stage, so the item shop leads to it again.
			Application.LoadLevel("ItemShop");
		} else if(kind == 2) {
			StageButton.setStage(PlayerPrefs.GetInt("Scene"), stage_num+1);
			Application.LoadLevel("ItemShop");
		} else {
			if(kind == 3) {
				// Stage ids as GameOver counts them: +30 in the second world, +60 in endless.
				int sid = stage_num + (PlayerPrefs.GetInt("Mode") == 1 ? 60 : PlayerPrefs.GetInt("Scene")*30);
				GameManager.instgamedata.leaderboarddata.addLeaderboard(sid, GameManager.instgamedata.playerdata._players[0].Username, Score.instscore.score);
				GameManager.instgamedata.saveLeaderboardData();
			}
			GameOver.instover.askLeaderboard.SetActive(false);
			if(PlayerPrefs.GetInt("Mode") == 0) {
				GameOver.instover.arcademenubtnobj.SetActive(true);
				GameOver.instover.arcadereplaybtnobj.SetActive(true);
				GameOver.instover.arcadenextstageobj.SetActive(true);
			} else {
				GameOver.instover.endlessmenubtnobj.SetActive(true);
				GameOver.instover.endlessreplaybtnobj.SetActive(true);
			}
		}
	}
}
