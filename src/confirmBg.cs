/*
 * Gives the confirmation background touch handlers that do nothing.
 */
using UnityEngine;

public class confirmBg : MonoBehaviour {


	// Use this for initialization
	void Start () {

		

	}
	
	void OnTouchStart () {
		

		
	}

	void OnTouchEnd () {

	
	}
	
	void OnTouchDrag () {
		
	}	

}
