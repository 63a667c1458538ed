/*
 * Toggles the buy menu on release by flipping controllerManager's buyMenuUp flag and calling
 * moveBuyMenu with 1 to raise it or 0 to lower it, then plays the lifter sound. Gaze on and off
 * play the highlight animations. highlightOn makes each animation play only once per change.
 */
using UnityEngine;

public class buttonPressY : MonoBehaviour {
	
	GameObject controllerManager;
	bool highlightOn;
	controllerManager CM;
	
	void Start () {
		controllerManager = GameObject.Find("controllerManager");
		// Needs an object named controllerManager in the scene at Start, or every later touch
		// throws.
		CM = (controllerManager) controllerManager.GetComponent("controllerManager");
	}
	
	void OnTouchStart() {
	}
	
	void OnTouchEnd() {
		if(CM.buyMenuUp == false) {
			CM.buyMenuUp = true;
			CM.moveBuyMenu(1);
		}
		else {
			CM.buyMenuUp = false;
			CM.moveBuyMenu(0);
		}
		
		AudioManager.instance.playLifterSound();
	}
	
	void OnTouchDrag() {
		
	}
	
	void GazeOn() {
		if(!highlightOn) {
			this.transform.Find("highlight").gameObject.GetComponent<Animation>().Play("highlightBox");
			highlightOn = true;
		}
	}
	
	void GazeOff() {
		if(highlightOn) {
			this.transform.Find("highlight").gameObject.GetComponent<Animation>().Play("highlightBoxOff");
			highlightOn = false;
		}
	}
}
