using UnityEngine;

public class OptThController : MonoBehaviour
{
	public static OptThController instoptcontroller;

	// -1 while no operator is chosen.
	public int indexopt = -1;

	void Awake () {
		instoptcontroller = this;
	}
}
