/*
 * Makes one draggable number tile, drawn as a mushroom, that the player combines with another tile
 * by dragging it first over an operator tile and then into the other tile. Touching an operator
 * (tag "Opt") while dragging records the operation and highlights it through OptTh1; a later
 * collision with a "Num" tile applies it, shows the result and flags the other tile with mustDel.
 * Update also runs three timed states: a poison countdown, a magical net that pins the tile, and a
 * wild boar push that flings it off screen and respawns it. It reads the shared BoardTh1, Pause,
 * FreezeUsed, Lives and OptThController instances.
 */
using UnityEngine;
using System;

public class NumTh1 : MonoBehaviour
{
		public AudioClip clicksound, mushspinsound, mushbornsound, poimushsound, netsound;
		/// <summary>
		/// Awake overwrites this on every instance, so with several tiles it refers to whichever
		/// tile woke last.
		/// </summary>
		public static NumTh1 instnum;
		/// <summary>
		/// Operands of the last combination: [0] is this tile's number before it, [1] is the other
		/// tile's number.
		/// </summary>
		public int[] historyNums = new int[2];
		public bool isCombined;
		/// <summary>
		/// Pending operation code: 0 none, 1 "+", 2 "-", 3 "*", 4 "/"; set on touching an operator
		/// and reset to 0 on mouse up.
		/// </summary>
		private int used_opt;
		public bool mustDel;
		public GameObject shadow;
		public GameObject calculated_num;
		/// <summary>
		/// Count of starting tiles merged into this one; each combination adds the other tile's
		/// count.
		/// </summary>
		public int anumCombined = 1;
		public bool isSelected;
		/// <summary>
		/// Cleared once this tile holds the result of a combination; only such tiles can be undone
		/// by a double click.
		/// </summary>
		public bool isNewCreated = true;
		public Vector3 last_position;
		private bool isCollideBound;
		public int number;
		private int index_to_create;
		/// <summary>
		/// touchOpt means an operator was touched during the current drag and is consumed by a
		/// combination; isColToOpt means an operator selector is lit and must be cleared on
		/// release.
		/// </summary>
		private bool touchOpt;
		private Collider2D lastcol;
		private bool isColToOpt;

		public Sprite[] numslabel = new Sprite[10];

		public GameObject label1;
		public GameObject label2;
		public GameObject label3;

		private int digit;
		private int[] digitnum = new int[3];
		private bool one_click;
		private float time_for_double_click;
		/// <summary>
		/// A second click within this many seconds (0.2) counts as a double click; resetDbClickTime
		/// clears the first click afterwards.
		/// </summary>
		private float delaydbclick = 0.2f;

		public bool isUndo = false;
		public bool isJustCol = false;

		Animator anim_mushroom;
		private float blink_timeinterval;

		public bool isTurntoPoiMush = false;
		public bool isPoiMush = false;
		/// <summary>
		/// Poison countdown in seconds: it restarts at 6 and is parked at -1 once the tile has
		/// turned poisonous.
		/// </summary>
		private float delayPoiMush = 6;

		public GameObject magicalNet;
		public bool isTurntoMagicalNet = false;
		private bool isMagicalNet = false;
		/// <summary>
		/// Net countdown works like the poison one: 3 seconds before the net closes, -1 while it is
		/// active.
		/// </summary>
		private float delayMagicalNet = 3;
		private float timeMagicalNet;
		Vector3 posMagicalNet;
		private bool isSetPosMagicalNet = false;

		public bool isPushWildboar;
		private Vector3 endPoint;
		private bool isPushWildBoarLR;
		private bool isSetTimeComeBack;
		/// <summary>
		/// Seconds before a pushed tile reappears, drawn when the push starts.
		/// </summary>
		private float delayComeBack;
	
		void Awake ()
		{
				instnum = this;
		}

		void Start ()
		{
				anumCombined = 1;
		
				label1 = transform.FindChild ("Label1").gameObject;
				label2 = transform.FindChild ("Label2").gameObject;
				label3 = transform.FindChild ("Label3").gameObject;
				shadow = transform.FindChild ("Shadow").gameObject;

				calculated_num.renderer.sortingLayerID = 3;
				calculated_num.renderer.sortingOrder = 2;

				anim_mushroom = this.GetComponent<Animator> ();
				magicalNet = transform.FindChild ("MagicalNet").gameObject;

				// Integer Random.Range excludes the upper bound, so blinks come every 3 to 9 whole
				// seconds.
				blink_timeinterval = UnityEngine.Random.Range (3, 10);
		}

