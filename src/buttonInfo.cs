/*
 * A gaze button that brightens its tint from 0.5 to 0.7 grey while looked at and opens the Credits
 * scene on release.
 */
using UnityEngine;

public class buttonInfo : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		


	}
	
	void  OnTouchStart() {


	}
	
	void  OnTouchEnd() 
	{

		
		AudioManager.instance.playButtonSound();
		
		Application.LoadLevel("Credits");
		

		
	}
	
	void  OnTouchDrag() {
		
	}
	
	void GazeOn()
	{

		GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.7f, 0.7f, 0.7f ));
	}
	
	void GazeOff()
	{

		GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.5f, 0.5f, 0.5f ));
	}
}
