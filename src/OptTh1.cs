/*
 * Shows one operator tile whose indexopt (0 to 3) selects its symbol from "+", "-", "*", "/" and
 * its sprite. setSelector writes that index to the shared OptThController, and each frame every
 * operator not matching the controller's index draws dimmed. NumTh1 resets the index to -1 to
 * clear the selection.
 */
using UnityEngine;

public class OptTh1 : MonoBehaviour
{
		public AudioClip optsound;
		public string opt = string.Empty;
		private string[] optset = new string[]{"+","-","*","/"};
		public GameObject label;
		public int indexopt;
		public GameObject selector;
		public bool isSelected;
		public Sprite[] optbg = new Sprite[2];
		/// <summary>
		/// Entries 0 to 3 are normal labels and entries 4 to 7 are their dimmed versions, so
		/// indexopt + 4 picks the dimmed one.
		/// </summary>
		public Sprite[] optlabel = new Sprite[8];

		void Start ()
		{
				label = transform.FindChild ("LabelOpt").gameObject;
				label.GetComponent<SpriteRenderer> ().sprite = optlabel [indexopt];
				opt = optset [indexopt];

				gameObject.GetComponent<SpriteRenderer> ().renderer.sortingOrder = 10;
				label.GetComponent<SpriteRenderer> ().renderer.sortingOrder = 11;
				selector.renderer.sortingOrder = 12;
		}

		void Update ()
		{
				// An index of -1 means nothing is selected, so all operators draw normally.
				if (OptThController.instoptcontroller.indexopt != indexopt && OptThController.instoptcontroller.indexopt != -1) {
						label.GetComponent<SpriteRenderer> ().sprite = optlabel [indexopt + 4];
						GetComponent<SpriteRenderer> ().sprite = optbg [1];
				} else {
						label.GetComponent<SpriteRenderer> ().sprite = optlabel [indexopt];
						GetComponent<SpriteRenderer> ().sprite = optbg [0];
				}

				// Freeze lifts operators to sorting layer 7 along with the tiles; otherwise they
				// stay on layer 3.
				if (FreezeUsed.instfreeze.isUsingFreeze) {
						this.gameObject.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 7;
						label.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 7;
						selector.renderer.sortingLayerID = 7;
				} else {
						this.gameObject.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 3;
						label.GetComponent<SpriteRenderer> ().renderer.sortingLayerID = 3;
						selector.renderer.sortingLayerID = 3;
				}
		}

		public void setSelector ()
		{
				// Claims the shared selection index so the other operators dim on their next
				// Update.
				OptThController.instoptcontroller.indexopt = indexopt;
				this.GetComponent<SpriteRenderer> ().sprite = optbg [0];
				label.GetComponent<SpriteRenderer> ().sprite = optlabel [indexopt];

				selector.SetActive (true);

				if (PlayerPrefs.GetInt ("SFX") == 1) {
						this.audio.PlayOneShot (optsound, 1.0f);
				}
		}

		public void unsetSelector ()
		{
				selector.SetActive (false);
		}
}
