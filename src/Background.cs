using UnityEngine;
using UnityEngine.UI;

public class Background : MonoBehaviour {

	private int scene_num;
	public Sprite[] bg= new Sprite[3];
	// Use this for initialization
	void Start () {

		scene_num = PlayerPrefs.GetInt ("Scene");
		// GetInt gives 0 when Scene is unset; the value must be a valid index into bg.
		GameObject.Find("BG").GetComponent<Image> ().sprite = bg[scene_num];

     }
	
	// Update is called once per frame
	void Update () {
	
	}
}
