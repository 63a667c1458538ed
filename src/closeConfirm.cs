/*
 * Closes the shop's confirmation panel on touch: it plays the cancel sound, moves the panel pieces
 * away and clears mainCamera.isBuyOn.
 */
using UnityEngine;

public class closeConfirm : MonoBehaviour {


	private GameObject confirmBoxesTextGO; 
	// Use this for initialization
	void Start () {

		confirmBoxesTextGO = GameObject.FindGameObjectWithTag ("confirmBoxesText");

	}
	
	void OnTouchStart () {
		

		
	}

	public void OnTouchEnd () {

		AudioManager.instance.playButtonCancelSound(); 

		Vector3 offScreen = new Vector3(50f, 50f, -2.5f);
		
		// offScreen parks pieces far from view. confirmBoxes returns to its origin, and this
		// button's parent is moved away too.
		transform.parent.parent.Find("confirmBox").localPosition = offScreen; 
		transform.parent.parent.Find("confirmBoxes").localPosition = new Vector3(0f, 0f, -2.5f);
		
		transform.parent.localPosition = offScreen; 
		
		transform.parent.parent.Find("confirmButtonsRight").localPosition = offScreen; 
		
		confirmBoxesTextGO.transform.localPosition = offScreen; 
		
		mainCamera.isBuyOn = false;

	}
	
	void OnTouchDrag () {
		
	}	

}
