/*
 * Control-mode button for mode 1, swipe by GameManager's field comment. On release it sets the
 * time scale to 1.6, stores and saves swipeOrTilt, calls setSwipeOrTilt on the mainCamera
 * component, then restores the title layout.
 */
using UnityEngine;

public class controlSwipe : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		


	}
	
	void  OnTouchStart() {


	}
	
	void  OnTouchEnd() 
	{
		Time.timeScale=1.6f ;
		
		AudioManager.instance.playButtonSound();
		
		// Set before SaveGame so the saved key carries the new value.
		GameManager.instance.swipeOrTilt = 1 ;
		
		GameManager.instance.SaveGame();
		
		GameObject cameraParent = GameObject.FindGameObjectWithTag("mainCameraParent") ;
		
		mainCamera MC = (mainCamera) cameraParent.GetComponent("mainCamera");
		
		MC.setSwipeOrTilt() ;
		
		GameObject switchText = GameObject.FindGameObjectWithTag("controlText") ;
		
		
		// These positions mirror controlSelect: the text moves from the origin to x 50, the panel
		// from z -2.5 to -50, and the play button from z -52.5 back to -2.5.
		switchText.transform.position = new Vector3(50.0f,0, 0) ;
		
		transform.parent.transform.localPosition = new Vector3(0.0f,0, -50.0f) ;

		GameObject titleButtonsLeft = transform.parent.parent.transform.Find("titleButtonsLeft").gameObject ;
		GameObject titleButtonsRight = transform.parent.parent.transform.Find("titleButtonsRight").gameObject ;
		GameObject titlePlayButton = transform.parent.parent.transform.Find("titlePlay").gameObject ;

		titleButtonsLeft.transform.eulerAngles = new Vector3(0,0,355) ;
		titleButtonsRight.transform.eulerAngles = new Vector3(0,0,355) ;
		titlePlayButton.transform.localPosition = new Vector3(titlePlayButton.transform.localPosition.x,
		                                                      titlePlayButton.transform.localPosition.y,-2.5f) ;

	}
	
	void  OnTouchDrag() {

	}
}
