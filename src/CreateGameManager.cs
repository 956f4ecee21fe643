using UnityEngine;

/// <summary>
/// Creates the manager prefab only when no object named GameManager(Clone) exists, so scene reloads
/// reuse the persistent one.
/// </summary>
public class CreateGameManager : MonoBehaviour {

	public GameObject GameManagerPrefab;

	// Use this for initialization
	void Awake () {

		//หา gameobject ก่อนว่ามีรึยัง
		GameObject instgamedataObject = GameObject.Find("GameManager(Clone)");
		
		if(!instgamedataObject){
			//create game manager
			Vector3 pos = new Vector3 (0f, 0f, Camera.main.farClipPlane / 100f);
			instgamedataObject = GameObject.Instantiate(GameManagerPrefab, pos, Quaternion.identity) as GameObject;
		}
	}
}
