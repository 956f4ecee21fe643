/*
 * Copies the first player's gem total into totalgem at start and shows it in TextGem; setTotalGem
 * redraws the label after totalgem changes.
 */
using UnityEngine.UI;
using UnityEngine;

public class TotalStarBar : MonoBehaviour {

	public static TotalStarBar insttotalstar;
     public int totalgem;
     
     void Awake()
     {
          insttotalstar = this;
     }

	// Use this for initialization
	void Start () {
          totalgem = GameManager.instgamedata.playerdata._players[0].Gem;

          setTotalGem();
	}
	
	public void setTotalGem () {
          GameObject.Find("TextGem").GetComponent<Text>().text = totalgem+"";
	}
}
