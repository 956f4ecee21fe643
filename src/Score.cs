/*
 * Tallies a round's points, streak bonus, stars and coins on one shared instance. findDegOfDiff
 * must run before setScore, or every answer scores only its bonus. calGem must run before calCoin,
 * because coins read gem.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
	public static Score instscore;
	public int score;
	public int gem;
	public int realgem;
	public int coin;
	public int numQuesAns;
	public int totalNumQues;
	private int degofdiff;
	private int bonus;

	void Awake () {
		instscore = this;
	}

	public void findDegOfDiff(int maxnum, int maxopt) {
		degofdiff = maxnum * maxopt;
	}

	// Each earlier correct answer in the streak adds 50.
	public void setScore(int numsCombined) {
		// For example, with degofdiff 3*2 = 6, two numbers and a bonus of 2, this adds 100*2*6 +
		// 50*2 = 1300.
		score += 100 * numsCombined * degofdiff + 50 * bonus;
		bonus++;
	}

	public void resetBonus() {
		bonus = 0;
	}

	// Stars from correct answers; realgem counts only the stars beyond this stage's saved best.
	public void calGem() {
		if (numQuesAns >= 10) {
			gem = 3;
		} else if (numQuesAns >= 6) {
			gem = 2;
		} else if (numQuesAns >= 3) {
			gem = 1;
		} else {
			gem = 0;
		}
		int stageid = PlayerPrefs.GetInt ("Stage");
		if (PlayerPrefs.GetInt ("Scene") == 1) {
			stageid += 30;
		}
		int bestgem = 0;
		foreach (PlayStage playStage in GameManager.instgamedata.playstagedata._playstages) {
			if (playStage.StageID == stageid) {
				bestgem = playStage.Gem;
			}
		}
		// With a saved best of 2 stars and 3 stars now, realgem is 1.
		realgem = gem > bestgem ? gem - bestgem : 0;
	}

	public void calCoin() {
		// Integer division drops the remainder: 1350 points and 2 stars give 13 + 100 = 113 coins.
		coin = score / 100 + 50 * gem;
	}
}
