/*
 * When this object collides with a titleLogo-tagged object, it plays the giant cube sound three
 * times, 0.4 seconds apart, with the first argument falling 0.6, 0.4, 0.2 as an echo.
 */
using UnityEngine;
using System.Collections;

public class logoTitle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void  OnCollisionEnter( Collision otherObject )
	{

			
		if(otherObject.gameObject.tag == "titleLogo") {
			
			AudioManager.instance.playCubeGiantSound(0.6f, false) ;
			
			// Each hit starts its own sequence, so sequences can overlap.
			StartCoroutine(soundEcho()) ;
			
		}

	}
	
	IEnumerator soundEcho() {
		
		yield return new WaitForSeconds(0.4f) ;
		
		AudioManager.instance.playCubeGiantSound(0.4f, false) ;
		
		yield return new WaitForSeconds(0.4f) ;
		
		AudioManager.instance.playCubeGiantSound(0.2f, false) ;
		
	}


}
