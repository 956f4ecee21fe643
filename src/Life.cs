using UnityEngine;

/// <summary>
/// Exposes the scene instance through instlife, set in Awake.
/// </summary>
public class Life : MonoBehaviour
{
	public static Life instlife;
	// Use this for initialization
	void Awake () {
		instlife = this;
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
