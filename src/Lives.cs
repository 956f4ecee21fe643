/*
 * Counts the player's remaining lives: the start count comes from the mode, and once timing has
 * started each frame shows the count as "x n" and flags game over at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lives : MonoBehaviour
{
	public static Lives instlives;
	public int maxlives;
	public GameObject DeductLifeEffect;
	bool isUsedItem;

	// Use this for initialization
	void Awake () {
		instlives = this;
	}
	
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Mode") == 0) {
			maxlives = 3;
		} else if (PlayerPrefs.GetInt ("Mode") == 1) {
			maxlives = 5;
		}
		// The Life item adds one extra life, e.g. arcade 3 becomes 4, marked by yellow text.
		if (PlayerPrefs.GetInt ("Life") == 1) {
			maxlives+=1;
			GameObject.Find("TextLives").GetComponent<Text>().color=Color.yellow;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Timing.insttime.isStart) {
			if (maxlives == 0) {
				GameOver.instover.isOver = true;
			} 
			GameObject.Find("TextLives").GetComponent<Text>().text = "x " + maxlives;
		}
	}
	
	public void removeLife() {
		// The first loss with the item turns the text back to white; isUsedItem keeps this to
		// once.
		if (PlayerPrefs.GetInt ("Life") == 1 && !isUsedItem) {
			GameObject.Find("TextLives").GetComponent<Text>().color=Color.white;
			isUsedItem=true;
		}
		maxlives -= 1;
		DeductLifeEffect.SetActive (true);
	}
}
