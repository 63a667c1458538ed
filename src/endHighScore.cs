/*
 * Has no behaviour of its own: its only method, Start, is empty.
 */
using UnityEngine;

public class endHighScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

}
