/*
 * Control-mode button whose icons follow GameManager.swipeOrTilt. Start finds the sibling icons
 * and texts before the first refresh, which needs them. A release switches between modes 1 and 2,
 * leaves 0 unchanged, saves the game, refreshes the icons and has the camera reread the mode.
 */
using UnityEngine;

public class buttonCalibrateInvert : MonoBehaviour {
	int swipeOrTilt;
	
	GameObject menuCalibrate;
	GameObject menuSwipe;
	GameObject menuInvert;
	GameObject menuCalibrateText;
	GameObject menuInvertText;

	GameObject mainCameraParent;
	
	// Use this for initialization
	void Start () {
		menuCalibrate = transform.parent.Find("menuCalibrate").gameObject;
		menuSwipe = transform.parent.Find("menuSwipe").gameObject;
		menuInvert = transform.parent.Find("menuInvert").gameObject;
		menuCalibrateText = transform.parent.Find("menuCalibrateText").gameObject;
		menuInvertText = transform.parent.Find("menuInvertText").gameObject;

		setCalibrateInvert();
	}
	
	void OnTouchStart(){
	}

	void OnTouchEnd(){
		AudioManager.instance.playButtonSound();
		// Mode 0 is never changed here; 1 becomes 2, and 2 or any other value becomes 1.
		if (swipeOrTilt == 0){	
		}else if (swipeOrTilt == 1){
			GameManager.instance.swipeOrTilt = 2;
		}else{
			GameManager.instance.swipeOrTilt = 1;
		}
		GameManager.instance.SaveGame();
		setCalibrateInvert();
		
		mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
		mainCamera script = (mainCamera)mainCameraParent.GetComponent("mainCamera");
		script.setSwipeOrTilt();
	}
	
	void OnTouchDrag(){
	}
	
	/// <summary>
	/// Reads the mode from GameManager and shows one icon-text pair: 0 shows the calibrate icon and
	/// text, 1 the invert icon and text, and anything else the swipe icon with the invert text.
	/// </summary>
	public void setCalibrateInvert(){
		swipeOrTilt = GameManager.instance.swipeOrTilt;
		
		if (swipeOrTilt == 0){	
			menuCalibrate.GetComponent<Renderer>().enabled = true;
			menuSwipe.GetComponent<Renderer>().enabled = false;
			menuInvert.GetComponent<Renderer>().enabled = false;
			menuCalibrateText.GetComponent<Renderer>().enabled = true;
			menuInvertText.GetComponent<Renderer>().enabled = false;
		}else if (swipeOrTilt == 1){
			menuCalibrate.GetComponent<Renderer>().enabled = false;
			menuSwipe.GetComponent<Renderer>().enabled = false;
			menuInvert.GetComponent<Renderer>().enabled = true;
			menuCalibrateText.GetComponent<Renderer>().enabled = false;
			menuInvertText.GetComponent<Renderer>().enabled = true;
		}else{
			menuCalibrate.GetComponent<Renderer>().enabled = false;
			menuSwipe.GetComponent<Renderer>().enabled = true;
			menuInvert.GetComponent<Renderer>().enabled = false;
			menuCalibrateText.GetComponent<Renderer>().enabled = false;
			menuInvertText.GetComponent<Renderer>().enabled = true;
		}
	}
}
