/*
 * Sound toggle: Start shows the sibling menuSoundOn icon when audio is on, and a touch switches
 * AudioManager between SetAudio(-1) and SetAudio(1), hiding or showing the icon to match.
 */
using UnityEngine;

public class audioButton : MonoBehaviour {
	void Start () {
		if (AudioManager.instance.audioOn) {
			transform.parent.Find("menuSoundOn").gameObject.GetComponent<Renderer>().enabled = true;
		} else if (!AudioManager.instance.audioOn) {
			transform.parent.Find("menuSoundOn").gameObject.GetComponent<Renderer>().enabled = false;
		}
	}
	
	void OnTouchStart(){
		// The button sound is played before SetAudio(-1), while audio is still on.
		if (AudioManager.instance.audioOn) {
			AudioManager.instance.playButtonSound();
			AudioManager.instance.SetAudio(-1);
			transform.parent.Find("menuSoundOn").gameObject.GetComponent<Renderer>().enabled = false;
		} else if (!AudioManager.instance.audioOn) {
			AudioManager.instance.SetAudio(1);
			transform.parent.Find("menuSoundOn").gameObject.GetComponent<Renderer>().enabled = true;
		}
	}
	
	void OnTouchEnd(){
	}
	
	void OnTouchDrag(){
	}
}
