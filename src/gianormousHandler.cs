/*
 * Three seconds after start, moves the object named cubeGianormous to (0, 40, 30). This object
 * destroys itself when an enemy enters its trigger.
 */
using UnityEngine;
using System.Collections;

public class gianormousHandler : MonoBehaviour {

	GameObject cubeGianormous;

	// Use this for initialization
	void Start () {
		cubeGianormous = GameObject.Find("cubeGianormous");
		StartCoroutine("Delay");
	}

	void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.gameObject.tag == "enemy") {
			Destroy (gameObject);
		} 
	}

	IEnumerator Delay ()
	{
		yield return new WaitForSeconds (3f);
		cubeGianormous.transform.position = new Vector3 (0.0f, 40f, 30f);
	}
}
