/*
 * Returns to level select on press. After the click, an endless save (currentBox -1) is blanked
 * and the menu flag is cleared. A coroutine then loads LevelSelect for a positive boxSelected or
 * LevelSelectEndless for a negative one.
 */
using UnityEngine;
using System.Collections;

public class buttonLevelSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	void OnTouchStart(){
		AudioManager.instance.playButtonSound();
		if (GameManager.instance.currentBox == -1){
			GameManager.instance.BlankEndlessSave();
		}
		mainCamera.isMenuOn = false;
		StartCoroutine(loadMain());
	}
	
	IEnumerator loadMain()
	{
		// A boxSelected of 0 loads no scene.
		if (GameManager.instance.boxSelected > 0){
			AsyncOperation async = Application.LoadLevelAsync("LevelSelect");
			yield return async;			
		}else if (GameManager.instance.boxSelected < 0){
			AsyncOperation async = Application.LoadLevelAsync("LevelSelectEndless");
			yield return async;			
		}

	}
	
	void OnTouchEnd(){
	}
	
	void OnTouchDrag(){
	}
	
	void GazeOn(){
		gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(.7f,.7f,.7f));
	}
	
	void GazeOff(){
		gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(.5f,.5f,.5f));
	}
}
