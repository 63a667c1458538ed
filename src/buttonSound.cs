/*
 * Cycles AudioManager.audioSet through 1, 2, 0 and back to 1 on release, and mirrors it on two
 * sibling icons: 1 shows only menuMusicOn, 2 only menuSoundOn, and 0 neither. Start sets the icons
 * from the current value.
 */
using UnityEngine;

public class buttonSound : MonoBehaviour {
	GameObject soundIcon;
	GameObject musicIcon;
	
	// Use this for initialization
	void Start () {
		soundIcon = transform.parent.Find("menuSoundOn").gameObject;
		musicIcon = transform.parent.Find("menuMusicOn").gameObject;
		
		if (AudioManager.instance.audioSet == 1){
			soundIcon.GetComponent<Renderer>().enabled = false;
			musicIcon.GetComponent<Renderer>().enabled = true;
		}else if (AudioManager.instance.audioSet == 2){
			soundIcon.GetComponent<Renderer>().enabled = true;
			musicIcon.GetComponent<Renderer>().enabled = false;
		}else if (AudioManager.instance.audioSet == 0){
			soundIcon.GetComponent<Renderer>().enabled = false;
			musicIcon.GetComponent<Renderer>().enabled = false;
		}
	}
	
	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
		// The click plays before switching away from 1 or 2, but not when leaving 0; any other
		// audioSet value leaves the audio and icons unchanged.
		if (AudioManager.instance.audioSet == 1) {
			AudioManager.instance.playButtonSound();
			AudioManager.instance.SetAudio(2);
			soundIcon.GetComponent<Renderer>().enabled = true;
			musicIcon.GetComponent<Renderer>().enabled = false;
		} else if (AudioManager.instance.audioSet == 2){
			AudioManager.instance.playButtonSound();
			AudioManager.instance.SetAudio(0);
			soundIcon.GetComponent<Renderer>().enabled = false;
			musicIcon.GetComponent<Renderer>().enabled = false;
		} else if (AudioManager.instance.audioSet == 0){
			AudioManager.instance.SetAudio(1);
			soundIcon.GetComponent<Renderer>().enabled = false;
			musicIcon.GetComponent<Renderer>().enabled = true;
		}
	}
	
	void OnTouchDrag(){
	}
}
