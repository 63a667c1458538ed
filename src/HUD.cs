/*
 * Holds private references for left and right button groups and three rotation integers. The
 * parameters of rotateButtons share the names of those integer fields, so inside it the names
 * refer to the arguments.
 */
using UnityEngine;

public class HUD : MonoBehaviour {
	private GameObject passButtonsLeft;
	private GameObject passButtonsRight;
	private GameObject failButtonsLeft;
	private GameObject failButtonsRight;
	private GameObject buttonsLeft;
	private GameObject buttonsRight;
	private int rotatePassButtons;
	private int rotateFailButtons;
	private int rotateBallButtons = 1;
	
	// Use this for initialization
	void Start () {



	}

	public void rotateButtons (int rotateBallButtons, int rotatePassButtons, int rotateFailButtons) {

	}
}
