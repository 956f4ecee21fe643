/*
 * Drives one number bubble that the player drags onto an operator and then into another bubble to
 * combine them. OnMouseDown saves the start position and tracks double clicks, and OnMouseDrag
 * moves the bubble and marks it selected. OnTriggerEnter2D records the operator touched, and
 * OnCollisionEnter2D applies it to the bubble hit, rewrites the digit sprites and flags the other
 * bubble through mustDel. OnMouseUp clears the operator choice and may snap the bubble back.
 * Pause, freeze, board, lives and operator selection all come from shared static instances, and
 * removal is requested by setting mustDel rather than by destroying the object here.
 */
using UnityEngine;
using System.Collections;

public class NumTh2 : MonoBehaviour {

	public AudioClip clicksound;
	public AudioClip bubblecombinesound;
	public AudioClip bubbleboomsound;

	/// <summary>
	/// Each bubble's Awake overwrites this, so with several bubbles it refers to whichever one woke
	/// last.
	/// </summary>
	public static NumTh2 instnum;

	/// <summary>
	/// Digit sprites, indexed by digit value 0 to 9.
	/// </summary>
	public Sprite[] numslabel = new Sprite[10];

	public GameObject label1;
	public GameObject label2;
	public GameObject label3;

	/// <summary>
	/// Operands of the last combine, this bubble's value first and the other's second, with their
	/// isNewCreated flags at the same indices in isCreatedBefore.
	/// </summary>
	public int[] historyNums = new int[2];
	public bool[] isCreatedBefore = new bool[2];

	public bool isCombined = false;
	/// <summary>
	/// Cleared after the first combine. createUndoNum restores it from the board and plays the
	/// combined animation when it comes back false.
	/// </summary>
	public bool isNewCreated = true;
	/// <summary>
	/// Operator code from the last operator touched: 0 none, 1 plus, 2 minus, 3 times, 4 divide.
	/// </summary>
	private int used_opt = 0;
	public bool mustDel = false;
	private bool isBoom = false;

	/// <summary>
	/// Set on the bubble that was absorbed in a combine.
	/// </summary>
	public bool isJustCol = false;
	
	public GameObject calculated_num;
	
	public bool isSelected = false;

	public Vector3 last_position;

	/// <summary>
	/// True while touching a "Bound" collider; a release at that moment returns the bubble to
	/// last_position.
	/// </summary>
	private bool isCollideBound = false;

	public int number;
	/// <summary>
	/// Count of bubbles merged into this one. It starts at 1 and adds the absorbed bubble's count
	/// on each combine, so merging two fresh bubbles gives 2.
	/// </summary>
	public int anumCombined = 1;

	/// <summary>
	/// Index into the board's ininums, hisnums and iscreatebefore arrays, set by setIndexToCreate
	/// before createNum or createUndoNum runs.
	/// </summary>
	private int index_to_create;

	/// <summary>
	/// touchOpt stays true from the first operator touch of a drag until release or a successful
	/// combine; lastcol is the operator whose selector this drag turned on.
	/// </summary>
	private bool touchOpt = false;
	private Collider2D lastcol;
	private bool isColToOpt = false;

	/// <summary>
	/// The most recent operator triggered, used to clear the highlight after a combine.
	/// </summary>
	private Collider2D lastcolopt;


	/// <summary>
	/// Digits of number from most to least significant, filled by calDigit, with digit holding how
	/// many are used.
	/// </summary>
	private int[] digitnum = new int[3];
	private int digit;

	/// <summary>
	/// A second click must land within 0.2 seconds of the first to count as a double click.
	/// </summary>
	private float delaydbclick = 0.2f;
	private bool one_click = false;
	private float time_for_double_click;

	public bool isUndo = false;
	/// <summary>
	/// Set only after this bubble has combined, so a double click undoes only a bubble that holds a
	/// result.
	/// </summary>
	private bool canUndo = false;

	void Awake(){
		instnum = this;
	}
	// Use this for initialization
	void Start () {
		anumCombined = 1;
		label1 = transform.FindChild ("Label1").gameObject;
		label2 = transform.FindChild ("Label2").gameObject;
		label3 = transform.FindChild ("Label3").gameObject;

	}
	
	// Update is called once per frame
	void Update () {
		// A new question on the board flags this bubble for removal.
		if (BoardTh2.instboard.isGenQues){
			mustDel = true;
		}
		if (Pause.instpause.isPause) {
			gameObject.GetComponent<CircleCollider2D>().enabled = false;
		} else {
			gameObject.GetComponent<CircleCollider2D>().enabled = true;
		}

		// Freeze lifts idle bubbles to sorting layer 7, and outside freeze they return to layer 2;
		// a dragged bubble keeps layer 5 from setTouchedLayer.
		if (FreezeUsed.instfreeze.isUsingFreeze) {
			if (!isSelected){
				gameObject.GetComponent<SpriteRenderer>().renderer.sortingLayerID = 7;
				label1.GetComponent<SpriteRenderer>().renderer.sortingLayerID = 7;
				label2.GetComponent<SpriteRenderer>().renderer.sortingLayerID = 7;
				label3.GetComponent<SpriteRenderer>().renderer.sortingLayerID = 7;
			}
		}else{
			if (!isSelected){
				unsetTouchedLayer();
			}
		}
		// Expires a pending first click once the double-click window has passed.
		resetDbClickTime ();
	}
	
