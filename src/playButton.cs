/*
 * Play button: releasing it loads the BoxSelect scene, and gaze turns its tint orange and plays
 * the pointer's pointerOn animation.
 */
using UnityEngine;

public class playButton : MonoBehaviour {
	
	private GameObject vrPointer ;
	private bool highlightOn ;	


	// Use this for initialization
	void Start () {
		

		vrPointer = GameObject.FindGameObjectWithTag("vrPointer");
	}
	
	void  OnTouchStart() {

	}
	
	void  OnTouchEnd() 
	{

		AudioManager.instance.playButtonSound();
		
		
		Application.LoadLevel("BoxSelect");
		

		
	}
	
	void  OnTouchDrag() {
		
	}
	
	void GazeOn()
	{
		GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 1.0f, 0.25f, 0.0f ));
		
		// GazeOn arrives every frame while the button is looked at; the flag limits the animation
		// to once per gaze until GazeOff resets it.
		if(!highlightOn) {
			
			vrPointer.GetComponent<Animation>().Play("pointerOn") ;
			
			highlightOn = true ;
		}
	}
	
	void GazeOff()
	{
		GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.5f, 0.5f, 0.5f ));
		
		
		if(highlightOn) {
			
			highlightOn = false ;
			
		}
	
	}
}
