/*
 * Turns a quick horizontal touch swipe into a world choice. A right swipe sets
 * ChangeScene.instchangescene.sceneID to 1 and a left swipe sets it to 0. Each swipe also swaps
 * the background, the description image and the two world labels to match. The touch-down time and
 * position are kept in fields, and Update checks each touch's phase every frame. A move counts as
 * a swipe only while it is more than 20 pixels from the touch-down point within 0.4 seconds;
 * vertical swipes are classified but change nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeScene : MonoBehaviour {

     /// <summary>
     /// Minimum travel in screen pixels, measured from the touch-down point.
     /// </summary>
     const float MinSwipeDist = 20.0f;
     /// <summary>
     /// Maximum seconds since touch-down for a move to still count as a swipe.
     /// </summary>
     const float MaxSwipeTime = 0.4f;
     public static SwipeScene instswipescene;

     public GameObject forestlabel, sealabel;
     public int sceneID;
     
     public Sprite[] imgSelector = new Sprite[2];
     public Sprite[] descSelector = new Sprite[2];
     
     /// <summary>
     /// Touch-down state shared by all touches, so with several fingers the latest Began overwrites
     /// it.
     /// </summary>
     private float _fingerStartTime;
     private Vector2 _fingerStartPos = Vector2.zero;
     private bool _isSwipe;
     
     void Awake()
     {
          instswipescene = this;
     }

	// Use this for initialization
	void Start () {
     }
	
	// Update is called once per frame
	void Update () {
          CheckSwipeGesture();
     }
     
     void CheckSwipeGesture ()
     {
          if (Input.touchCount > 0) {
               foreach (Touch touch in Input.touches)  // Look in all available touches
               {        
                    switch (touch.phase) 
                    {
                         case TouchPhase.Began:
                              // Arms the swipe and records where and when the finger went down.
                              _isSwipe = true;
                              _fingerStartTime = Time.time;
                              _fingerStartPos = touch.position;
                              break;
                         case TouchPhase.Ended:
                              // Disarms on lift, so a later move cannot reuse a finished touch's
                              // start.
                              _isSwipe = false;
                              break;
                         case TouchPhase.Moved:    
                              // Each Moved frame re-tests from the touch-down point, so one
                              // gesture can pass on several frames; each pass only reapplies the
                              // same world.
                              float gestureTime  = Time.time - _fingerStartTime;
                              float gestureDist = (touch.position - _fingerStartPos).magnitude;
                              // Example: 30 pixels after 0.2 s passes; 30 pixels after 0.5 s, or
                              // 15 pixels after 0.1 s, does not.
                              if (_isSwipe && gestureTime <  MaxSwipeTime && gestureDist > MinSwipeDist) 
                              {
                                   Vector2 direction = touch.position - _fingerStartPos;
                                   Vector2 swipeType = Vector2.zero;
                                   // The larger axis decides: direction (40, -10) gives swipeType
                                   // (1, 0), a right swipe; (5, 30) gives (0, 1), which the x test
                                   // below ignores.
                                   if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) 
                                   {
                                        swipeType = Vector2.right * Mathf.Sign (direction.x); 
                                   } else {
                                        swipeType = Vector2.up * Mathf.Sign (direction.y); 
                                   }
                                   if (swipeType.x != 0.0f) {
                                        // Moved Right
                                        if (swipeType.x > 0.0f) {
                                             // World 1 uses element 1 of both sprite arrays and
                                             // shows only sealabel; the left branch mirrors this
                                             // with element 0 and forestlabel.
                                             ChangeScene.instchangescene.sceneID = 1;
                                             GameObject.Find ("BG").GetComponent<Image> ().sprite = imgSelector[1];
                                             GameObject.Find ("Desc").GetComponent<Image> ().sprite = descSelector[1];
                                             forestlabel.SetActive(false);
                                             sealabel.SetActive(true);
                                        }
                                        // Moved left
                                        else {
                                             ChangeScene.instchangescene.sceneID = 0;
                                             GameObject.Find ("BG").GetComponent<Image> ().sprite = imgSelector[0];
                                             GameObject.Find ("Desc").GetComponent<Image> ().sprite = descSelector[0];
                                             forestlabel.SetActive(true);
                                             sealabel.SetActive(false);
                                        }
                                   }
                              }
                              break;
                    }
               }
          }
     }
}
