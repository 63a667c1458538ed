/*
 * Highlights on gaze by setting _TintColor to 0.7 grey and back to 0.5; Renderer.material gives
 * this object its own material copy.
 */
using UnityEngine;

public class buttonClose : MonoBehaviour {

	// Use this for initialization
	void Start () {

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
