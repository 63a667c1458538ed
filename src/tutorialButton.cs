/*
 * Ends the tutorial when a touch ends here, first playing the cancel sound if this renderer is
 * visible, or the normal button sound otherwise.
 */
using UnityEngine;

public class tutorialButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}

	private void OnTouchStart() {
	}
	private void OnTouchEnd() {
		//play sound
		if (GetComponent<Renderer>().enabled) { AudioManager.instance.playButtonCancelSound(); } else { AudioManager.instance.playButtonSound(); }
		
		//goto tutorialNext
		GameObject tutorialGO = GameObject.FindGameObjectWithTag ("tutorial");
		tutorial tutorialScript = (tutorial)tutorialGO.GetComponent("tutorial");
		tutorialScript.endTut();
	}
	private void OnTouchDrag() {
	}
}
