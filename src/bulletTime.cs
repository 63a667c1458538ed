/*
 * Holds bullet-time settings; its coroutine waits 0.09 seconds of scaled time and then sets
 * bulletTimeStep to 3.
 */
using UnityEngine;
using System.Collections;

public class bulletTime: MonoBehaviour {
	float bulletTimeRate = .2f;
	float bulletTimeScale = .2f;
    public int bulletTimeStep;
    public bool isMenuOpen;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator bulletTimeWait() {
		yield return new WaitForSeconds(.09f);
		bulletTimeStep = 3;
	}
}
