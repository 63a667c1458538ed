/*
 * Reloads the current level on press, after blanking an endless save when currentBox is -1 and
 * clearing the menu flag; gaze sets the tint to 0.7 or 0.5.
 */
using UnityEngine;
using System.Collections;

public class buttonRestart : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	}
	
	void OnTouchStart(){
		AudioManager.instance.playButtonSound();
		if (GameManager.instance.currentBox == -1){
			GameManager.instance.BlankEndlessSave();
		}
		mainCamera.isMenuOn = false;
		StartCoroutine(loadLevel());
	}
	
	IEnumerator loadLevel()
	{
		// Scene names are built from GameManager: box 2, level 7 loads Level2_7, and in endless
		// mode level 3 loads Endless3; a boxSelected of 0 loads nothing.
		if (GameManager.instance.boxSelected > 0){
			string thisLevel = "Level"+GameManager.instance.currentBox.ToString()+"_"+GameManager.instance.currentLevel.ToString();
			AsyncOperation async = Application.LoadLevelAsync(thisLevel);
			yield return async;			
		}else if (GameManager.instance.boxSelected < 0){
			string thisLevel = "Endless"+GameManager.instance.currentLevel.ToString();
			AsyncOperation async = Application.LoadLevelAsync(thisLevel);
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
