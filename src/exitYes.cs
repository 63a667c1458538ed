/*
 * Confirm button of the exit prompt. Its release quits the application, which has no effect in the
 * editor, and gaze brightens its tint.
 */
using UnityEngine;

public class exitYes : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		


	}
	
	void  OnTouchStart() {


	}
	
	void  OnTouchEnd() 
	{

		Application.Quit() ;

		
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
