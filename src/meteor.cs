/*
 * Holds seven child pieces weightless for awakenDelay seconds, then moves the meteor to a random
 * spot, enables gravity with a push along -x, and one second later turns each piece into a moving
 * cube enemy and removes the empty parent.
 */
using UnityEngine;
using System.Collections;

public class meteor : MonoBehaviour {	
	private int i;
	public float awakenDelay = 2.0f;
	private GameObject[] meteorBits = new GameObject[7];
	void Start () {
		foreach(Transform child in transform){
			meteorBits[i] = child.gameObject;
			meteorBits[i].GetComponent<Rigidbody>().useGravity = false;
			i++;
		}
		StartCoroutine(awakenMeteor());
	}
	
	void Update () {
		
	}
	
	IEnumerator awakenMeteor(){
		yield return new WaitForSeconds(awakenDelay);
		float ranX = Random.Range(-25.0f, 55.0f);
		float ranZ = Random.Range(15.0f, 45.0f);
		transform.position = new Vector3(ranX, 
		                                 transform.position.y,
		                                 ranZ);
		for(int i = 0; i < 7; i++){
			meteorBits[i].GetComponent<Rigidbody>().useGravity = true;
			meteorBits[i].GetComponent<Rigidbody>().AddForce(-20.0f, 0.0f, 0.0f);
		}
		yield return new WaitForSeconds(1.0f);
		for(int i = 0; i < 7; i++){
			cubeEnemy CE = (cubeEnemy)meteorBits[i].GetComponent("cubeEnemy");
			CE.cubeState = cubeEnemy.CubeState.move;
			meteorBits[i].layer = 0;
			// Detaching each piece before Destroy keeps it alive when the meteor object is
			// removed.
			meteorBits[i].transform.parent = null;
		}
		Destroy(this.gameObject);
	}
}
