/*
 * Runs the level countdown. After a three-second delay the start time is read from MaxTime, plus
 * 11 seconds with the Time item, and anything over 60 goes into extratime, which drains first.
 * While not paused, Update counts down, holds timeLeft during Freeze, and sets the pause and
 * game-over flags once it falls below zero. In Mode 0 it also draws the clock.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Timing : MonoBehaviour {

	public static Timing insttime;

	public float timeLeft;
	float extratime;
	bool isItemTime = false;
	float itemtime = 10f;
	public bool isStart = false;

	void Awake () {
		insttime = this;
	}

	void Start () {
		if (PlayerPrefs.GetInt ("Mode") == 1) {
			GameObject.Find("Timing").GetComponent<Image>().enabled = false;
			GameObject.Find("TextTiming").GetComponent<Text>().enabled = false;
		}
			StartCoroutine(PrepareToStart());
	}

	IEnumerator PrepareToStart()
	{
		yield return new WaitForSeconds(3);
		timeLeft = PlayerPrefs.GetInt ("MaxTime");

		if(PlayerPrefs.GetInt ("Time") == 1) {
			// Example: MaxTime 55 with the item gives 66, split into timeLeft 60 and extratime 6.
			timeLeft += 11f;

			isItemTime = true;
		}

		if(timeLeft > 60) {
			extratime = timeLeft - 60;
			timeLeft = 60;
		}

		isStart = true;
	}

	void Update () {
		if (isStart == true && Pause.instpause.isPause == false) {
			extratime -= Time.deltaTime;
			// itemtime starts at 10 and sets how long the clock stays yellow after the Time item
			// is used.
			itemtime -= Time.deltaTime;
			if(extratime <= 0) {
				if(FreezeUsed.instfreeze.isUsingFreeze == false) {
					timeLeft -= Time.deltaTime;
				}

				if (timeLeft < 0) {
					Pause.instpause.isPause = true;
					GameOver.instover.isOver = true;
				}
			}

			if(PlayerPrefs.GetInt ("Mode") == 0) {
				showDigiClock();
			}
		}
	}

	void showDigiClock() {
		string output = string.Empty;

		if (isItemTime == true && itemtime > 1) {
			GameObject.Find ("TextTiming").GetComponent<Text> ().color = Color.yellow;
		}
		else if(itemtime <= 1 && isItemTime == true) {
			GameObject.Find ("TextTiming").GetComponent<Text> ().color = Color.white;
			isItemTime = false;
		}

		if(extratime <= 0) {

			output = "00:";
			if(timeLeft < 10) {
				output += "0";
				// Under ten seconds the text switches between white and red as the rounded value
				// goes from even to odd.
				if((int)Math.Round(timeLeft) % 2 == 0) {
					GameObject.Find("TextTiming").GetComponent<Text>().color = Color.white;
				}
				else {
					GameObject.Find("TextTiming").GetComponent<Text>().color = Color.red;
				}
			}
			GameObject.Find("TextTiming").GetComponent<Text>().text = output + (int)timeLeft;
		}
		else {
			// While extratime remains, the clock reads one minute plus extratime; for example, 6.4
			// shows 01:06.
			output = "01:";
			if(extratime < 10) {
				output += "0";
			}
			GameObject.Find("TextTiming").GetComponent<Text>().text = output + (int)extratime;
		}
	}
}
