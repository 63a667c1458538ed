/*
 * On touch, plays the button sound and loads the next menu asynchronously. Levels below 10 return
 * to the level select for the current box, with positive boxes going to LevelSelect and negative
 * ones to LevelSelectEndless; other levels go to BoxSelect. Gaze brightens the tint.
 */
using UnityEngine;
using System.Collections;

public class nextLevel : MonoBehaviour {
	void Start () {
	
	}
	
	void OnTouchStart () {
		if(GameManager.instance.currentLevel < 10){
			AudioManager.instance.playButtonSound();
			StartCoroutine(loadLevelSelect());
		}
		else{
			AudioManager.instance.playButtonSound();
			StartCoroutine(loadMain());
		}
	}
	
	void OnTouchEnd () {
	}

	IEnumerator loadLevelSelect(){
		// A box of 0 matches neither branch, so nothing loads.
		if(GameManager.instance.currentBox >0){
			AsyncOperation async = Application.LoadLevelAsync("LevelSelect");
			yield return async;
		}
		else if(GameManager.instance.currentBox <0){
			AsyncOperation async = Application.LoadLevelAsync("LevelSelectEndless");
			yield return async;
		}
	}
	
	IEnumerator loadMain(){
		AsyncOperation async = Application.LoadLevelAsync("BoxSelect");
		yield return async;
	}

	void OnTouchDrag () {
	}

	void GazeOn () {
		gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.70f, 0.70f, 0.70f));
	}
	
	void GazeOff () {
		gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.50f, 0.50f, 0.50f));
	}
}
