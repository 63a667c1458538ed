/*
 * Rides 4 units below its parent playerSphere as a trigger that locks onto the first enemy it
 * touches, then pulls the launched sphere straight at that enemy. Update repositions the trigger
 * each frame. While a target is held and the sphere is launched, it turns on the trail, switches
 * off gravity and replaces the velocity with a fresh push every frame.
 */
using UnityEngine;

public class sphereLockOn : MonoBehaviour {

	private GameObject closestTarget;
	private GameObject parentSphere;
	private playerSphere PS;
	private bool colliderActive = true;

	private float smallestDistToTarget = 1000000;
	private float physicsMultiplier = 0.5f;

	// Use this for initialization
	void Start () {
		parentSphere = this.transform.parent.gameObject;
		PS = (playerSphere)parentSphere.GetComponent ("playerSphere");
	}

	// Update is called once per frame
	void Update () {

		transform.position = new Vector3 (parentSphere.transform.position.x, parentSphere.transform.position.y - 4.0f, parentSphere.transform.position.z);

		if (closestTarget != null && PS.sphereState == playerSphere.SphereState.launched) {

			TrailRenderer trailRenderer = parentSphere.GetComponentInChildren<TrailRenderer> ();
			trailRenderer.enabled = true;

			Vector3 vectorToTarget = closestTarget.transform.position - parentSphere.transform.position;
			Vector3 unitVectorToTarget = vectorToTarget.normalized;
			Vector3 forceVector = unitVectorToTarget * 1000;
			parentSphere.GetComponent<Rigidbody> ().useGravity = false;
			// Zeroing the velocity each frame means the only motion is this frame's force, 1000
			// times 0.5 = 500 toward the target, in the default force mode.
			parentSphere.GetComponent<Rigidbody> ().velocity = new Vector3 (0.0f, 0.0f, 0.0f);
			parentSphere.GetComponent<Rigidbody> ().AddForce (forceVector * physicsMultiplier);
		} else {
			// Unless the sphere is both locked and launched, the trigger is re-armed, so before
			// launch a newly touched enemy replaces the held target.
			colliderActive = true;
		}

	}

	void OnTriggerEnter(Collider otherObject){
		if (otherObject.tag == "enemy" && colliderActive == true) {
			closestTarget = otherObject.gameObject;
			colliderActive = false;
			AudioManager.instance.playHomingLockSound();

		}
	}

	void GetClosestTarget(){

		// smallestDistToTarget is never reset, so a later scan replaces the target only with an
		// enemy nearer than the best distance seen so far.
		Collider[] targetColliders = Physics.OverlapSphere (transform.position, 10.0f);

		foreach (Collider collider in targetColliders) {

			if (!collider) {
				continue;
			}

			if(collider.tag == "enemy"){

				Vector3 vectorToTarget = collider.transform.position - transform.position;
				float distanceToTarget =  vectorToTarget.magnitude;

				if(distanceToTarget < smallestDistToTarget){
					smallestDistToTarget = distanceToTarget;
					closestTarget = collider.gameObject;
				}

			}

		}
	}

	void GoToTarget(){

	}
}