	public void createNum(){
		number = BoardTh2.instboard.ininums [index_to_create];
		setLabel ();
	}
	public void createNum(int num){
		number = num;
		setLabel ();
	}
	/// <summary>
	/// Restores a value saved for undo from the board's history arrays at index_to_create.
	/// </summary>
	public void createUndoNum(){
		number = BoardTh2.instboard.hisnums [index_to_create];
		isNewCreated = BoardTh2.instboard.iscreatebefore [index_to_create];
		if (isNewCreated == false) {
			GetComponent<Animator>().Play("BubbleCombined");
		}
		setLabel ();
	}

	public void setIndexToCreate(int index){
		index_to_create = index;
	}
	private void setTouchedLayer(){

		gameObject.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 5;

		label1.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 5;
		label2.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 5;
		label3.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 5;

	}
	private void unsetTouchedLayer(){
		gameObject.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 2;

		label1.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 2;
		label2.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 2;
		label3.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 2;
	}

	/// <summary>
	/// The first click starts the double-click window, saves the drag origin and tells the board
	/// that a bubble is being handled. A second click inside the window requests undo when canUndo
	/// is set, marking this bubble for removal.
	/// </summary>
	private void OnMouseDown(){
		if (!Pause.instpause.isPause) {
			if (!one_click){
				one_click = true;
				time_for_double_click = Time.time;
				last_position = transform.position;
				BoardTh2.instboard.isControllingNum = true;
				if(PlayerPrefs.GetInt ("SFX") == 1){
					audio.PlayOneShot(clicksound, 1);
				}
			}else{
				one_click = false;
				if (canUndo == true){
					isUndo = true;
					BoardTh2.instboard.isExecUndo = true;
					mustDel = true;
				}
			}
		}
	}

	private void resetDbClickTime(){
		if (one_click == true) {
			if (Time.time - time_for_double_click > delaydbclick) {
				one_click = false;
			}
		}
	}

