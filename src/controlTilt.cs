/*
 * Control-mode button for mode 0, tilt by GameManager's field comment. It runs the same release
 * sequence as the swipe and invert buttons, and only the stored value differs.
 */
using UnityEngine;

public class controlTilt : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		


	}
	
	void  OnTouchStart() {


	}
	
	void  OnTouchEnd() 
	{
		Time.timeScale=1.6f ;
		AudioManager.instance.playButtonSound();
		
		GameManager.instance.swipeOrTilt = 0 ;
		
		GameManager.instance.SaveGame();
		
		GameObject cameraParent = GameObject.FindGameObjectWithTag("mainCameraParent") ;
		
		mainCamera MC = (mainCamera) cameraParent.GetComponent("mainCamera");
			
		MC.setSwipeOrTilt() ;
		

		
		GameObject switchText = GameObject.FindGameObjectWithTag("controlText") ;
		
		
		switchText.transform.position = new Vector3(50.0f,0, 0) ;
		
		transform.parent.transform.localPosition = new Vector3(0.0f,0, -50.0f) ;

		// The title groups are siblings of this button's parent, hence the two-level climb; a
		// missing child name makes Find return null and .gameObject throw.
		GameObject titleButtonsLeft = transform.parent.parent.transform.Find("titleButtonsLeft").gameObject ;
		GameObject titleButtonsRight = transform.parent.parent.transform.Find("titleButtonsRight").gameObject ;
		GameObject titlePlayButton = transform.parent.parent.transform.Find("titlePlay").gameObject ;

		// Yaw 0 undoes the 180 set by controlSelect, and the 355 roll is kept.
		titleButtonsLeft.transform.eulerAngles = new Vector3(0,0,355) ;
		titleButtonsRight.transform.eulerAngles = new Vector3(0,0,355) ;
		titlePlayButton.transform.localPosition = new Vector3(titlePlayButton.transform.localPosition.x,
		                                                      titlePlayButton.transform.localPosition.y,-2.5f) ;
		
		
	}
	
	void  OnTouchDrag() {
		
	}
}
