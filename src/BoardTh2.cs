/*
 * Runs one round of a number-bubble puzzle board. It waits two seconds, reads the difficulty
 * settings from PlayerPrefs, builds a Question and lays out the option objects. Then, each frame
 * once Timing reports the game has started, it spawns number bubbles, moves them upward and scans
 * them for the target answer. A found answer sets isGenQues, and one frame later loopNum scores
 * the round from how many removed bubbles were counted before generateQuestion starts the next
 * one. Freeze items, endless-mode level steps and obstacle timers run on the same per-frame Update
 * path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CombinationOfNumSample;

public class BoardTh2 : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake so other scripts, such as the freeze item, can reach the board and its
	/// moveUpSpeed before any Start runs.
	/// </summary>
	public static BoardTh2 instboard;

	public int maxnum;
	public int maxopt;
	public GameObject numPrefab;
	public GameObject optPrefab;
	public float moveUpSpeed;
	public Question ques;
	public int[] ininums;
	/// <summary>
	/// Two-slot copies of the history values and created-before flags of the bubble being undone,
	/// refilled by undoNums before it spawns the two replacement bubbles.
	/// </summary>
	public int[] hisnums;
	public bool[] iscreatebefore;
	public bool isControllingNum;

 	private int answer;
	/// <summary>
	/// Index of the next initial number to spawn; generateNewBubble cycles it through 0..maxnum-1
	/// and, in AddNum mode, uses the value maxnum for one extra bubble.
	/// </summary>
	private int count_ininums;
	public bool isCheckingAns;
	/// <summary>
	/// Combined count taken from the bubble that matched the answer, passed to Score.setScore on a
	/// correct round.
	/// </summary>
	private int numsCombined;

	public List<NumTh2> nums= new List<NumTh2>();
	public List<OptTh2> opts= new List<OptTh2>();
	/// <summary>
	/// Set by checkAnswer when a bubble equals the answer; loopNum waits one more frame through
	/// isDelBeforeGen before scoring and making a new question.
	/// </summary>
	public bool isGenQues;
	/// <summary>
	/// Raised at the start of the frame after a match; while it is set, SpawnObject spawns nothing.
	/// </summary>
	private bool isDelBeforeGen;
	/// <summary>
	/// Bubbles removed while isGenQues is set that were neither newly created nor just collided;
	/// exactly one means a correct round, more than one a wrong one.
	/// </summary>
	private int countCombinedNum;
	private bool isStartBubble = true;
	/// <summary>
	/// Seconds between timed spawns in SpawnObject.
	/// </summary>
	private float numTime = 3;

	//for instantiate Prefab
	private Vector3 position;
	private GameObject n;
	private GameObject o;
	private float ranwidth;
	private float ranheight;

	/// <summary>
	/// Keeps only one SpawnObject coroutine pending at a time.
	/// </summary>
	private bool isSpawning;
	/// <summary>
	/// Endless-mode step used to index the StageGame time tables; starts at 1 and stops rising at
	/// 29.
	/// </summary>
	private int countLevel = 1;
	public bool isExecUndo;

	private int octopus_timestage;
	public float octopus_settime;
	private int pufferfish_timestage;
	public float pufferfish_settime;
	private int seahorse_timestage;
	public float seahorse_settime;

	/// <summary>
	/// Countdown in seconds until a freeze item appears; it only decreases while not paused.
	/// </summary>
	private float freeze_settime;
	public GameObject freezeItemPrefab;
	private GameObject f;
	/// <summary>
	/// True while a freeze item is on the board, which blocks spawning another; FreezeItemTheme2
	/// clears it when the item is used.
	/// </summary>
	public bool hasStillFreeze;

	public GameObject correct;
	public GameObject wrong;

	private bool checkChangeLevel;

	void Awake() {
		instboard = this;
	}

	void Start () {
		StartCoroutine (PrepareToStart ());
	}

	/// <summary>
	/// Two-second delay before play. ques must be built before generateQuestion, which calls into
	/// it. Options are laid out along y = Screen.height/7 at a depth of farClipPlane/100, and only
	/// maxopt values 1 to 4 create any options.
	/// </summary>
	private IEnumerator PrepareToStart() {
		yield return new WaitForSeconds(2.0f);

		GameObject readygo = GameObject.Find ("ReadyGo");
		Destroy (readygo);

		maxnum = PlayerPrefs.GetInt ("MaxNum");
		maxopt = PlayerPrefs.GetInt ("MaxOpt");

		octopus_timestage = PlayerPrefs.GetInt ("OctopusTimeStage");
		pufferfish_timestage = PlayerPrefs.GetInt ("PufferFishTimeStage");
		seahorse_timestage = PlayerPrefs.GetInt ("SeaHorseTimeStage");

		Score.instscore.findDegOfDiff (maxnum, maxopt);
		if (PlayerPrefs.GetInt ("Freeze") == 1) {
			setFreezeTime(0);
		}
		
		hisnums = new int[2];
		iscreatebefore = new bool[2];
		ques = new Question (maxnum, maxopt);
		if (PlayerPrefs.GetInt ("AddNum") == 1) {
			ques.turnOnAnotherAddMode ();
		}

		generateQuestion ();

		// x positions use integer division: with a screen 800 wide, one option sits at 400, two at
		// 200 and 600, three at 200, 400 and 600.
		if (maxopt == 1) {
						
			for (int i = 0; i < maxopt; i++) {
				if (i == 0) {
					ranwidth = Screen.width/2;
				}
				position = Camera.main.ScreenToWorldPoint (new Vector3 (ranwidth, (Screen.height/7), (Camera.main.farClipPlane / 100)));
				o = Instantiate (optPrefab, position, Quaternion.identity) as GameObject;
				o.GetComponent<OptTh2> ().indexopt = i;
				o.transform.parent = this.gameObject.transform;
				o.tag = "Opt";
				opts.Add(o.GetComponent<OptTh2> ());
			}

		} else if (maxopt == 2) {
			
			for (int i = 0; i < maxopt; i++) {
				if (i == 0) {
					ranwidth = Screen.width / 4;
				} else if (i == 1) {
					ranwidth = Screen.width - Screen.width / 4;
				} 
				position = Camera.main.ScreenToWorldPoint (new Vector3 (ranwidth, (Screen.height/7), (Camera.main.farClipPlane / 100)));
				o = Instantiate (optPrefab, position, Quaternion.identity) as GameObject;
				o.GetComponent<OptTh2> ().indexopt = i;
				o.transform.parent = this.gameObject.transform;
				o.tag = "Opt";
				opts.Add(o.GetComponent<OptTh2> ());
			}
			
		} else if (maxopt == 3) {
			
			for (int i = 0; i < maxopt; i++) {
				if (i == 0) {
					ranwidth = Screen.width / 4;
				} else if (i == 1) {
					ranwidth = Screen.width / 2;
				} else if (i == 2) {
					ranwidth = Screen.width - Screen.width / 4;
				} 
				position = Camera.main.ScreenToWorldPoint (new Vector3 (ranwidth, (Screen.height/7), (Camera.main.farClipPlane / 100)));
				o = Instantiate (optPrefab, position, Quaternion.identity) as GameObject;
				o.GetComponent<OptTh2> ().indexopt = i;
				o.transform.parent = this.gameObject.transform;
				o.tag = "Opt";
				opts.Add(o.GetComponent<OptTh2> ());
			}
			
		} else if (maxopt == 4) {
			
			// Four options sit at eighths: for width 800 that is 100, 300, 500 and 700.
			for (int i = 0; i < maxopt; i++) {
				if (i == 0) {
					ranwidth = Screen.width / 8;
				} else if (i == 1) {
					ranwidth = Screen.width / 2 - Screen.width / 8;
				} else if (i == 2) {
					ranwidth = Screen.width / 2 + Screen.width / 8;
				} else if (i == 3) {
					ranwidth = Screen.width - Screen.width / 8;
				} 
				position = Camera.main.ScreenToWorldPoint (new Vector3 (ranwidth, (Screen.height/7), (Camera.main.farClipPlane / 100)));
				o = Instantiate (optPrefab, position, Quaternion.identity) as GameObject;
				o.GetComponent<OptTh2> ().indexopt = i;
				o.transform.parent = this.gameObject.transform;
				o.tag = "Opt";
				opts.Add(o.GetComponent<OptTh2> ());
			}
			
		} 
	}

	/// <summary>
	/// Waits, then spawns one bubble unless an undo is running, a question change is pending or the
	/// game is paused at that moment; isSpawning is cleared either way so Update can start the next
	/// wait.
	/// </summary>
	private IEnumerator SpawnObject(float seconds) {
		yield return new WaitForSeconds(seconds);
		if (!isExecUndo && !isDelBeforeGen && !Pause.instpause.isPause) {
			generateNewBubble ();
		}
		isSpawning = false;
	}


	void Update() {
		if (Timing.insttime.isStart) {
			Result.instres.setGivenResult(answer);
			Result.instres.setLabel();

			// In Mode 1, once checkAnswer has set checkChangeLevel and the answered count is even,
			// advance one endless level. Steps 8 and 28 turn the extra-add mode on, and step 18
			// turns it off and rebuilds the Question with maxnum 4. The AddNum preference is
			// written too because generateNewBubble reads it.
			if (PlayerPrefs.GetInt ("Mode") == 1 && Score.instscore.numQuesAns % 2 == 0 && checkChangeLevel) {
				if (countLevel == 8) {
					ques.turnOnAnotherAddMode();
					PlayerPrefs.SetInt("AddNum",1);
				} 
				if (countLevel == 18) {
					ques.turnOffAnotherAddMode();
					PlayerPrefs.SetInt("AddNum",0);
					maxnum = 4;
					Score.instscore.findDegOfDiff(maxnum, maxopt);
					ques = new Question (maxnum, maxopt);
				}
				if (countLevel == 28) {
					ques.turnOnAnotherAddMode();
					PlayerPrefs.SetInt("AddNum",1);
				} 
				Debug.Log ("Change Level : " + countLevel);

				// The tables are read at countLevel, which can reach 29, so each needs at least 30
				// entries.
				octopus_timestage =  StageGame.octopus_timeendless[countLevel];
				pufferfish_timestage = StageGame.pufferfish_timeendless[countLevel];
				seahorse_timestage = StageGame.seahorse_timeendless[countLevel];

				if (countLevel < 29) {
					countLevel++;
				}

				checkChangeLevel = false;
			}

			// When the freeze timer runs out and no freeze item exists, place one at a random x at
			// least a twelfth of the width from each edge, at a quarter of the height.
			if (PlayerPrefs.GetInt ("Freeze") == 1) {

				if (!Pause.instpause.isPause) {
					freeze_settime -= Time.deltaTime;
				}

				if (freeze_settime < 0 && !hasStillFreeze) {
					Debug.Log ("createFreeze");

					int ranx = Random.Range (0 + Screen.width / 12, Screen.width - Screen.width / 12);
					int rany = (Screen.height / 4);
					position = Camera.main.ScreenToWorldPoint (new Vector3 (ranx, rany, (Camera.main.farClipPlane / 100)));
					f = Instantiate (freezeItemPrefab, position, Quaternion.identity) as GameObject;
					f.transform.parent = this.gameObject.transform;
					f.tag = "FreezeItem";
					hasStillFreeze = true;
				}

			}

			// Right after a new question, two bubbles appear at once, or only one when maxnum is
			// 2.
			if (isStartBubble) {
				if (maxnum != 2) {
					generateNewBubble();
				}
				generateNewBubble();
				isStartBubble = false;
			}

			if (!isSpawning && !Pause.instpause.isPause) {
				isSpawning = true;
				StartCoroutine (SpawnObject (numTime));
			}

			loopNum ();
		}
	}

	/// <summary>
	/// Starts a round: rerolls obstacle timers, clears the per-round counters and flags, and counts
	/// the question in totalNumQues. Setting isStartBubble makes the next Update spawn the opening
	/// bubbles.
	/// </summary>
	private void generateQuestion() {

		resetObstacleTime ();

		numsCombined = 0;
		countCombinedNum = 0;
		isCheckingAns = false;
		Score.instscore.totalNumQues++;
		ques.setIniNums ();
		
		// findSolution is repeated until the given result is at most 99 and differs from the
		// initial numbers; the loop has no attempt limit.
		do {
			ques.findSolution ();
		} while (ques.getGivenResult() > 99 || ques.isResultSameInitialNum());
	
		answer = ques.getGivenResult ();

		ininums = ques.getIniNums ();

		ques.printDebugLogSolution ();

		Debug.Log ("--------------------------");

		SkipQues.instskipques.isSkipQues = false;

		isStartBubble = true;

	}

	/// <summary>
	/// Spawns one bubble along y = Screen.height/4 at a random x, with at most 30 bubbles on the
	/// board. In AddNum mode the cycle holds maxnum+1 spawns: with maxnum 3, that is indices 0, 1,
	/// 2 and then one bubble from ques.getAnotherAdd() before returning to 0. Without that mode the
	/// cycle holds maxnum spawns. The index still advances when the cap blocks a spawn.
	/// </summary>
	private void generateNewBubble() {
		int ovl = 0;

		if (PlayerPrefs.GetInt ("AddNum") == 1) {
			if (count_ininums == maxnum) {
				
				if (nums.Count < 30) {
					do {
						ranwidth = Random.Range (0 + Screen.width / 12, Screen.width - Screen.width / 12);
						ranheight = Screen.height / 4;
						
						position = Camera.main.ScreenToWorldPoint (new Vector3 (ranwidth, ranheight, (Camera.main.farClipPlane / 100)));
						n = Instantiate (numPrefab, position, Quaternion.identity) as GameObject;
						n.transform.parent = this.gameObject.transform;
						
						ovl ++;
						// isOverllaped destroys each overlapping candidate; after ten rejected
						// tries, the eleventh instance is kept without an overlap check.
						if (ovl > 10) {
							break;
						}
						
					} while (isOverllaped (n, "Num")); 

					n.tag = "Num";
					nums.Add (n.GetComponent<NumTh2> ());
					nums [nums.Count - 1].createNum (ques.getAnotherAdd());
				}
				
				count_ininums = 0;
				
			} else {
				
				if (nums.Count < 30) {
					do {
						ranwidth = Random.Range (0 + Screen.width / 12, Screen.width - Screen.width / 12);
						ranheight = Screen.height / 4;
						
						position = Camera.main.ScreenToWorldPoint (new Vector3 (ranwidth, ranheight, (Camera.main.farClipPlane / 100)));
						n = Instantiate (numPrefab, position, Quaternion.identity) as GameObject;
						n.transform.parent = this.gameObject.transform;
						
						ovl ++;
						if (ovl > 10) {
							break;
						}
						
					} while (isOverllaped (n, "Num")); 

					n.tag = "Num";
					nums.Add (n.GetComponent<NumTh2> ());
					nums [nums.Count - 1].setIndexToCreate (count_ininums);
					nums [nums.Count - 1].createNum ();
				}
				
				count_ininums++;
				
			}
		} else {

			// Wraps to index 0 before spawning, so the indices run 0..maxnum-1.
			if (count_ininums == maxnum) {
				count_ininums = 0;
			} 
					
			if (nums.Count < 30) {
				do {
					ranwidth = Random.Range (0 + Screen.width / 12, Screen.width - Screen.width / 12);
					ranheight = Screen.height / 4;
					
					position = Camera.main.ScreenToWorldPoint (new Vector3 (ranwidth, ranheight, (Camera.main.farClipPlane / 100)));
					n = Instantiate (numPrefab, position, Quaternion.identity) as GameObject;
					n.transform.parent = this.gameObject.transform;
					
					ovl ++;
					if (ovl > 10) {
						break;
					}
					
				} while (isOverllaped (n, "Num")); 

				n.tag = "Num";
				nums.Add (n.GetComponent<NumTh2> ());
				nums [nums.Count - 1].setIndexToCreate (count_ininums);
				nums [nums.Count - 1].createNum ();
			}
			
			count_ininums++;
			
		}

	}

	#region Num
	
	/// <summary>
	/// Per-frame pass over the bubbles, followed by scoring of a finished round.
	/// </summary>
	private void loopNum() {
		if (nums.Count > 0) {
			
			// If isGenQues is still set from an earlier frame, this frame finishes the round,
			// which also keeps SpawnObject from spawning.
			if (isGenQues) {
				isDelBeforeGen = true;
			}
			
			// Per bubble, the order is move, undo, match, remove, so a matched bubble is removed
			// in the same pass while isGenQues counts it. After RemoveAt, the bubble shifted into
			// slot i is skipped until the next frame, and bubbles added by undoNums are visited in
			// this pass.
			for (int i = 0; i < nums.Count; i++) {
				
				//for skip question
				if (SkipQues.instskipques.isSkipQues) {
					nums[i].mustDel = true;
				}
				
				moveUp (i);
				undoNums (i);
				checkAnswer (i);
				removeUsedNum (i);
			}
			
			// Zero counted bubbles here gives no feedback at all, only a new question.
			if (isGenQues && isDelBeforeGen) {
				isGenQues = false;

				if(countCombinedNum == 1) {
					correct.SetActive(true);
					Score.instscore.setScore(numsCombined);
					MainSound.instsound.correctSound();
				} else if (countCombinedNum > 1) {
					wrong.SetActive(true);
					Lives.instlives.removeLife();
					Score.instscore.resetBonus();
					MainSound.instsound.wrongSound();
				}

				generateQuestion ();
				isDelBeforeGen = false;
			} 
			
		} else {
			
			// With no bubbles left, a pending skip is handled, and a pending round counts as wrong
			// unless exactly one bubble was counted.
			checkSkipQues ();
			
			if (isGenQues) {
				isGenQues = false;

				if(countCombinedNum == 1) {
					correct.SetActive(true);
					Score.instscore.setScore(numsCombined);
					MainSound.instsound.correctSound();
				} else {
					wrong.SetActive(true);
					Lives.instlives.removeLife();
					Score.instscore.resetBonus();
					MainSound.instsound.wrongSound();
				}
				
				generateQuestion ();
				isDelBeforeGen = false;
			} 
		}

	}
	
	/// <summary>
	/// Charges a life and the bonus for a skip, drops the list and starts a new question;
	/// generateQuestion also clears isSkipQues, so this runs once per skip.
	/// </summary>
	private void checkSkipQues() {
		if (SkipQues.instskipques.isSkipQues) {
			Lives.instlives.removeLife ();
			Score.instscore.resetBonus();
			nums = new List<NumTh2>();
			generateQuestion ();
			resetObstacleTime ();
		}
	}
	
	/// <summary>
	/// Replaces an undone bubble with two: its two history values and flags are copied to hisnums
	/// and iscreatebefore, then bubbles with indices 0 and 1 are spawned through createUndoNum
	/// without an overlap check.
	/// </summary>
	private void undoNums(int i) {
		if (nums [i].isUndo) {

			hisnums[0] = nums[i].historyNums[0];
			hisnums[1] = nums[i].historyNums[1];

			iscreatebefore[0] = nums[i].isCreatedBefore[0];
			iscreatebefore[1] = nums[i].isCreatedBefore[1];

			for (int j = 0; j < 2; j ++) {
				ranwidth = Random.Range (Screen.width / 12, Screen.width - Screen.width / 12);

				// y is picked from height/2 - height/6 up to just below height/2 + height/9; for
				// height 900 that is 300 to 549.
				ranheight = Random.Range(Screen.height / 2 - ((Screen.height / 6)*1), Screen.height /2 + ((Screen.height / 9)*1));

				position = Camera.main.ScreenToWorldPoint (new Vector3 (ranwidth, ranheight, (Camera.main.farClipPlane / 100)));

				n = Instantiate (numPrefab, position, Quaternion.identity) as GameObject;
				n.transform.parent = this.gameObject.transform;
			
				n.tag = "Num";
				nums.Add (n.GetComponent<NumTh2> ());
				nums[nums.Count-1].setIndexToCreate(j);
				nums[nums.Count-1].createUndoNum();
			}

			Score.instscore.resetBonus ();
			isExecUndo = false;
			
		}
	}
	
	/// <summary>
	/// A bubble whose number equals the answer ends the round: it is marked for removal, isGenQues
	/// and isCheckingAns are set, and the answered count rises. In Mode 1 it also arms the level
	/// step in Update.
	/// </summary>
	private void checkAnswer(int i) {
		
		if (nums [i].number == answer) {
			numsCombined = nums [i].anumCombined;
			nums [i].mustDel = true;
			isGenQues = true;			
			Score.instscore.numQuesAns++;
			isCheckingAns = true;

			if (PlayerPrefs.GetInt ("Mode") == 1) {
				checkChangeLevel = true;
			}
			
		}
	}
	
	/// <summary>
	/// Destroys a marked bubble and takes it out of the list, counting it first.
	/// </summary>
	private void removeUsedNum(int i) {
		if (nums [i].mustDel) {
			countIsNewCreated(i);
			Destroy (nums [i].gameObject);
			nums.RemoveAt (i);
		}
	}
	
	/// <summary>
	/// While a round is ending, counts the removed bubble when it was neither newly created nor
	/// just collided; otherwise it only clears the bubble's isJustCol flag.
	/// </summary>
	private void countIsNewCreated(int i) {
		if (isGenQues) {
			if(nums[i].isNewCreated == false) {
				if(nums[i].isJustCol == false) {
					countCombinedNum++;
				}
			}
		} else {
			nums[i].isJustCol = false;
		}

	}
	#endregion
	
	/// <summary>
	/// Bubbles stand still during freeze or pause and otherwise rise at moveUpSpeed; the velocity
	/// is set every frame.
	/// </summary>
	private void moveUp(int i) {
		if (FreezeUsed.instfreeze.isUsingFreeze || Pause.instpause.isPause) {
			nums[i].gameObject.rigidbody2D.velocity = new Vector3(0,0,0);
		} else {
			nums[i].gameObject.rigidbody2D.velocity = new Vector3(0,moveUpSpeed,0);
		}

	}
	
	/// <summary>
	/// Returns true and destroys the candidate on the first object with the tag whose renderer
	/// bounds intersect it. Unity's Destroy takes effect at the end of the frame, and the caller
	/// then instantiates a fresh candidate.
	/// </summary>
	public bool isOverllaped(GameObject checked_obj, string tagname) {
		
		Bounds checked_bound = checked_obj.renderer.bounds;
		var arrayObjs = GameObject.FindGameObjectsWithTag(tagname);
		
		foreach (GameObject obj in arrayObjs) {
			
			Bounds bound = obj.renderer.bounds;
			
			// A candidate at the same local position overlaps too, and is destroyed the same way.
			if (checked_obj.transform.localPosition == obj.transform.localPosition) {
				Destroy(checked_obj);
				return true;
			}
			
			if (checked_bound.Intersects (bound)) {
				Destroy(checked_obj);
				return true;
			}
			
		}
		return false;
		
	}

	/// <summary>
	/// Integer Random.Range excludes the upper bound: basenum 0 gives 10 to 44 seconds, and basenum
	/// 60 gives 70 to 104.
	/// </summary>
	public void setFreezeTime(int basenum) {
		freeze_settime = Random.Range (10+basenum,45+basenum);
	}

	private void resetObstacleTime() {
		setOctopusTime ();
		setPufferFishTime ();
		setSeahorseTime ();
	}

	/// <summary>
	/// Each obstacle time is an integer from its stage value to three above it; for example, stage
	/// 12 gives 12 to 15. resetObstacleTime calls all three setters.
	/// </summary>
	public void setOctopusTime() {
		octopus_settime = Random.Range (octopus_timestage,octopus_timestage+4);
	}

	public void setPufferFishTime() {
		pufferfish_settime = Random.Range (pufferfish_timestage,pufferfish_timestage+4);
	}

	public void setSeahorseTime() {
		seahorse_settime = Random.Range (seahorse_timestage,seahorse_timestage+4);
	}

}
