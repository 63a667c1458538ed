/*
 * On a first run, when no swipeOrTilt key exists, brings the control-choice panel and its prompt
 * text to the front and pushes the title buttons aside: the side groups turn 180 degrees on y and
 * the play button moves to z -52.5. The swipe, tilt and invert buttons set these positions back.
 */
using UnityEngine;

public class controlSelect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		if(!PlayerPrefs.HasKey("swipeOrTilt")) {
			
			GameObject switchText = GameObject.FindGameObjectWithTag("controlText") ;
			switchText.transform.position = new Vector3(0.0f,0, 0) ;

			transform.localPosition = new Vector3(0.0f,1.2f, -2.5f) ;
			
			GameObject titleButtonsLeft = transform.parent.transform.Find("titleButtonsLeft").gameObject ;
			GameObject titleButtonsRight = transform.parent.transform.Find("titleButtonsRight").gameObject ;
			GameObject titlePlayButton = transform.parent.transform.Find("titlePlay").gameObject ;

			titleButtonsLeft.transform.eulerAngles = new Vector3(0,180,355) ;
			titleButtonsRight.transform.eulerAngles = new Vector3(0,180,355) ;
			titlePlayButton.transform.localPosition = new Vector3(titlePlayButton.transform.localPosition.x,
			                                                      titlePlayButton.transform.localPosition.y,-52.5f) ;


			
		}

	}
}
