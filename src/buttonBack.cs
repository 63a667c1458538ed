/*
 * Plays its animation on touch start. On release it plays the button sound, reloads saved
 * progress, then switches to the BoxSelect scene.
 */
using UnityEngine;

public class buttonBack : MonoBehaviour {
	
	void Start () {
	
	}
	
	void OnTouchStart() {
		GetComponent<Animation>().Play();
	}
	
	void OnTouchEnd() {
		AudioManager.instance.playButtonSound();
		GameManager.instance.LoadGame();
		
		Application.LoadLevel("BoxSelect");
	}
	
	void OnTouchDrag() {
		
	}
	
	
}
