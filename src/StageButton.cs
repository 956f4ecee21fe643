/*
 * Decides at scene start whether a stage button is open and which gem badge it shows. On press, it
 * stores that stage's settings in PlayerPrefs and opens the item shop. Start reads the world index
 * from the Scene preference and binds the button's star image and lock text by stage number. It
 * then reads the saved gem counts of this stage and the one before it from GameManager's stage
 * list. The isOpen flag it leaves is what onPressStage checks, and the static setStage copies the
 * per-stage limits from StageGame's tables.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageButton : MonoBehaviour {
     
     /// <summary>
     /// Stage number within the current world, set per button. setVar binds 1 to 30, and setStage
     /// uses the number minus one as a table index.
     /// </summary>
     public int stage_num;
     private int scene_num;
     /// <summary>
     /// Starts true and is cleared only in Start, when this stage has no gems and the stage before
     /// it has none either.
     /// </summary>
     private bool isOpen = true;
     /// <summary>
     /// Star image and lock label of this stage, looked up by name in setVar; both stay null for a
     /// stage number setVar does not list.
     /// </summary>
     private Image StarStage;
     private Text LockTextStage;
     
     /// <summary>
     /// Only element 0, the open-button look, is assigned here, so a locked button keeps the sprite
     /// the scene gave it.
     /// </summary>
     public Sprite[] typebtn = new Sprite[2];
     /// <summary>
     /// Badges for one, two and three gems, picked as gemstyle[gem - 1].
     /// </summary>
     public Sprite[] gemstyle = new Sprite[3];
     
     // Use this for initialization
     void Start () {
          // Only worlds 0 and 1 are handled below. PlayerPrefs.GetInt returns 0 for an absent key,
          // so a missing Scene value means the first world.
          scene_num = PlayerPrefs.GetInt ("Scene");
          // The star and lock references must be bound before the branches below enable or disable
          // them.
          setVar ();
          
          // For any other world value, the button stays open with the visuals the scene gave it.
          if(scene_num == 0)
          {
               int stage_gem = 0;
               // Scans every saved stage without stopping, so when an ID occurs twice the last
               // entry wins; a stage with no entry counts as 0 gems.
               foreach(PlayStage play_stage in GameManager.instgamedata.playstagedata._playstages)
               {
                    if(play_stage.StageID == stage_num)
                    {
                         stage_gem = play_stage.Gem;
                    }
               }
               
               // For stage 1 this looks for StageID 0, but the stage_num != 1 test below makes
               // that result irrelevant.
               int prev_stage_gem = 0;
               foreach(PlayStage play_stage in GameManager.instgamedata.playstagedata._playstages)
               {
                    if(play_stage.StageID == stage_num-1)
                    {
                         prev_stage_gem = play_stage.Gem;
                    }
               }
               // A stage with no gems is open only if it is stage 1 or the previous stage has a
               // nonzero gem count; for example, stage 4 at 0 gems stays open when stage 3 has 2.
               if(stage_gem == 0)
               {
                    if(stage_num!=1 && prev_stage_gem == 0)
                    {
                         isOpen = false;
                    }
                    // An open stage without gems gets the open look and a visible star, but keeps
                    // the star's scene sprite, since no gemstyle entry applies.
                    if(isOpen)
                    {
                         this.gameObject.GetComponent<Image>().sprite = typebtn[0];
                         StarStage.enabled = true;
                         LockTextStage.enabled = false;
                    }
               }
               else if(stage_gem == 1)
               {
                    // A stage that already has gems is open without checking its predecessor, so
                    // isOpen stays true.
                    this.gameObject.GetComponent<Image>().sprite = typebtn[0];
                    StarStage.enabled = true;
                    LockTextStage.enabled = false;
                    // One gem shows gemstyle[0]; the two- and three-gem branches use indexes 1 and
                    // 2, and a count above 3 changes nothing.
                    StarStage.sprite = gemstyle[0];
               }
               else if(stage_gem == 2)
               {
                    this.gameObject.GetComponent<Image>().sprite = typebtn[0];
                    StarStage.enabled = true;
                    LockTextStage.enabled = false;
                    StarStage.sprite = gemstyle[1];
               }
               else if(stage_gem == 3)
               {
                    this.gameObject.GetComponent<Image>().sprite = typebtn[0];
                    StarStage.enabled = true;
                    LockTextStage.enabled = false;
                    StarStage.sprite = gemstyle[2];
               }
          }
          else if (scene_num == 1)
          {
               int stage_gem = 0;
               foreach(PlayStage play_stage in GameManager.instgamedata.playstagedata._playstages)
               {
               	// The second world's stages are stored with IDs offset by 30, so stage 5 there
               	// reads StageID 35.
               	if(play_stage.StageID == stage_num+30)
               	{
                         stage_gem = play_stage.Gem;
                    }
               }
               
               int prev_stage_gem = 0;
               foreach(PlayStage play_stage in GameManager.instgamedata.playstagedata._playstages)
               {
                    // The predecessor is StageID stage_num + 29, e.g. 34 for stage 5. For stage 1
                    // that is 30, the first world's highest offset, but the stage_num != 1 test
                    // ignores it.
                    if(play_stage.StageID == stage_num+29)
                    {
                         prev_stage_gem = play_stage.Gem;
                    }
               }
               if(stage_gem == 0)
               {
                    // Same unlocking rule as the first world, applied to the offset IDs.
                    if(stage_num!=1 && prev_stage_gem == 0)
                    {
                         isOpen = false;
                    }
                    if(isOpen)
                    {
                         this.gameObject.GetComponent<Image>().sprite = typebtn[0];
                         StarStage.enabled = true;
                         LockTextStage.enabled = false;
                    }
               }
               else if(stage_gem == 1)
               {
                    this.gameObject.GetComponent<Image>().sprite = typebtn[0];
                    StarStage.enabled = true;
                    LockTextStage.enabled = false;
                    StarStage.sprite = gemstyle[0];
               }
               else if(stage_gem == 2)
               {
                    this.gameObject.GetComponent<Image>().sprite = typebtn[0];
                    StarStage.enabled = true;
                    LockTextStage.enabled = false;
                    StarStage.sprite = gemstyle[1];
               }
               else if(stage_gem == 3)
               {
                    this.gameObject.GetComponent<Image>().sprite = typebtn[0];
                    StarStage.enabled = true;
                    LockTextStage.enabled = false;
                    StarStage.sprite = gemstyle[2];
               }
          }
     }
     
     public void onPressStage () {
          // A stage that Start marked closed only plays the lock sound and stays on this screen.
          if(isOpen)
          {
               MainSound.instsound.clickSound();
               
               // Must run before LoadLevel so the keys are in place when the next scene starts.
               setStage(scene_num, stage_num);
               Application.LoadLevel("ItemShop");
          }
          else
          {
               MainSound.instsound.clickLockSound();
          }
     }
     
     /// <summary>
     /// Sets the per-run keys of a stage of the world, which the item shop and the round read.
     /// </summary>
     public static void setStage (int scene_num, int stage_num) {
          // Only worlds 0 and 1 write anything; for any other value every key keeps its previous
          // value.
          if(scene_num == 0)
          {
               // StageGame tables are indexed from zero, so stage_num must run from 1 to each
               // table's length; stage 1 reads element 0.
               PlayerPrefs.SetInt("Stage",stage_num);
               PlayerPrefs.SetInt("MaxNum",StageGame.maxnumscene1[stage_num-1]);
               PlayerPrefs.SetInt("AddNum",StageGame.addnumscene1[stage_num-1]);
               PlayerPrefs.SetInt("MaxOpt",StageGame.maxoptscene1[stage_num-1]);
               PlayerPrefs.SetInt("MaxTime",StageGame.maxtimescene1[stage_num-1]);
               // The three timing keys differ per world, and the other world's keys are not
               // cleared, so they keep whatever an earlier call wrote.
               PlayerPrefs.SetInt("PoiMushTimeStage",StageGame.poimush_timestage[stage_num-1]);
               PlayerPrefs.SetInt("MagicalNetTimeStage",StageGame.magicalnet_timestage[stage_num-1]);
               PlayerPrefs.SetInt("WildBoarTimeStage",StageGame.wildboar_timestage[stage_num-1]);
          }
          else if(scene_num == 1)
          {
               // Stage stores the world-local number, not the offset ID used in the saved stage
               // list; the values come from the second world's tables.
               PlayerPrefs.SetInt("Stage",stage_num);
               PlayerPrefs.SetInt("MaxNum",StageGame.maxnumscene2[stage_num-1]);
               PlayerPrefs.SetInt("AddNum",StageGame.addnumscene2[stage_num-1]);
               PlayerPrefs.SetInt("MaxOpt",StageGame.maxoptscene2[stage_num-1]);
               PlayerPrefs.SetInt("MaxTime",StageGame.maxtimescene2[stage_num-1]);
               PlayerPrefs.SetInt("SeaHorseTimeStage",StageGame.seahorse_timestage[stage_num-1]);
               PlayerPrefs.SetInt("PufferFishTimeStage",StageGame.pufferfish_timestage[stage_num-1]);
               PlayerPrefs.SetInt("OctopusTimeStage",StageGame.octopus_timestage[stage_num-1]);
          }
     }
     
     /// <summary>
     /// Binds the star and lock objects whose names end in this button's stage number.
     /// GameObject.Find only returns active objects, and calling GetComponent on its null result
     /// throws, so those objects must be active when Start runs.
     /// </summary>
     void setVar () {
          // A stage number outside 1 to 30 matches no case and leaves both references null.
          switch (stage_num)
          {
               case 1:
                    StarStage = GameObject.Find("StarStage1").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage1").GetComponent<Text>();
                    break;
               case 2:
                    StarStage = GameObject.Find("StarStage2").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage2").GetComponent<Text>();
                    break;
               case 3:
                    StarStage = GameObject.Find("StarStage3").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage3").GetComponent<Text>();
                    break;
               case 4:
                    StarStage = GameObject.Find("StarStage4").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage4").GetComponent<Text>();
                    break;
               case 5:
                    StarStage = GameObject.Find("StarStage5").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage5").GetComponent<Text>();
                    break;
               case 6:
                    StarStage = GameObject.Find("StarStage6").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage6").GetComponent<Text>();
                    break;
               case 7:
                    StarStage = GameObject.Find("StarStage7").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage7").GetComponent<Text>();
                    break;
               case 8:
                    StarStage = GameObject.Find("StarStage8").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage8").GetComponent<Text>();
                    break;
               case 9:
                    StarStage = GameObject.Find("StarStage9").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage9").GetComponent<Text>();
                    break;
               case 10:
                    StarStage = GameObject.Find("StarStage10").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage10").GetComponent<Text>();
                    break;
               case 11:
                    StarStage = GameObject.Find("StarStage11").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage11").GetComponent<Text>();
                    break;
               case 12:
                    StarStage = GameObject.Find("StarStage12").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage12").GetComponent<Text>();
                    break;
               case 13:
                    StarStage = GameObject.Find("StarStage13").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage13").GetComponent<Text>();
                    break;
               case 14:
                    StarStage = GameObject.Find("StarStage14").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage14").GetComponent<Text>();
                    break;
               case 15:
                    StarStage = GameObject.Find("StarStage15").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage15").GetComponent<Text>();
                    break;
               case 16:
                    StarStage = GameObject.Find("StarStage16").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage16").GetComponent<Text>();
                    break;
               case 17:
                    StarStage = GameObject.Find("StarStage17").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage17").GetComponent<Text>();
                    break;
               case 18:
                    StarStage = GameObject.Find("StarStage18").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage18").GetComponent<Text>();
                    break;
               case 19:
                    StarStage = GameObject.Find("StarStage19").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage19").GetComponent<Text>();
                    break;
               case 20:
                    StarStage = GameObject.Find("StarStage20").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage20").GetComponent<Text>();
                    break;
               case 21:
                    StarStage = GameObject.Find("StarStage21").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage21").GetComponent<Text>();
                    break;
               case 22:
                    StarStage = GameObject.Find("StarStage22").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage22").GetComponent<Text>();
                    break;
               case 23:
                    StarStage = GameObject.Find("StarStage23").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage23").GetComponent<Text>();
                    break;
               case 24:
                    StarStage = GameObject.Find("StarStage24").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage24").GetComponent<Text>();
                    break;
               case 25:
                    StarStage = GameObject.Find("StarStage25").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage25").GetComponent<Text>();
                    break;
               case 26:
                    StarStage = GameObject.Find("StarStage26").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage26").GetComponent<Text>();
                    break;
               case 27:
                    StarStage = GameObject.Find("StarStage27").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage27").GetComponent<Text>();
                    break;
               case 28:
                    StarStage = GameObject.Find("StarStage28").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage28").GetComponent<Text>();
                    break;
               case 29:
                    StarStage = GameObject.Find("StarStage29").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage29").GetComponent<Text>();
                    break;
               case 30:
                    StarStage = GameObject.Find("StarStage30").GetComponent<Image> ();
                    LockTextStage = GameObject.Find("LockTextStage30").GetComponent<Text>();
                    break;
		}
	}
}