		void Update ()
		{
				// A new question from the board flags every tile for deletion.
				if (BoardTh1.instboard.isGenQues) {
						mustDel = true;
				}

				// The collider stays off while paused; it is turned back on only when no push or
				// net is keeping it off.
				if (Pause.instpause.isPause) {
						this.GetComponent<CircleCollider2D> ().enabled = false;
				} else if (!isPushWildboar && !isMagicalNet) {
						this.GetComponent<CircleCollider2D> ().enabled = true;
				}

				if (!Pause.instpause.isPause) {
						blink_timeinterval -= Time.deltaTime;
				}

				// Blinking is skipped while poisonous, netted or pushed, and never interrupts the
				// birth animation.
				if (blink_timeinterval < 0) {
						blink_timeinterval = UnityEngine.Random.Range (3, 10);
						if (!isPoiMush && !isMagicalNet && !isPushWildboar) {
								if (!anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("MushroomBorn")) {
										anim_mushroom.Play ("MushroomBlink");
								}
						}

				}

				// Poisoning waits until no birth animation is playing, no freeze is in use and no
				// push is running; once the flag is cleared, the countdown and look are reset at
				// once.
				if (isTurntoPoiMush) {
						if (!anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("MushroomBorn") && !anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("PoiMushroomBorn") && !anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("MushroomBeforeBorn") && !FreezeUsed.instfreeze.isUsingFreeze && !isPushWildboar) {
								setPoiMush ();
						}
				} else {
						unsetPoiMush ();
				}

				// Using freeze cancels a pending net and shows the net in its idle state.
				if (FreezeUsed.instfreeze.isUsingFreeze) {
						isTurntoMagicalNet = false;
						magicalNet.GetComponent<Animator> ().Play ("MagicalNetIdle");
				}
				if (isTurntoMagicalNet) {
						if (!anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("MushroomBorn") && !anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("PoiMushroomBorn") && !anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("MushroomBeforeBorn")) {
								setMagicalNet ();
						}
				} else {
						unsetMagicalNet ();
				}

				// Moving the tile during the net countdown cancels the net, because the position
				// saved when the countdown began no longer matches. unsetMagicalNet does nothing
				// if no net is pending.
				if (posMagicalNet.x != this.gameObject.transform.position.x || posMagicalNet.y != this.gameObject.transform.position.y) {
						unsetMagicalNet ();
				}
		
				// While netted the tile drops to sorting layer 2, and the 5 second hold runs down
				// only when not paused.
				if (isMagicalNet) {
						magicalNet.GetComponent<Animator> ().Play ("MagicalNet");
						this.renderer.sortingLayerID = 2;
						label1.renderer.sortingLayerID = 2;
						label2.renderer.sortingLayerID = 2;
						label3.renderer.sortingLayerID = 2;
						calculated_num.renderer.sortingLayerID = 2;
						if (!Pause.instpause.isPause) {
								timeMagicalNet -= Time.deltaTime;
						}
						if (timeMagicalNet < 0) {
								unsetMagicalNet ();
								unsetTouchedLayer ();
								magicalNet.GetComponent<Animator> ().Play ("MagicalNetIdle");
						}
				}
		
				// While pushed the tile and its labels sit on sorting layer 7 so they draw above
				// other tiles.
				if (isPushWildboar) {
						this.renderer.sortingLayerID = 7;
						label1.renderer.sortingLayerID = 7;
						label2.renderer.sortingLayerID = 7;
						label3.renderer.sortingLayerID = 7;
						calculated_num.renderer.sortingLayerID = 7;

						// The first frame after the push draws a whole 4 to 7 second delay; later
						// frames count it down unless paused.
						if (isSetTimeComeBack) {
								delayComeBack = UnityEngine.Random.Range (4, 8);
								isSetTimeComeBack = false;
						} else {
								if (!Pause.instpause.isPause) {
										delayComeBack -= Time.deltaTime;
								}
						}
		
						// The tile stops once it passes the off-screen end point on the side it is
						// moving toward.
						if (isPushWildBoarLR) {
								if (endPoint.x < this.gameObject.transform.position.x) {
										this.gameObject.rigidbody2D.velocity = new Vector3 (0, 0, 0);
										anim_mushroom.Play ("MushroomBeforeBorn");
								}
						} else {
								if (endPoint.x > this.gameObject.transform.position.x) {
										this.gameObject.rigidbody2D.velocity = new Vector3 (0, 0, 0);
										anim_mushroom.Play ("MushroomBeforeBorn");
								}
						}

						// When the delay expires the tile respawns on screen and returns to the
						// normal layer.
						if (delayComeBack < 0) {
								comeBackScene ();
								unsetTouchedLayer ();
						}
				}

				// Digit labels are hidden during any birth animation and shown otherwise.
				if (anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("MushroomBorn") || anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("PoiMushroomBorn") || anim_mushroom.GetCurrentAnimatorStateInfo (0).IsName ("MushroomBeforeBorn")) {
						label1.SetActive (false);
						label2.SetActive (false);
						label3.SetActive (false);
				} else {
						label1.SetActive (true);
						label2.SetActive (true);
						label3.SetActive (true);
				}

				// During freeze, tiles not being dragged are raised to layer 7; otherwise idle
				// tiles fall back to layer 3.
				if (FreezeUsed.instfreeze.isUsingFreeze) {
						if (!isSelected) {
								this.gameObject.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 7;
								label1.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 7;
								label2.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 7;
								label3.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 7;
						}
				} else {
						if (!isSelected && !isMagicalNet && !isPushWildboar) {
								unsetTouchedLayer ();
						}
				}

				// Runs every frame so an unanswered first click expires after delaydbclick.
				resetDbClickTime ();
		}

