/*
 * On a collision with anything not named "pusher", plays the giant cube sound at 0.6, then echoes
 * it at 0.4 and 0.2, 0.4 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class theEnd : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	} // end function
	
		
	IEnumerator soundEcho () {
		yield return new WaitForSeconds(0.4f);
		AudioManager.instance.playCubeGiantSound(0.4f,false);
		yield return new WaitForSeconds(0.4f);
		AudioManager.instance.playCubeGiantSound(0.2f,false);
	} // end function
	
	void OnCollisionEnter (Collision otherObject) {
		if (otherObject.gameObject.name != "pusher") {
			AudioManager.instance.playCubeGiantSound(0.6f,false);
			StartCoroutine(soundEcho());
		} // end if
	} // end function

} // end class
