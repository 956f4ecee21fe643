/*
 * Runs one round-based number puzzle board. After a two-second delay it reads its settings from
 * PlayerPrefs, builds a Question, spawns number pieces at random non-overlapping screen points and
 * lays out option pieces along the bottom. Each frame, while timing runs and the game is not
 * paused, Update passes the target answer to Result, steps endless-mode levels, counts down the
 * freeze-item and obstacle timers, then calls loopNum. loopNum lets undo, answer checks and
 * deletion flags act on each piece, and once the list is empty it scores the round or costs a life
 * and builds the next question.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CombinationOfNumSample;


public class BoardTh1 : MonoBehaviour {

	/// <summary>
	/// Holds the last BoardTh1 to run Awake; other components, such as the freeze item, call into
	/// the board through it.
	/// </summary>
	public static BoardTh1 instboard;
	
	public int maxnum, maxopt;
	public GameObject numPrefab;
	public GameObject optPrefab;
	public List<NumTh1> nums = new List<NumTh1>();
	public List<OptTh1> opts = new List<OptTh1>();
	public Question ques;

	public int[] ininums;
	/// <summary>
	/// Two values copied from an undone piece's historyNums; undoNums respawns one piece for each.
	/// </summary>
	public int[] hisnums;

	/// <summary>
	/// Start index for the spawn loop in generateQuestion; loopNum sets it to 0 before each new
	/// question, so all maxnum pieces are spawned.
	/// </summary>
	private int nums_left;
	public bool isControllingNum;

	//game
	private int answer;
	/// <summary>
	/// The anumCombined of the piece that matched the answer, passed to Score.setScore on a correct
	/// round.
	/// </summary>
	private int numsCombined;
	private bool isDelBeforeGen;
	public bool isGenQues;
	private bool isOneNum;
	private bool isConfirmOneNum;

	/// <summary>
	/// Counted by countIsNewCreated while isGenQues is set; loopNum scores a round as correct only
	/// when this is exactly 1, and sets it to 99999 when a lone unmatched piece ends the round, so
	/// that case counts as wrong.
	/// </summary>
	private int countCombinedNum;
	
	private Vector3 position;
	private GameObject n,o;
	
	private float ranwidth,ranheight;

	//obstacle settime
	private int poimush_timestage;
	/// <summary>
	/// Seconds left until the next poison mushroom; setPoiMushTime reloads it from
	/// poimush_timestage.
	/// </summary>
	private float poimush_settime;
	private bool canCrePoiMush;
	private int magicalnet_timestage;
	private float magicalnet_settime;
	private bool canCreMagicalNet;
	private int wildboar_timestage;
	public float wildboar_settime;
	private float freeze_settime;

	/// <summary>
	/// Endless-mode level, used as the index into StageGame's endless time tables; Update stops
	/// raising it after 29.
	/// </summary>
	private int countLevel = 1;
	//item
	public GameObject freezeItemPrefab;
	private GameObject f;

	/// <summary>
	/// True while a freeze item exists, which stops Update from spawning another; the item clears
	/// it when used.
	/// </summary>
	public bool hasStillFreeze;

	//effect
	public GameObject correct;
	public GameObject wrong;

	/// <summary>
	/// Set by checkAnswer in endless mode and cleared by Update after one level step.
	/// </summary>
	private bool checkChangeLevel;

	void Awake(){
		instboard = this;
	}

	// Use this for initialization
	void Start () {
		StartCoroutine(PrepareToStart());
	}

	IEnumerator PrepareToStart(){
		// Setup waits two seconds, then removes the ReadyGo object before reading any settings.
		yield return new WaitForSeconds(2.0f);

		GameObject readygo = GameObject.Find("ReadyGo");
		Destroy(readygo);

		maxnum = PlayerPrefs.GetInt("MaxNum");
		maxopt = PlayerPrefs.GetInt("MaxOpt");

		//set obstacle timestage
		poimush_timestage = PlayerPrefs.GetInt("PoiMushTimeStage");
		magicalnet_timestage = PlayerPrefs.GetInt("MagicalNetTimeStage");
		wildboar_timestage = PlayerPrefs.GetInt("WildBoarTimeStage");

		Score.instscore.findDegOfDiff(maxnum,maxopt);

		//generate item
		if(PlayerPrefs.GetInt("Freeze")==1){
			// With freeze on, the first item comes after 10 to 44 seconds, since the int overload
			// of Random.Range excludes its upper bound.
			setFreezeTime(0);
		}

		//sample of history2
		hisnums = new int[2];
		//sample of question
		ques = new Question(maxnum,maxopt);
		//sample of question with "+" mode
		if(PlayerPrefs.GetInt("AddNum")==1)
			ques.turnOnAnotherAddMode();

		// Also resets the obstacle timers and counts the question in totalNumQues.
		generateQuestion();


		//generate all option depend on number of option
		//OPTIONS##
		if(maxopt==1){
			// Each option is parented to the board, tagged Opt and given its index; the other
			// counts repeat this with different x positions, and a maxopt outside 1 to 4 builds no
			// options.
			for(int i=0;i<maxopt;i++){
				if(i==0)ranwidth=(Screen.width/2);
				// The z of farClipPlane/100 is the depth at which the screen point is placed;
				// every spawned piece uses the same depth.
				position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,Screen.height/11,Camera.main.farClipPlane/100));
				o = Instantiate(optPrefab, position, Quaternion.identity)as GameObject;
				o.GetComponent<OptTh1>().indexopt = i;
				
				o.transform.parent =  gameObject.transform;
				o.tag = "Opt";
				opts.Add(o.GetComponent<OptTh1>());
			}
		}
		else if(maxopt==2){
			for(int i=0;i<maxopt;i++){
				if(i==0)ranwidth=(Screen.width/4);
				else if(i==1)ranwidth=(Screen.width-Screen.width/4);
				position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,Screen.height/11,Camera.main.farClipPlane/100));
				o = Instantiate(optPrefab, position, Quaternion.identity)as GameObject;
				o.GetComponent<OptTh1>().indexopt = i;
				
				o.transform.parent =  gameObject.transform;
				o.tag = "Opt";
				opts.Add(o.GetComponent<OptTh1>());
			}
		}
		else if(maxopt==3){
			for(int i=0;i<maxopt;i++){
				if(i==0)ranwidth=(Screen.width/4);
				else if(i==1)ranwidth=(Screen.width/2);
				else if(i==2)ranwidth=(Screen.width-Screen.width/4);
				position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,Screen.height/11,Camera.main.farClipPlane/100));
				o = Instantiate(optPrefab, position, Quaternion.identity)as GameObject;
				o.GetComponent<OptTh1>().indexopt = i;
				
				o.transform.parent =  gameObject.transform;
				o.tag = "Opt";
				opts.Add(o.GetComponent<OptTh1>());
			}
		}
		else if(maxopt==4){
			// With four options on an 800-pixel-wide screen, x comes out at 100, 300, 500 and 700.
			for(int i=0;i<maxopt;i++){
				if(i==0)ranwidth=(Screen.width/8);
				else if(i==1)ranwidth=(Screen.width/2-Screen.width/8);
				else if(i==2)ranwidth=(Screen.width/2+Screen.width/8);
				else if(i==3)ranwidth=(Screen.width-Screen.width/8);
				position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,Screen.height/11,Camera.main.farClipPlane/100));
				o = Instantiate(optPrefab, position, Quaternion.identity)as GameObject;
				o.GetComponent<OptTh1>().indexopt = i;
				
				o.transform.parent =  gameObject.transform;
				o.tag = "Opt";
				opts.Add(o.GetComponent<OptTh1>());
			}
		}
		//END OPTIONS####
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing below runs before Timing starts or while paused, so all timers stop during a
		// pause.
		if(Timing.insttime.isStart&&Pause.instpause.isPause==false){

			Result.instres.setGivenResult(answer);
			Result.instres.setLabel();

			// Runs once per flag set by checkAnswer and only when numQuesAns is even, so with
			// answers counted in checkAnswer the level steps every second correct answer.
			if(PlayerPrefs.GetInt("Mode")==1&&Score.instscore.numQuesAns%2==0&&checkChangeLevel){

				// Levels 8 and 28 turn the extra-addend mode on and 18 turns it off and rebuilds
				// Question with maxnum 4; AddNum is written to PlayerPrefs as well because the
				// spawning code reads it from there.
				if(countLevel==8){
					ques.turnOnAnotherAddMode();
					PlayerPrefs.SetInt("AddNum",1);
				}
				if(countLevel==18){
					ques.turnOffAnotherAddMode();
					PlayerPrefs.SetInt("AddNum",0);
					maxnum = 4;
					Score.instscore.findDegOfDiff(maxnum,maxopt);
					ques = new Question(maxnum,maxopt);
				}
				if(countLevel==28){
					ques.turnOnAnotherAddMode();
					PlayerPrefs.SetInt("AddNum",1);
				}

				Debug.Log("Change Level : "+countLevel);

				// The obstacle base times come from StageGame tables indexed by countLevel.
				poimush_timestage = StageGame.poimush_timeendless[countLevel];
				magicalnet_timestage = StageGame.magicalnet_timeendless[countLevel];
				wildboar_timestage = StageGame.wildboar_timeendless[countLevel];

				if(countLevel < 29)
					countLevel++;
					
				checkChangeLevel = false;
			}

			// Once the timer runs out, a freeze item is spawned at the bottom-left screen corner;
			// hasStillFreeze blocks further spawns until the item resets the timer.
			if(PlayerPrefs.GetInt("Freeze")==1){
				freeze_settime -= Time.deltaTime;
				if(freeze_settime < 0 && !hasStillFreeze){
					Debug.Log("createFreeze");
					position = Camera.main.ScreenToWorldPoint(new Vector3(0,0,Camera.main.farClipPlane/100));
					f = Instantiate(freezeItemPrefab, position, Quaternion.identity)as GameObject;
					
					f.transform.parent =  gameObject.transform;
					f.tag = "FreezeItem";
					hasStillFreeze = true;
				}
			}

			// Obstacle countdowns hold while a freeze is in use.
			if(FreezeUsed.instfreeze.isUsingFreeze == false)
				poimush_settime -= Time.deltaTime;
			// An expired timer with a mushroom armed creates one and disarms; otherwise, while
			// some piece still has no obstacle status, the timer is reloaded and rearmed, so with
			// every piece affected nothing rearms.
			if(poimush_settime < 0 && canCrePoiMush){
				createPoiMush();
				canCrePoiMush = false;
			}
			else if(!isAllGettingStatus()){
				if(!canCrePoiMush){
					setPoiMushTime();
					canCrePoiMush = true;
				}
			}
			if(FreezeUsed.instfreeze.isUsingFreeze == false)
				magicalnet_settime -= Time.deltaTime;
			if(magicalnet_settime < 0 && canCreMagicalNet){
				createMagicalNet();
				canCreMagicalNet = false;
			}
			else if(!isAllMagicalNet()){
				if(!canCreMagicalNet){
					setMagicalNet();
					canCreMagicalNet = true;
				}
			}
			loopNum();
		}
		
	}
	
	
	/// <summary>
	/// Builds a new round: resets the obstacle timers and counters, seeds Question from the
	/// surviving pieces when there are any, then repeats findSolution until the result is at most
	/// 99 and not equal to an initial number.
	/// </summary>
	void generateQuestion(){

		resetObstacleTime();
		numsCombined = 0;
		countCombinedNum = 0;
		Score.instscore.totalNumQues++;
		if(nums.Count > 0){
			ques.setIniNums(nums);
		}
		else{
			ques.setIniNums();
		}
		do{
			ques.findSolution();
		}while(ques.getGivenResult()>99 || ques.isResultSameInitialNum());
		answer = ques.getGivenResult();
		ininums = ques.getIniNums();
		ques.printDebugLogSolution();

		Debug.Log("--------------------------");
		// Each candidate goes to a random point in the middle band of the screen and is respawned
		// until isOverllaped reports no overlap.
		for(int a=nums_left; a<maxnum; a++){
			do{
				ranwidth = Random.Range(Screen.width/12,Screen.width-Screen.width/12);
				ranheight = Random.Range(Screen.height/2-Screen.height/6,Screen.height/2+Screen.height/9);
				position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,ranheight,Camera.main.farClipPlane/100));
				n = Instantiate(numPrefab, position, Quaternion.identity)as GameObject;
				n.transform.parent =  gameObject.transform;
			}while(isOverllaped(n,"Num"));
			n.tag = "Num";
			nums.Add(n.GetComponent<NumTh1>());
			nums[a].setIndexToCreate(a);
			nums[a].createNum();
		}
		// All maxnum pieces are marked new, so countIsNewCreated leaves them out of
		// countCombinedNum.
		for(int a=0; a<maxnum; a++){
			nums[a].isNewCreated = true;
			nums[a].calculated_num.SetActive(false);
		}

		//another add mode sample of question
		if(PlayerPrefs.GetInt("AddNum")==1){
			// In add mode one extra piece, at index maxnum, carries the value from getAnotherAdd.
			do{
				ranwidth = Random.Range(Screen.width/12,Screen.width-Screen.width/12);
				ranheight = Random.Range(Screen.height/2-Screen.height/6,Screen.height/2+Screen.height/9);
				position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,ranheight,Camera.main.farClipPlane/100));
				n = Instantiate(numPrefab, position, Quaternion.identity)as GameObject;
				n.transform.parent =  gameObject.transform;
			}while(isOverllaped(n,"Num"));
			n.tag = "Num";
			nums.Add(n.GetComponent<NumTh1>());
			nums[maxnum].createNum(ques.getAnotherAdd());
		}

		// Cleared here so loopNum stops flagging pieces for a skip.
		SkipQues.instskipques.isSkipQues = false;
		
	}
	
	/// <summary>
	/// Respawns the pieces after a reset without calling findSolution, so answer is unchanged;
	/// checkReset empties nums first, so indexes 0 to maxnum-1 refer to the new pieces.
	/// </summary>
	void resetNumQues(){
		for(int a=0; a<maxnum; a++){
			do{
				ranwidth = Random.Range(Screen.width/12,Screen.width-Screen.width/12);
				ranheight = Random.Range(Screen.height/2-Screen.height/6,Screen.height/2+Screen.height/9);
				position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,ranheight,Camera.main.farClipPlane/100));
				n = Instantiate(numPrefab, position, Quaternion.identity)as GameObject;
				n.transform.parent =  gameObject.transform;
			}while(isOverllaped(n,"Num"));
			n.tag = "Num";
			nums.Add(n.GetComponent<NumTh1>());
			nums[a].setIndexToCreate(a);
			nums[a].createNum();
		}

		if(PlayerPrefs.GetInt("AddNum")==1){
			do{
				ranwidth = Random.Range(Screen.width/12,Screen.width-Screen.width/12);
				ranheight = Random.Range(Screen.height/2-Screen.height/6,Screen.height/2+Screen.height/9);
				position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,ranheight,Camera.main.farClipPlane/100));
				n = Instantiate(numPrefab, position, Quaternion.identity)as GameObject;
				n.transform.parent =  gameObject.transform;
			}while(isOverllaped(n,"Num"));
			n.tag = "Num";
			nums.Add(n.GetComponent<NumTh1>());
			nums[maxnum].createNum(ques.getAnotherAdd());
		}

		Reset.instreset.isReset = false;
		
	}
	
	void loopNum(){
		if(nums.Count > 0){

			// An isOneNum set in one frame is confirmed at the start of the next, so a single
			// leftover piece ends the round only if it is still alone a frame later.
			if(isOneNum)
				isConfirmOneNum = true;

			for(int i=0; i<nums.Count; i++){
				
				// A skip or reset flags every piece, so the list empties within this pass.
				if(SkipQues.instskipques.isSkipQues){
					nums[i].mustDel = true;
				}
				if(Reset.instreset.isReset){
					nums[i].mustDel = true;
				}
				// Undo appends its pieces before the answer check, and removal comes last so both
				// checks see the piece.
				undoNums(i);
				checkAnswer(i);
				removeUsedNum(i);

				if(nums.Count == 1)
					isOneNum = true;
			}


			if(isOneNum && isConfirmOneNum){

				// One piece left that is not the answer: it is deleted and the round ends, and
				// 99999 keeps countCombinedNum off 1 so the round counts as wrong.
				if(nums.Count == 1){
					nums[0].mustDel = true;
					isGenQues = true;
					countCombinedNum = 99999;
				}

				isOneNum = false;
				isConfirmOneNum = false;
			}
		}
		else{
			// Reached only when the board is empty; a skip builds the new question here, and a
			// reset respawns the current one.
			checkSkipQues();
			checkReset();
			
			if(isGenQues){

				// Correct only when exactly one deleted piece was counted; otherwise a life is
				// lost and the bonus is reset.
				if(countCombinedNum == 1){
					correct.SetActive(true);
					Score.instscore.setScore(numsCombined);
					MainSound.instsound.correctSound();
				}
				else{
					wrong.SetActive(true);
					Lives.instlives.removeLife();
					Score.instscore.resetBonus();
					MainSound.instsound.wrongSound();
				}
				nums_left = 0;
				generateQuestion();
				isGenQues = false;
			}
		}
		
	}

	/// <summary>
	/// Costs a life and resets the bonus, then drops the empty list and builds a new question.
	/// </summary>
	void checkSkipQues(){
		if(SkipQues.instskipques.isSkipQues){
			Lives.instlives.removeLife();
			Score.instscore.resetBonus();
			nums = new List<NumTh1>();
			generateQuestion();
			resetObstacleTime();
		}

	}

	/// <summary>
	/// Costs a life but keeps the bonus and respawns the same question.
	/// </summary>
	void checkReset(){
		if(Reset.instreset.isReset){
			Lives.instlives.removeLife();
			nums = new List<NumTh1>();
			resetNumQues();
		}

	}

	/// <summary>
	/// For a piece flagged for undo, two pieces are respawned from its historyNums with creation
	/// indexes 0 and 1, and the bonus is reset.
	/// </summary>
	void undoNums(int i){
		if(nums[i].isUndo){
			hisnums[0] = nums[i].historyNums[0];
			hisnums[1] = nums[i].historyNums[1];
			for(int history=0; history<2; history++){
				do{
					ranwidth = Random.Range(Screen.width/12,Screen.width-Screen.width/12);
					ranheight = Random.Range(Screen.height/2-Screen.height/6,Screen.height/2+Screen.height/9);
					position = Camera.main.ScreenToWorldPoint(new Vector3(ranwidth,ranheight,Camera.main.farClipPlane/100));
					n = Instantiate(numPrefab, position, Quaternion.identity)as GameObject;
					n.transform.parent =  gameObject.transform;
				}while(isOverllaped(n,"Num"));
				
				n.tag = "Num";
				nums.Add(n.GetComponent<NumTh1>());
				nums[nums.Count-1].setIndexToCreate(history);
				nums[nums.Count-1].createUndoNum();
			}
			Score.instscore.resetBonus();
		}
	}

	/// <summary>
	/// A piece equal to the answer ends the round: it is flagged for deletion, its combine count is
	/// kept for scoring and numQuesAns is counted.
	/// </summary>
	void checkAnswer(int i){
		if(nums[i].number == answer){
			numsCombined = nums[i].anumCombined;
			nums[i].mustDel = true;
			isGenQues = true;
			
			Score.instscore.numQuesAns++;

			//change the level every 2 question on endless mode
			if(PlayerPrefs.GetInt("Mode") == 1){
				checkChangeLevel = true;
			}
		}
	}

	/// <summary>
	/// countIsNewCreated must read the piece before it is destroyed and removed from nums.
	/// </summary>
	void removeUsedNum(int i){
		if(nums[i].mustDel){
			countIsNewCreated(i);
			Destroy(nums[i].gameObject);
			nums.RemoveAt(i);
		}
	}

	/// <summary>
	/// While the round is not finishing, it only clears isJustCol on the deleted piece.
	/// </summary>
	void countIsNewCreated(int i){
		if(isGenQues){
			if(nums[i].isNewCreated==false && nums[i].isJustCol==false){
				countCombinedNum++;
			}
		}
		else{
			nums[i].isJustCol = false;
		}

	}

	/// <summary>
	/// Respawn loops depend on this returning true. It destroys the candidate when the positions
	/// match or the bounds overlap, so each pass spawns a fresh one. The candidate is tagged only
	/// after the loop, so it is never compared against itself.
	/// </summary>
	bool isOverllaped(GameObject checked_obj,string tagname){
		Bounds checked_bound = checked_obj.renderer.bounds;
		GameObject[] objs = GameObject.FindGameObjectsWithTag(tagname);
		
		foreach(GameObject obj in objs){
			Bounds bound = obj.renderer.bounds;

			if(checked_obj.transform.localPosition == obj.transform.localPosition){
				Destroy(checked_obj);
				return true;
			}

			if(checked_bound.Intersects(bound)){
				Destroy(checked_obj);
				return true;
			}

		}
		// On false the candidate stays alive for the caller to tag and add.
		return false;
	}

	public void setFreezeTime(int basenum){
		// After a use, basenum 60 gives 70 to 104 seconds until the next item.
		freeze_settime = Random.Range(10+basenum,45+basenum);
	}

	void resetObstacleTime(){
		setPoiMushTime();
		setMagicalNet();
		setWildBoar();
	}

	/// <summary>
	/// True when every piece has at least one of the three obstacle statuses, and also for an empty
	/// list.
	/// </summary>
	bool isAllGettingStatus(){
		for(int i=0; i < nums.Count; i++){
			if(!nums[i].isTurntoPoiMush && !nums[i].isTurntoMagicalNet && !nums[i].isPushWildboar){
				return false;
			}
		}
		return true;

	}

	//methods to control poimush
	void setPoiMushTime(){
		// Int overload, so a poimush_timestage of 5 gives 5 to 8 seconds.
		poimush_settime = Random.Range(poimush_timestage,poimush_timestage+4);
	}

	/// <summary>
	/// Draws random pieces until one has no obstacle status or all have one, and marks the last
	/// draw only if it is still free.
	/// </summary>
	void createPoiMush(){
		Debug.Log("createPoiMush()");


		int rannum = 0;
		if(nums.Count > 0){
			do{
				rannum = Random.Range(0,nums.Count);
				if(!nums[rannum].isTurntoPoiMush && !nums[rannum].isTurntoMagicalNet && !nums[rannum].isPushWildboar){
					break;
				}
			}while(!isAllGettingStatus());
			if(!nums[rannum].isTurntoPoiMush && !nums[rannum].isTurntoMagicalNet && !nums[rannum].isPushWildboar){
				nums[rannum].isTurntoPoiMush = true;
			}
		}
	}

	bool isAllPoiMush(){
		for(int i=0; i < nums.Count; i++){
			if(!nums[i].isTurntoPoiMush)
				return false;
		}
		return true;

	}
	
	//methods to control magicalnet
	void setMagicalNet(){
		magicalnet_settime = Random.Range(magicalnet_timestage,magicalnet_timestage+4);
	}
	
	/// <summary>
	/// Same search as createPoiMush, but a piece already marked for poison stays eligible once its
	/// isPoiMush is set.
	/// </summary>
	void createMagicalNet(){
		Debug.Log("createMagicalNet()");
		
		
		int rannum = 0;
		if(nums.Count > 0){
			do{
				rannum = Random.Range(0,nums.Count);
				if(!nums[rannum].isTurntoMagicalNet && (!nums[rannum].isTurntoPoiMush||nums[rannum].isPoiMush)&& !nums[rannum].isPushWildboar){
					break;
				}
			}while(!isAllGettingStatus());
			if(!nums[rannum].isTurntoMagicalNet){
				if(!nums[rannum].isTurntoPoiMush||nums[rannum].isPoiMush){
					if(!nums[rannum].isPushWildboar){
						nums[rannum].isTurntoMagicalNet = true;
					}
				}
			}
		}
	}
	
	bool isAllMagicalNet(){
		for(int i=0; i < nums.Count; i++){
			if(!nums[i].isTurntoMagicalNet)
				return false;
		}
		return true;
		
	}

	/// <summary>
	/// Only the timer is set here; the board itself creates no wild boar.
	/// </summary>
	public void setWildBoar(){
		wildboar_settime = Random.Range(wildboar_timestage,wildboar_timestage+4);
	}
}
