/*
 * Once the renderer is visible and the parent rigidbody sleeps, turns on the child particle
 * emitter after a random delay of up to three seconds.
 */
using UnityEngine;
using System.Collections;

public class endStars : MonoBehaviour {
	float delayStart;
	bool playSound = true;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// The check passes on every frame the parent stays asleep, so a new sparkleOn starts each
		// frame. playSound lets only the first one that finds an emitter play the sound.
		if (GetComponent<Renderer>().enabled == true && transform.parent.GetComponent<Rigidbody>().IsSleeping()) {
			StartCoroutine("sparkleOn");
				}

	}
	
	IEnumerator sparkleOn ()
	{
		delayStart = Random.Range(0.001f,3f);
		yield return new WaitForSeconds (delayStart);
		ParticleEmitter particleEmit = gameObject.GetComponentInChildren <ParticleEmitter>();
		
		if(particleEmit != null)
		{
			particleEmit.emit = true;
			if(playSound == true)
			{
				AudioManager.instance.playStarBlingSound();
				playSound = false;
			}
		}


	}
}
