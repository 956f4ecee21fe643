/*
 * Holds a result number from setGivenResult and shows it in TextResult only when setLabel is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Result : MonoBehaviour
{
	public static Result instres;
	private int givenresult;

	void Awake () {
		instres = this;
	}

	public void setGivenResult(int result) {
		givenresult = result;
	}

	public void setLabel() {
		GameObject.Find("TextResult").GetComponent<Text>().text = givenresult + "";
	}
}