		public void createNum ()
		{
				// Reads the board's starting numbers at index_to_create, so setIndexToCreate must
				// be called first; createUndoNum reads the board's history numbers in the same
				// way.
				number = BoardTh1.instboard.ininums [index_to_create];
				setLabel ();
		}

		public void createNum (int num)
		{
				number = num;
				setLabel ();
		}

		public void createUndoNum ()
		{
				number = BoardTh1.instboard.hisnums [index_to_create];
				setLabel ();
		}

		public void setIndexToCreate (int index)
		{
				index_to_create = index;
		}

		void setTouchedLayer ()
		{
				// Layer 5 lifts a dragged or pushed tile above the resting tiles on layer 3, which
				// unsetTouchedLayer restores.
				this.renderer.sortingLayerID = 5;
				label1.renderer.sortingLayerID = 5;
				label2.renderer.sortingLayerID = 5;
				label3.renderer.sortingLayerID = 5;
				calculated_num.renderer.sortingLayerID = 5;
		}

		void unsetTouchedLayer ()
		{
				this.renderer.sortingLayerID = 3;
				label1.renderer.sortingLayerID = 3;
				label2.renderer.sortingLayerID = 3;
				label3.renderer.sortingLayerID = 3;
				calculated_num.renderer.sortingLayerID = 3;
		}

		void OnMouseDown ()
		{
				if (!Pause.instpause.isPause && !isMagicalNet && !isPushWildboar) {
						// First click: remember the time and the position to return to, and mark
						// the board as being controlled.
						if (!one_click) {
								one_click = true;
								time_for_double_click = Time.time;
								last_position = this.transform.position;
								
								BoardTh1.instboard.isControllingNum = true;

								if (PlayerPrefs.GetInt ("SFX") == 1) {
										this.audio.PlayOneShot (clicksound, 1.0f);
								}
						} else {
								// Second click inside the window flags a combined, non-poisonous
								// tile for deletion as an undo.
								one_click = false;
								if (!isNewCreated && !isPoiMush) {
										isUndo = true;
										mustDel = true;
								}
						}
				}
		}

		void resetDbClickTime ()
		{
				if (one_click && Time.time - time_for_double_click > delaydbclick) {
						one_click = false;
				}
		}
	
