/*
 * While a player sphere stays inside the trigger, pulls it toward this object's centre with a
 * force that weakens with distance.
 */
using UnityEngine;

public class magnetField : MonoBehaviour {

	GameObject sphereGO;
	Vector3 deltaPos;
	public Vector3 Fg;
	public float FgStrength = 20000;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.tag == "playerSphere") {
				}
	}

	void OnTriggerStay(Collider otherObject)
	{
		if (otherObject.tag == "playerSphere") {
			sphereGO = otherObject.gameObject;
			deltaPos = transform.position - sphereGO.transform.position;
			// Example: at distance 2 with the default strength and a 0.02 s step, the pull is
			// 20000 × 0.02 / 2 = 200.
			Fg = deltaPos.normalized*FgStrength*Time.deltaTime/deltaPos.magnitude;
			otherObject.attachedRigidbody.AddForce(Fg);
		}
	}
	
	void OnTriggerExit(Collider otherObject)
	{
		if (otherObject.tag == "spaceship") {
		}
	}
}
