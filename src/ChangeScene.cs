/*
 * Drives a two-page scene picker reached through a static instance set in Awake. Start hides the
 * next button unless the game data holds a bought scene with ID 2. onPressChangeScene swaps
 * background, description, labels and arrow buttons between page 0 and page 1, recording the page
 * in sceneID.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeScene : MonoBehaviour {
	
	public static ChangeScene instchangescene;

    public GameObject forestlabel;
    public GameObject sealabel;
    public GameObject nextscenebtn;
    public GameObject prevscenebtn;

	public int sceneID;
    bool hasScene;

    public Sprite[] imgSelector = new Sprite[2];
    public Sprite[] descSelector = new Sprite[2];

    void Awake () {
        instchangescene = this;
    }

    void Start () {
        foreach (BuyScene buyscene in GameManager.instgamedata.buyscenedata._buyscenes) {
            if(buyscene.SceneID == 2){
                    hasScene = true;
            }
        }
        if(!hasScene){
            nextscenebtn.SetActive (false);
        }
    }

    public void onPressChangeScene (int commandNum) {
        MainSound.instsound.clickSound();
        // Command 1 moves to index 1 and shows only the back arrow; command 2 returns to index 0
        // and shows only the next arrow; any other value only plays the click.
        switch (commandNum) {
            case 1: {
                sceneID = 1;
                GameObject.Find("BG").GetComponent<Image>().sprite = imgSelector[1];
                GameObject.Find("Desc").GetComponent<Image>().sprite = descSelector[1];
                forestlabel.SetActive (false);
                sealabel.SetActive (true);
                nextscenebtn.SetActive (false);
                prevscenebtn.SetActive (true);
            }break;
            case 2: {
                sceneID = 0;
                GameObject.Find("BG").GetComponent<Image>().sprite = imgSelector[0];
                GameObject.Find("Desc").GetComponent<Image>().sprite = descSelector[0];
                forestlabel.SetActive (true);
                sealabel.SetActive (false);
                nextscenebtn.SetActive (true);
                prevscenebtn.SetActive (false);
            }break;
        }
    }

}
