/*
 * Pages between three stage sets with next and previous buttons. A private counter, stepped by the
 * button argument, picks which set and which arrow buttons are active.
 */
using UnityEngine;

public class NextPrevBtnController : MonoBehaviour {
     
     public GameObject setstage1;
     public GameObject setstage2;
     public GameObject setstage3;
     public GameObject nextscenebtn;
     public GameObject prevscenebtn;
     
     /// <summary>
     /// Starts at 0, and nothing applies a layout until the first press, so the initial visibility
     /// comes from the scene.
     /// </summary>
     private int count;
     
     public void onPressChangeSetStage(int commandNum) {
          MainSound.instsound.clickSound();
          // 1 steps forward and 2 steps back; other values leave the count unchanged but still
          // reapply its layout.
          switch(commandNum)
          {
               case 1:
                    count += 1;
                    break;
               case 2:
                    count -= 1;
                    break;
          }
          
          // Only counts 0 to 2 change anything. Hiding next on the last set and previous on the
          // first keeps the count inside that range.
          if (count == 0) {
               setstage1.SetActive(true);
               setstage2.SetActive(false);
               setstage3.SetActive(false);
               nextscenebtn.SetActive(true);
               prevscenebtn.SetActive(false);
          } else if (count == 1) {
               setstage1.SetActive(false);
               setstage2.SetActive(true);
               setstage3.SetActive(false);
               nextscenebtn.SetActive(true);
               prevscenebtn.SetActive(true);
          }else if (count == 2) {
               setstage1.SetActive(false);
               setstage2.SetActive(false);
               setstage3.SetActive(true);
               nextscenebtn.SetActive(false);
               prevscenebtn.SetActive(true);
          }
     }
}
