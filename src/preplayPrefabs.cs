/*
 * On start, spawns one boomBreak clone at (0, 1, 0) unless LevelManager.boomPreplay equals 2, and
 * keeps the clone in breakClone.
 */
using UnityEngine;

public class preplayPrefabs : MonoBehaviour {

	public GameObject boomBreak;
	private GameObject breakClone;

	// Use this for initialization
	void Start () {
		if(LevelManager.boomPreplay != 2){
		
			Vector3 instantiateVector = new Vector3(0.0f, 1.0f, 0.0f);
			breakClone = (GameObject)Instantiate (boomBreak, instantiateVector, Quaternion.identity);
		}



	}



}
