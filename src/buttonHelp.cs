/*
 * Restarts the tutorial from the pause menu: the release closes the menu through the menuPause on
 * menuClose, two levels up, then sets tutorialStep to 1 before calling doTut.
 */
using UnityEngine;

public class buttonHelp : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	void OnTouchStart(){
	}

	void OnTouchEnd(){
		AudioManager.instance.playButtonSound();
		GameObject menuPauseGO = transform.parent.parent.Find("menuClose").gameObject;
		menuPause script = (menuPause)menuPauseGO.GetComponent("menuPause");
		script.OnTouchEnd();
		LevelManager.tutorialStep = 1;
		GameObject tutorialGO = GameObject.FindGameObjectWithTag("tutorial");
		tutorial tutorialScript = (tutorial)tutorialGO.GetComponent("tutorial");
		tutorialScript.doTut();
	}
	
	void OnTouchDrag(){
	}
}
