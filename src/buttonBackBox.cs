/*
 * Back button: a press plays its animation, and a release anywhere plays a click, calls
 * GameManager.LoadGame and opens the Title scene.
 */
using UnityEngine;

public class buttonBackBox : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTouchStart(){
		GetComponent<Animation>().Play();
	}

	void OnTouchEnd(){
		AudioManager.instance.playButtonSound();
		GameManager.instance.LoadGame();
		Application.LoadLevel("Title");
	}

	void OnTouchDrag(){
		
	}
}