		void OnMouseDrag ()
		{
				if (!Pause.instpause.isPause && !isMagicalNet && !isPushWildboar) {
						setTouchedLayer ();
						shadow.GetComponent<SpriteRenderer> ().enabled = false;
						
						// The drag uses the same depth as the labels, camera farClipPlane / 100,
						// so the tile follows the pointer in world space.
						Vector3 v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Camera.main.farClipPlane / 100);
						Vector3 v3_orto = Camera.main.ScreenToWorldPoint (v3);
						transform.position = v3_orto;
						
						isSelected = true;
			
						// Dragging cancels a pending net.
						if (isTurntoMagicalNet) {
								isTurntoMagicalNet = false;
						}
				}
		}
		
		void OnMouseUp ()
		{
				unsetTouchedLayer ();
				shadow.GetComponent<SpriteRenderer> ().enabled = true;
				used_opt = 0;

				touchOpt = false;
				isSelected = false;
				// Clears the operator highlight and the controller's selected index (-1) if the
				// drag ends without a combination.
				if (isColToOpt) {
						lastcol.gameObject.GetComponent<OptTh1> ().unsetSelector ();
						OptThController.instoptcontroller.indexopt = -1;
						isColToOpt = false;
				}
		
				// Dropping onto a bound puts the tile back where the click started; the drop spot
				// then becomes the new return position.
				if (isCollideBound) {
						this.transform.position = last_position;
				}
		
				last_position = this.transform.position;
				BoardTh1.instboard.isControllingNum = false;
		}
	
		void OnTriggerEnter2D (Collider2D col)
		{
				if (col.gameObject.tag == "Bound") {
						isCollideBound = true;
				}

				// A boar cancels any net, spins the tile and drives it sideways at 9 units per
				// second toward a point one sixth of a screen width past the edge.
				if (col.gameObject.tag == "WildboarLR" || col.gameObject.tag == "WildboarRL") {
						unsetMagicalNet ();

						if (!isPoiMush) {
								anim_mushroom.Play ("MushroomSpin");
						} else {
								anim_mushroom.Play ("PoiMushroomSpin");
						}
			
						if (PlayerPrefs.GetInt ("SFX") == 1) {
								this.audio.PlayOneShot (mushspinsound, 1.0f);
						}

						if (col.gameObject.tag == "WildboarLR") {
								// With integer screen math, a 1200 pixel wide screen gives end x =
								// 600 + 600 + 200 = 1400 pixels; for the other direction it is 600
								// - 600 - 200 = -200.
								endPoint = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 2 + Screen.width / 2 + Screen.width / 6, this.transform.position.y, Camera.main.farClipPlane / 100));
								this.gameObject.rigidbody2D.velocity = new Vector3 (9, 0, 0);
								isPushWildBoarLR = true;
						} else {
								endPoint = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 2 - Screen.width / 2 - Screen.width / 6, this.transform.position.y, Camera.main.farClipPlane / 100));
								this.gameObject.rigidbody2D.velocity = new Vector3 (-9, 0, 0);
								isPushWildBoarLR = false;
						}
			
						setTouchedLayer ();
						// The collider is turned off so the flying tile triggers nothing else;
						// comeBackScene turns it on again.
						this.GetComponent<CircleCollider2D> ().enabled = false;
			
						isSetTimeComeBack = true;
						isPushWildboar = true;
				}
		
				if (col.gameObject.tag == "Opt") {
						// The first operator touched during a drag selects it; touching another
						// one afterwards moves the highlight and replaces the operation.
						if (!touchOpt && isSelected) {
								if (col.gameObject.GetComponent<OptTh1> ().opt == "+") {
										used_opt = 1;
								} else if (col.gameObject.GetComponent<OptTh1> ().opt == "-") {
										used_opt = 2;
								} else if (col.gameObject.GetComponent<OptTh1> ().opt == "*") {
										used_opt = 3;
								} else if (col.gameObject.GetComponent<OptTh1> ().opt == "/") {
										used_opt = 4;
								}
			
								touchOpt = true;
								isColToOpt = true;
								lastcol = col;
								col.gameObject.GetComponent<OptTh1> ().setSelector ();
						} else if (used_opt != 0 && isSelected) {
								lastcol.gameObject.GetComponent<OptTh1> ().unsetSelector ();
								
								if (col.gameObject.GetComponent<OptTh1> ().opt == "+") {
										used_opt = 1;
								} else if (col.gameObject.GetComponent<OptTh1> ().opt == "-") {
										used_opt = 2;
								} else if (col.gameObject.GetComponent<OptTh1> ().opt == "*") {
										used_opt = 3;
								} else if (col.gameObject.GetComponent<OptTh1> ().opt == "/") {
										used_opt = 4;
								}
								
								isColToOpt = true;
								lastcol = col;
								col.gameObject.GetComponent<OptTh1> ().setSelector ();
						}
				}
		}
	
		void OnCollisionEnter2D (Collision2D col)
		{
				if (col.gameObject.tag == "Bound") {
						isCollideBound = true;
				}
			
				// Combining needs a touched operator, a dragged tile, and another tile that is not
				// netted. The result stays in this tile and the other tile is flagged for
				// deletion.
				if (touchOpt && col.gameObject.tag == "Num" && isSelected && !col.gameObject.GetComponent<NumTh1> ().isMagicalNet) {
						int firstNum = this.number;
						int lastNum = col.gameObject.GetComponent<NumTh1> ().number;
				
						if (used_opt == 1) {
								this.number += lastNum;
						} else if (used_opt == 2) {
								// Subtraction is refused unless 0 <= other <= this, so the result
								// is never negative; for example 7 - 9 leaves both tiles
								// unchanged.
								if (lastNum >= 0 && lastNum <= this.number) {
										this.number -= lastNum;
								} else {
										return;
								}
						} else if (used_opt == 3) {
								this.number *= lastNum;
						} else if (used_opt == 4) {
								// Division is allowed when this is 0 (the result stays 0) or when
								// the other number divides it exactly and is no larger: 12 / 4
								// gives 3, while 12 / 5 and 3 / 6 return early.
								if (this.number == 0 || (lastNum > 0 && lastNum <= this.number && this.number % lastNum == 0)) {
										if (this.number != 0) {
												this.number = (int)Math.Round (this.number / (double)lastNum);
										}
								} else {
										return;
								}
						} else {
								return;
						}
				
						// The labels are redrawn only for results up to 999, the largest number
						// three digits can show; multiplication can go past that.
						if (this.number <= 999) {
								setLabel ();
						}
						isNewCreated = false;
			
						historyNums [0] = firstNum;
						historyNums [1] = lastNum;
			
						isCombined = true;

						col.gameObject.GetComponent<NumTh1> ().isJustCol = true;

						calculated_num.SetActive (true);

						lastcol.gameObject.GetComponent<OptTh1> ().unsetSelector ();
						OptThController.instoptcontroller.indexopt = -1;
			
						// Example: merging a tile with count 1 into one with count 1 gives 2;
						// merging that with a tile whose count is 2 gives 4.
						anumCombined += col.gameObject.GetComponent<NumTh1> ().anumCombined;
			
						touchOpt = false;
			
						// Combining with a poisonous tile on either side costs a life.
						if (isPoiMush || col.gameObject.GetComponent<NumTh1> ().isPoiMush) {
								Lives.instlives.removeLife ();
						}
			
						col.gameObject.GetComponent<NumTh1> ().mustDel = true;
			
						// A combined tile starts fresh: pending poison and net are cancelled.
						isTurntoPoiMush = false;
						isTurntoMagicalNet = false;
				}
		}
	
		void OnCollisionExit2D (Collision2D col)
		{
				if (col.gameObject.tag == "Bound") {
						isCollideBound = false;
				}
		}

		void clearLabel ()
		{
				label1.GetComponent<SpriteRenderer> ().enabled = false;
				label2.GetComponent<SpriteRenderer> ().enabled = false;
				label3.GetComponent<SpriteRenderer> ().enabled = false;
		}

		void calDigit ()
		{
				string tempDigit = string.Empty;
				// Splits the decimal text into digits: 507 gives digit = 3 and 5, 0, 7; 42 gives 2
				// and 4, 2; single digits are read from number itself. A negative number leaves
				// the previous values unchanged.
				if (number >= 0) {
						tempDigit = number + string.Empty;
						if (number / 100 > 0) {
								digit = 3;
								digitnum [0] = int.Parse (tempDigit.Substring (0, 1));
								digitnum [1] = int.Parse (tempDigit.Substring (1, 1));
								digitnum [2] = int.Parse (tempDigit.Substring (2));
						} else if (number / 10 > 0) {
								digit = 2;
								digitnum [0] = int.Parse (tempDigit.Substring (0, 1));
								digitnum [1] = int.Parse (tempDigit.Substring (1));
						} else {
								digit = 1;
						}
				} else {
						//do nothing
				}
		}
	
		// num label on numslabel
		void setLabel ()
		{	
				// All labels are hidden first, then only as many as there are digits are turned on
				// and placed 0.30 units above the tile.
				clearLabel ();
		
				float xpos = this.gameObject.transform.position.x;
				float ypos = this.gameObject.transform.position.y;
				calDigit ();
		
				if (digit == 1) {
						label1.GetComponent<SpriteRenderer> ().enabled = true;
						label2.GetComponent<SpriteRenderer> ().enabled = false;
						label3.GetComponent<SpriteRenderer> ().enabled = false;

						label1.GetComponent<SpriteRenderer> ().sprite = numslabel [number];
						label1.GetComponent<SpriteRenderer> ().transform.position = new Vector3 (xpos, ypos + 0.30f, Camera.main.farClipPlane / 100);
				} else if (digit == 2) {
						label1.GetComponent<SpriteRenderer> ().enabled = true;
						label2.GetComponent<SpriteRenderer> ().enabled = true;
						label3.GetComponent<SpriteRenderer> ().enabled = false;

						label1.GetComponent<SpriteRenderer> ().sprite = numslabel [digitnum [0]];
						label2.GetComponent<SpriteRenderer> ().sprite = numslabel [digitnum [1]];
				
						// Two digits sit 0.32 units either side of centre; three digits sit at
						// -0.62, 0 and +0.62.
						label1.GetComponent<SpriteRenderer> ().transform.position = new Vector3 (xpos - 0.32f, ypos + 0.30f, Camera.main.farClipPlane / 100);
						label2.GetComponent<SpriteRenderer> ().transform.position = new Vector3 (xpos + 0.32f, ypos + 0.30f, Camera.main.farClipPlane / 100);
				} else {
						label1.GetComponent<SpriteRenderer> ().enabled = true;
						label2.GetComponent<SpriteRenderer> ().enabled = true;
						label3.GetComponent<SpriteRenderer> ().enabled = true;
				
						label1.GetComponent<SpriteRenderer> ().sprite = numslabel [digitnum [0]];
						label2.GetComponent<SpriteRenderer> ().sprite = numslabel [digitnum [1]];
						label3.GetComponent<SpriteRenderer> ().sprite = numslabel [digitnum [2]];
				
						label1.GetComponent<SpriteRenderer> ().transform.position = new Vector3 (xpos - 0.62f, ypos + 0.30f, Camera.main.farClipPlane / 100);
						label2.GetComponent<SpriteRenderer> ().transform.position = new Vector3 (xpos, ypos + 0.30f, Camera.main.farClipPlane / 100);
						label3.GetComponent<SpriteRenderer> ().transform.position = new Vector3 (xpos + 0.62f, ypos + 0.30f, Camera.main.farClipPlane / 100);
				}
		}

		// Num is poisonous mushroom
		void setPoiMush ()
		{	
				// When the countdown drops below zero the tile turns poisonous once, and -1 marks
				// that it is done.
				if (delayPoiMush < 0 && delayPoiMush != -1) {
						delayPoiMush = -1;

						this.gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
				
						anim_mushroom.Play ("PoisonousMushroom");
				
						if (PlayerPrefs.GetInt ("SFX") == 1) {
								this.audio.PlayOneShot (poimushsound, 1.0f);
						}
				
						isPoiMush = true;
				} else if (delayPoiMush >= 0) {
						if (!Pause.instpause.isPause) {
								delayPoiMush -= Time.deltaTime;
						}
						// During the countdown the colour flashes with each rounded second: grey
						// on even values and white on odd ones, so 5.6 rounds to 6 and shows grey.
						if ((int)Math.Round (delayPoiMush) % 2 == 0) {
								this.gameObject.GetComponent<SpriteRenderer> ().color = Color.grey;
						} else {
								this.gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
						}
				}
		}
	
		void unsetPoiMush ()
		{
				// Resets the countdown and look only if the countdown has moved from 6, so calling
				// it every frame is cheap.
				if (delayPoiMush != 6) {
						delayPoiMush = 6;
						
						this.gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
				
						isPoiMush = false;
						
						anim_mushroom.Play ("MushroomIdle");
				}
		}

		void setMagicalNet ()
		{
				// Closing the net freezes the body (kinematic, collider off) and starts the 5
				// second hold counted down in Update.
				if (delayMagicalNet < 0 && delayMagicalNet != -1) {
						delayMagicalNet = -1;
						
						this.gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
						isMagicalNet = true;
						
						if (PlayerPrefs.GetInt ("SFX") == 1) {
								this.audio.PlayOneShot (netsound, 1.0f);
						}
				
						this.rigidbody2D.isKinematic = true;
						this.GetComponent<CircleCollider2D> ().enabled = false;
						timeMagicalNet = 5;
				} else if (delayMagicalNet >= 0) {
						if (!Pause.instpause.isPause) {
								delayMagicalNet -= Time.deltaTime;
						}

						// The position is saved once, on the first countdown frame, so Update can
						// tell whether the tile was moved.
						if (!isSetPosMagicalNet) {
								posMagicalNet.x = this.gameObject.transform.position.x;
								posMagicalNet.y = this.gameObject.transform.position.y;
								posMagicalNet.z = this.gameObject.transform.position.z;

								isSetPosMagicalNet = true;
						}

						if (!isPoiMush) {
								anim_mushroom.Play ("MushroomShock");
						}
				}
		}

		void unsetMagicalNet ()
		{
				// Acts only if a net is pending or active, restoring physics, the collider and the
				// idle animation for non-poisonous tiles.
				if (delayMagicalNet != 3) {
						delayMagicalNet = 3;
						
						this.gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
						
						if (!isPoiMush) {
								anim_mushroom.Play ("MushroomIdle");
						}
						
						isTurntoMagicalNet = false;
						isMagicalNet = false;
				
						this.rigidbody2D.isKinematic = false;
						this.GetComponent<CircleCollider2D> ().enabled = true;

						isSetPosMagicalNet = false;
				}
		}
	
		void comeBackScene ()
		{
				// Respawn point in pixels: x in [w/12, w - w/12), y in [h/2 - h/6, h/2 + h/9). A
				// 1200x900 screen gives x 100..1099 and y 300..549.
				int pos_x = UnityEngine.Random.Range (Screen.width / 12, Screen.width - Screen.width / 12);
				int pos_y = UnityEngine.Random.Range (Screen.height / 2 - Screen.height / 6, Screen.height / 2 + Screen.height / 9);
				Vector3 pos_2d = new Vector3 (pos_x, pos_y, Camera.main.farClipPlane / 100);
				Vector3 pos_3d = Camera.main.ScreenToWorldPoint (pos_2d);
		
				this.transform.position = pos_3d;
	
				if (!isPoiMush) {
						anim_mushroom.Play ("MushroomBorn");
				} else {
						anim_mushroom.Play ("PoiMushroomBorn");
				}
		
				if (PlayerPrefs.GetInt ("SFX") == 1) {
						this.audio.PlayOneShot (mushbornsound, 1.0f);
				}
				this.GetComponent<CircleCollider2D> ().enabled = true;
		
				isPushWildboar = false;
		}
	
		/// <summary>
		/// Returns true if any object with the tag has the same local position or renderer bounds
		/// that intersect this object's bounds.
		/// </summary>
		bool isOverllaped (GameObject checked_obj, string tagname)
		{
				Bounds checked_bound;
				checked_bound = checked_obj.renderer.bounds;
				GameObject[] objs = GameObject.FindGameObjectsWithTag (tagname);
				foreach (GameObject obj in objs) {
						Bounds bound = obj.renderer.bounds;
						if (checked_obj.transform.localPosition == obj.transform.localPosition) {
								return true;
						}
						if (checked_bound.Intersects (bound)) {
								return true;
						}
				}
				return false;
		}
}
