/*
 * Counts each entry of an enemy-tagged collider into this trigger; re-entries count again.
 */
using UnityEngine;

public class boomBulletTime : MonoBehaviour {
    public int collisionCount;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider otherObject) {
		if (otherObject.gameObject.tag == "enemy") {
			collisionCount++;
		}
	}
}
