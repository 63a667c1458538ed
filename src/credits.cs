/*
 * Credits-scene object that registers itself as LevelManager.enemyTarget. It plays the heavy
 * bounce sound when an enemy-tagged object hits it and raises the time scale to 2 after a short
 * delay.
 */
using UnityEngine;
using System.Collections;

public class credits : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		LevelManager.enemyTarget = gameObject ;
		
		StartCoroutine("delayTime") ;

	}
	
	void OnCollisionEnter(Collision otherObject)
	{
		
				
		if(otherObject.gameObject.tag == "enemy") {
			

			AudioManager.instance.playSphereBounceHeavySound();
			
		}
		
				
	}
	
	IEnumerator delayTime() {
		
		
		yield return new WaitForSeconds(0.1f) ;
		
		Time.timeScale=2.0f ;
		
	}
	
	void  OnTouchStart() {


	}
	
	void  OnTouchEnd() 
	{
		
	}
	
	void  OnTouchDrag() {

	}
}
