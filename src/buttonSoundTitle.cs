/*
 * Cycles the title audio setting through the values 1, 2 and 0 on each release and shows the
 * matching icon. Value 1 shows titleMusicOn, value 2 shows titleSoundOn, and 0 shows neither.
 * Start reads the current setting from AudioManager so the icons match on entry. The gaze handlers
 * tint the button and both icons together.
 */
using UnityEngine;

public class buttonSoundTitle : MonoBehaviour {
	
	GameObject soundIcon ;
	GameObject musicIcon ;
	
	// Use this for initialization
	void Start () {

		// Both icons are siblings found by name under this button's parent, and every handler
		// below uses them.
		soundIcon = transform.parent.Find("titleSoundOn").gameObject ;
		
		musicIcon = transform.parent.Find("titleMusicOn").gameObject ;
		
		if(AudioManager.instance.audioSet == 1) {

			soundIcon.GetComponent<Renderer>().enabled = false ;
			
			musicIcon.GetComponent<Renderer>().enabled = true ;
			
		}
		else if(AudioManager.instance.audioSet == 2) {

			soundIcon.GetComponent<Renderer>().enabled = true ;

			musicIcon.GetComponent<Renderer>().enabled = false ;
			
		}
		else if(AudioManager.instance.audioSet == 0) {

			soundIcon.GetComponent<Renderer>().enabled = false ;
			musicIcon.GetComponent<Renderer>().enabled = false ;	
			
		}



	}
	
	void  OnTouchStart() {
		
		GetComponent<Animation>().Play();
		
	}
	
	public void  OnTouchEnd() 
	{

		// The cycle goes from 1 to 2, from 2 to 0 and from 0 back to 1. The click sound plays
		// before SetAudio only when leaving 1 or 2, so the step from 0 to 1 is silent.
		if(AudioManager.instance.audioSet == 1) {

			AudioManager.instance.playButtonSound();

			AudioManager.instance.SetAudio(2) ;

			soundIcon.GetComponent<Renderer>().enabled = true ;
			musicIcon.GetComponent<Renderer>().enabled = false ;

		}
		else if(AudioManager.instance.audioSet == 2) {

			AudioManager.instance.playButtonSound();

			AudioManager.instance.SetAudio(0) ;
			
			soundIcon.GetComponent<Renderer>().enabled = false ;
			musicIcon.GetComponent<Renderer>().enabled = false ;

		}
		else if(AudioManager.instance.audioSet == 0) {

			AudioManager.instance.SetAudio(1) ;
			
			soundIcon.GetComponent<Renderer>().enabled = false ;
			musicIcon.GetComponent<Renderer>().enabled = true ;

		}
		
	}

	void  OnTouchDrag() {
		
	}

	void GazeOn()
	{

		GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.7f, 0.7f, 0.7f ));
		soundIcon.GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.7f, 0.7f, 0.7f ));
		musicIcon.GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.7f, 0.7f, 0.7f ));


	}
	
	void GazeOff()
	{

		GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.5f, 0.5f, 0.5f ));
		soundIcon.GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.5f, 0.5f, 0.5f ));
		musicIcon.GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.5f, 0.5f, 0.5f ));

	}
}
