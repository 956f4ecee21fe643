/*
 * Runs one operator button whose indexopt, 0 to 3, picks +, -, * or / and the matching sprites.
 * setSelector publishes its index to OptThController and shows the selector. While another index
 * is selected, Update swaps in the label at indexopt + 4 and the second background.
 */
using UnityEngine;

public class OptTh2 : MonoBehaviour {

	public AudioClip optsound;
	public Sprite[] optbg = new Sprite[2];
	public Sprite[] optlabel = new Sprite[8];

	public GameObject label;
	public int indexopt;
	private string[] optset = { "+", "-", "*", "/"};
	public string opt = string.Empty;
	public GameObject selector;
	public bool isSelected = false;

	void Start () {
		label = transform.FindChild ("LabelOpt").gameObject;
		label.GetComponent<SpriteRenderer> ().sprite = optlabel [indexopt];

		opt = optset [indexopt];

		// Background, label and selector stack in sorting orders 10, 11 and 12.
		gameObject.GetComponent<SpriteRenderer> ().renderer.sortingOrder = 10;
		label.GetComponent<SpriteRenderer> ().renderer.sortingOrder = 11;
		selector.renderer.sortingOrder = 12;

	}
	
	void Update () {
		// Checking an answer hides the selector but leaves the controller's index untouched.
		if (BoardTh2.instboard.isCheckingAns){
			unsetSelector();
		}
		if (OptThController.instoptcontroller.indexopt != indexopt && OptThController.instoptcontroller.indexopt != -1)
		{
			label.GetComponent<SpriteRenderer> ().sprite = optlabel [indexopt + 4];
			GetComponent<SpriteRenderer>().sprite = optbg[1];
		} else {
			label.GetComponent<SpriteRenderer> ().sprite = optlabel [indexopt];
			GetComponent<SpriteRenderer>().sprite = optbg[0];
		}

		// Freeze moves all three renderers to layer 7; otherwise they use layer 3.
		if (FreezeUsed.instfreeze.isUsingFreeze) {
			gameObject.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 7;
			label.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 7;
			selector.renderer.sortingLayerID = 7;
		}else {
			gameObject.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 3;
			label.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 3;
			selector.renderer.sortingLayerID = 3;
		}
	}

	public void setSelector(){
		OptThController.instoptcontroller.indexopt = indexopt;
		GetComponent<SpriteRenderer>().sprite = optbg[0];
		label.GetComponent<SpriteRenderer> ().sprite = optlabel [indexopt];
		selector.SetActive(true);
		if(PlayerPrefs.GetInt ("SFX") == 1){
			audio.PlayOneShot(optsound, 1);
		}
	}
	/// <summary>
	/// Only hides the selector; NumTh2 resets the shared index to -1 itself.
	/// </summary>
	public void unsetSelector(){
		selector.SetActive(false);
	}

}
