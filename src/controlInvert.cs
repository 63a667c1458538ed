/*
 * Control-mode button for mode 2. On release it sets the time scale to 1.6, stores and saves
 * swipeOrTilt as 2, and calls setSwipeOrTilt on the mainCamera component of the
 * mainCameraParent-tagged object. It then undoes the layout controlSelect sets up when no mode is
 * stored.
 */
using UnityEngine;

public class controlInvert : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		


	}
	
	void  OnTouchStart() {


	}
	
	void  OnTouchEnd() 
	{
		Time.timeScale=1.6f ;
		
		AudioManager.instance.playButtonSound();
		
		GameManager.instance.swipeOrTilt = 2 ;
		
		// Saving writes the swipeOrTilt key, and that key's presence keeps controlSelect from
		// showing this panel on later starts.
		GameManager.instance.SaveGame();
		
		GameObject cameraParent = GameObject.FindGameObjectWithTag("mainCameraParent") ;
		
		mainCamera MC = (mainCamera) cameraParent.GetComponent("mainCamera");
			
		MC.setSwipeOrTilt() ;
		

		
		GameObject switchText = GameObject.FindGameObjectWithTag("controlText") ;
		
		
		// Moves the prompt text and this panel 50 units away and turns the title button groups
		// from 180 back to 0 on y.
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