	/// <summary>
	/// Follows the pointer at depth farClipPlane/100, the same depth used for every screen-to-world
	/// conversion here. A popping bubble can no longer be dragged.
	/// </summary>
	private void OnMouseDrag(){
		if (!Pause.instpause.isPause){
			if (isBoom == false){
				Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.farClipPlane/100); 
				Vector3 tempPosition = Camera.main.ScreenToWorldPoint(mousePos);
				
				transform.position = tempPosition;
				isSelected = true;
				setTouchedLayer();
			}
		}
	}
	/// <summary>
	/// Ends a drag: drops the operator choice, hides the touched operator's selector, clears the
	/// shared index, then returns to last_position if a bound is still touching.
	/// </summary>
	private void OnMouseUp(){
		unsetTouchedLayer();
		
		used_opt = 0;
		touchOpt = false;
		isSelected = false;
		if (isColToOpt)
		{
			lastcol.gameObject.GetComponent<OptTh2>().unsetSelector();
			OptThController.instoptcontroller.indexopt = -1;
			isColToOpt = false;
		}
		if (isCollideBound){
			transform.position = last_position;
		}
		// Saves the resting position as the origin for the next snap-back.
		last_position = transform.position;
		BoardTh2.instboard.isControllingNum = false;
	}
	private void OnTriggerEnter2D(Collider2D col) {
		// A pufferfish costs a life only when it hits the bubble being dragged. Any bubble it
		// touches pops and requests removal half a second later.
		if (col.gameObject.tag == "Pufferfish")
		{
			if (isSelected){
				Lives.instlives.removeLife();
			}
			// Deselect before popping so the operator highlight does not remain after the bubble
			// is gone; a bubble with no operator chosen leaves another drag's choice alone.
			if (used_opt > 0){
				lastcol.gameObject.GetComponent<OptTh2>().unsetSelector();
				OptThController.instoptcontroller.indexopt = -1;
			}
			GetComponent<Animator>().Play("BubbleBoom");
			if(PlayerPrefs.GetInt ("SFX") == 1){
				audio.PlayOneShot(bubbleboomsound, 1);
			}
			prepareToBoom();
			StartCoroutine(BoomBubble());
			
		}
		// Operator touches count only while dragging: the first sets touchOpt and highlights that
		// operator, and a later one moves the highlight to the new operator.
		if (col.gameObject.tag == "Opt") {
			if (!touchOpt && isSelected){
				
				if (col.gameObject.GetComponent<OptTh2>().opt == "+"){
					used_opt = 1;
				}else if (col.gameObject.GetComponent<OptTh2>().opt == "-"){
					used_opt = 2;
				}else if (col.gameObject.GetComponent<OptTh2>().opt == "*"){
					used_opt = 3;
				}else if (col.gameObject.GetComponent<OptTh2>().opt == "/"){
					used_opt = 4;
				}
				touchOpt = true;
				isColToOpt = true;
				lastcol = col;
				col.gameObject.GetComponent<OptTh2>().setSelector();
			}else if (used_opt != 0 && isSelected){
				
				lastcol.gameObject.GetComponent<OptTh2>().unsetSelector();
				
				if (col.gameObject.GetComponent<OptTh2>().opt == "+"){
					used_opt = 1;
				}else if (col.gameObject.GetComponent<OptTh2>().opt == "-"){
					used_opt = 2;
				}else if (col.gameObject.GetComponent<OptTh2>().opt == "*"){
					used_opt = 3;
				}else if (col.gameObject.GetComponent<OptTh2>().opt == "/"){
					used_opt = 4;
				}
				
				isColToOpt = true;
				lastcol = col;
				col.gameObject.GetComponent<OptTh2>().setSelector();
			}
			lastcolopt = col;
		}
	}
	
	void OnCollisionEnter2D(Collision2D col){
		// A combined bubble that hits the top bound moves to a random screen x within the middle
		// ten twelfths, at a quarter of screen height; for example, width 1200 gives x from 100 to
		// 1099. An uncombined bubble is removed instead.
		if (col.gameObject.tag == "UpperBound") {
			if (isCombined){
				int randX = Random.Range(0 + Screen.width/12, Screen.width-Screen.width/12);
				int randY = Screen.height/4;
				
				Vector3 randMousePos = new Vector3(randX, randY, Camera.main.farClipPlane/100);
				
				Vector3 randPosition = Camera.main.ScreenToWorldPoint(randMousePos);
				transform.position = randPosition;
			}else{
				mustDel = true;
			}
		}
		
		if (col.gameObject.tag == "Bound") {
			isCollideBound = true;
		}
		// Combines only if an operator was touched during this drag and this bubble is the dragged
		// one. The values are saved before number changes, so the history holds the operands.
		if (touchOpt && col.gameObject.tag == "Num" && isSelected){
			
			int firstNum = number;
			bool firstIsNewCreated = isNewCreated;
			int lastNum = col.gameObject.GetComponent<NumTh2>().number;
			bool lastIsNewCreated = col.gameObject.GetComponent<NumTh2>().isNewCreated;
			
			// Minus requires a result of zero or more. Divide requires exact division by a
			// positive number, except that zero divided by anything stays zero. For example, 12 /
			// 3 gives 4, while 12 / 5 or 3 - 7 reaches the return and leaves both bubbles and
			// touchOpt unchanged, so another bubble can still be tried.
			if (used_opt == 1) {
				number += lastNum;
			} else if (used_opt == 2 && lastNum >= 0 && lastNum <= number) {
				number -= lastNum;
			} else if (used_opt == 3) {
				number *= lastNum;
			} else if (used_opt == 4 && (number == 0 || lastNum > 0 && lastNum <= number && number % lastNum == 0)) {
				if (number != 0){
					number = (int)System.Math.Round(number/(double)lastNum);
				}
			}else{
				return;
			}
			
			// Labels show at most three digits, so a result over 999, such as 40 * 30 = 1200,
			// removes this bubble instead of relabelling it. Either way the operator highlight and
			// the shared index are cleared.
			if (number > 999){
				mustDel = true;
				lastcolopt.gameObject.GetComponent<OptTh2>().unsetSelector();
				OptThController.instoptcontroller.indexopt = -1;
			}else {
				setLabel();
				lastcolopt.gameObject.GetComponent<OptTh2>().unsetSelector();
				OptThController.instoptcontroller.indexopt = -1;
			}
			
			// The absorbed bubble is flagged isJustCol and mustDel, and this one becomes undoable.
			isNewCreated = false;
			canUndo = true;
			
			historyNums[0] = firstNum;
			historyNums[1] = lastNum;
			isCreatedBefore[0] = firstIsNewCreated;
			isCreatedBefore[1] = lastIsNewCreated;
			
			isCombined = true;
			col.gameObject.GetComponent<NumTh2>().isJustCol = true;
			
			anumCombined += col.gameObject.GetComponent<NumTh2>().anumCombined;
			
			GetComponent<Animator>().Play("BubbleCombined");
			
			touchOpt = false;		
			col.gameObject.GetComponent<NumTh2>().mustDel = true;
			if(PlayerPrefs.GetInt ("SFX") == 1){
				audio.PlayOneShot(bubblecombinesound, 1);
			}
		}
	
		
	}
	
	void OnCollisionExit2D(Collision2D col){
		if (col.gameObject.tag == "Bound") {
			isCollideBound = false;
		}
	}
	
	private void clearLabel(){
		label1.GetComponent<SpriteRenderer> ().enabled = false;
		label2.GetComponent<SpriteRenderer> ().enabled = false;
		label3.GetComponent<SpriteRenderer> ().enabled = false;
	}
	
	/// <summary>
	/// Splits number into digits by string position; number/100 &gt; 0 means at least 100. For
	/// example, 507 gives digit 3 with 5, 0, 7, and 47 gives digit 2 with 4, 7. A single digit is
	/// read directly from number in setLabel.
	/// </summary>
	private void calDigit(){
		string tempDigit = string.Empty;
		if (number >= 0) {
			tempDigit = "" + number;
			if (number/100 > 0){
				digit = 3;
				digitnum[0] = int.Parse(tempDigit.Substring(0, 1));	// 0 ---> 1 digit
				digitnum[1] = int.Parse(tempDigit.Substring(1, 1));	// 1 ---> 2 digit
				digitnum[2] = int.Parse(tempDigit.Substring(2));	// 2 ---> 3 digit
			} else if (number/10 > 0){
				digit = 2;
				digitnum[0] = int.Parse(tempDigit.Substring(0, 1));	// 0 ---> 1 digit
				digitnum[1] = int.Parse(tempDigit.Substring(1));	// 1 ---> 2 digit
			} else {
				digit = 1;
			}
		}
		
	}
	
	/// <summary>
	/// Places the digit sprites around the bubble centre: one digit at the centre, two at minus and
	/// plus 0.32 units, three at minus 0.62, 0 and plus 0.62.
	/// </summary>
	private void setLabel(){
		clearLabel ();
		
		float xpos = gameObject.transform.position.x;
		float ypos = gameObject.transform.position.y;

		calDigit ();
		if (digit == 1){
			label1.GetComponent<SpriteRenderer> ().enabled = true;
			label2.GetComponent<SpriteRenderer> ().enabled = false;
			label3.GetComponent<SpriteRenderer> ().enabled = false;
			label1.GetComponent<SpriteRenderer>().sprite = numslabel[number];
			label1.GetComponent<SpriteRenderer>().transform.position = new Vector3 (xpos, ypos, Camera.main.farClipPlane/100);
		}else if (digit == 2){
			label1.GetComponent<SpriteRenderer> ().enabled = true;
			label2.GetComponent<SpriteRenderer> ().enabled = true;
			label3.GetComponent<SpriteRenderer> ().enabled = false;
			label1.GetComponent<SpriteRenderer>().sprite = numslabel[digitnum[0]];
			label2.GetComponent<SpriteRenderer>().sprite = numslabel[digitnum[1]];
			label1.GetComponent<SpriteRenderer>().transform.position = new Vector3 (xpos - 0.32f, ypos, Camera.main.farClipPlane/100);
			label2.GetComponent<SpriteRenderer>().transform.position = new Vector3 (xpos + 0.32f, ypos, Camera.main.farClipPlane/100);
		}else {
			label1.GetComponent<SpriteRenderer> ().enabled = true;
			label2.GetComponent<SpriteRenderer> ().enabled = true;
			label3.GetComponent<SpriteRenderer> ().enabled = true;
			label1.GetComponent<SpriteRenderer>().sprite = numslabel[digitnum[0]];
			label2.GetComponent<SpriteRenderer>().sprite = numslabel[digitnum[1]];
			label3.GetComponent<SpriteRenderer>().sprite = numslabel[digitnum[2]];
			label1.GetComponent<SpriteRenderer>().transform.position = new Vector3 (xpos - 0.62f, ypos, Camera.main.farClipPlane/100);
			label2.GetComponent<SpriteRenderer>().transform.position = new Vector3 (xpos, ypos, Camera.main.farClipPlane/100);
			label3.GetComponent<SpriteRenderer>().transform.position = new Vector3 (xpos + 0.62f, ypos, Camera.main.farClipPlane/100);
		}
		
	}
	
	/// <summary>
	/// Gives the BubbleBoom animation half a second before removal is requested.
	/// </summary>
	private IEnumerator BoomBubble(){
		yield return new WaitForSeconds(.5f); 
		mustDel = true;
	}
	
	/// <summary>
	/// Hides all digit labels and sets isBoom, which makes OnMouseDrag ignore the bubble.
	/// </summary>
	private void prepareToBoom(){
		isBoom = true;
		label1.SetActive(false);
		label2.SetActive(false);
		label3.SetActive(false);
	}
}
