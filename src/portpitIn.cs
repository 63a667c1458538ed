/*
 * Teleports enemies, player spheres and decoys that enter this pit to the matching portpitTarget,
 * which Start finds by name.
 */
using UnityEngine;

public class portpitIn : MonoBehaviour {
	public string targetNumber;
	private GameObject targetGO;

	// Use this for initialization
	void Start () {
		targetGO = GameObject.Find ("portpitTarget" + targetNumber);
	}
	
	void OnTriggerEnter(Collider otherObject){
		if (otherObject.tag == "enemy" || otherObject.tag == "playerSphere" || otherObject.tag == "decoy") {
			// The offset from the pit is kept, so an object 1 unit east of this pit lands 1 unit
			// east of the target.
			Vector3 deltaVector = otherObject.transform.position - transform.position;
			otherObject.transform.position = targetGO.transform.position + deltaVector;
		}
	}

	void OnDrawGizmos(){
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube (gameObject.transform.position, new Vector3(5f, 1f, 5f));
	}
}
