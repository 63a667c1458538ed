/*
 * Shows the controller map. Start picks the manager by scene: controllerManager on Title and
 * controllerManagerLevel elsewhere. A press plays the click, and the release moves the tagged map
 * to a fixed local position and sets controllerMapUp on that manager. Gaze sets the tint to 0.7 or
 * 0.5.
 */
using UnityEngine;

public class buttonController : MonoBehaviour {
	GameObject controllerMap;
	GameObject controllerManager;
	controllerManager CM;
	GameObject controllerManagerLevel;
	controllerManagerLevel CML;
	
	// Use this for initialization
	void Start () {
		controllerMap = GameObject.FindGameObjectWithTag("controllerMap");
		if (Application.loadedLevelName == "Title"){
			controllerManager = GameObject.Find("controllerManager");
			CM = (controllerManager)controllerManager.GetComponent("controllerManager");
		}else{
			controllerManagerLevel = GameObject.Find("controllerManagerLevel");
			CML = (controllerManagerLevel)controllerManagerLevel.GetComponent("controllerManagerLevel");
		}
	}
	
	void OnTouchStart(){	
		AudioManager.instance.playButtonSound();
	}
	
	public void OnTouchEnd(){
		controllerMap.transform.localPosition = new Vector3(-.0023f,-.001f,.0604f);
		// This must match the branch taken in Start, since only the manager for the current scene
		// was looked up.
		if (Application.loadedLevelName == "Title"){
			CM.controllerMapUp = true;
		}else{
			CML.controllerMapUp = true;
		}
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
