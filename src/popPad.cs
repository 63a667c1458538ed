/*
 * Runs a launch pad that every five seconds randomly either drops to a low height or rises to a
 * high one with a new heading, and flings enemies that enter its trigger along its facing. Start
 * sets the first layout and Update reshuffles it on the fixed-time clock; the gizmos only draw in
 * the editor.
 */
using UnityEngine;

public class popPad : MonoBehaviour {

	/// <summary>
	/// Fixed-time stamp of the last reshuffle, compared against the five-second interval in Update.
	/// </summary>
	private float trackTime;

	private float popPower = 250;
	private float padDown = 1.3f;
	private float padUp = 2.07f;
	// Use this for initialization
	void Start () {
		trackTime = Time.fixedTime;
		switchPads ();
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.fixedTime - trackTime > 5.0f){

			switchPads ();
			trackTime = Time.fixedTime;

		}

	}

	void OnTriggerEnter(Collider otherObject){
		if(otherObject.tag == "enemy"){
			cubeEnemy cubeEnemyScript = (cubeEnemy)otherObject.gameObject.GetComponent("cubeEnemy");
			// Enemies whose isBouncing flag is set are skipped, so only an enemy that is not
			// bouncing gets launched.
			if (!cubeEnemyScript.isBouncing) {
				// The velocity change is the horizontal part of forward plus a lift of 1.25, times
				// popPower: a pad yawed to 90 degrees faces (1, 0, 0), which gives (250, 312.5,
				// 0).
				Vector3 forceVector = new Vector3 (transform.forward.x, 1.25f, transform.forward.z) * popPower;
				otherObject.GetComponent<Rigidbody>().AddForce (forceVector, ForceMode.VelocityChange);
				// The torque uses forward.y, which is 0 for a pad that is only yawed, so the enemy
				// then gets (-10, 0, 0).
				Vector3 torqueVector = new Vector3 (-10.0f, transform.forward.y * -10.0f, transform.forward.y * -10.0f);
				otherObject.GetComponent<Rigidbody> ().AddTorque (torqueVector);
				cubeEnemyScript.bounce ();
			}


		}

	}

	void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Vector3 direction = transform.TransformDirection(Vector3.forward) * 3;
		Gizmos.DrawRay(transform.position, direction);
		Gizmos.DrawWireSphere (transform.position, 0.2f);
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube (transform.position, new Vector3(5,5,5));
	}

	private void switchPads(){

		// With integer arguments Random.Range excludes the top, so values run from 0 to 19. A
		// value below 12 or exactly 13 lowers the pad and keeps its heading; 14 to 19 raise it and
		// set one of several yaws.
		int randomValue = Random.Range (0, 20);

		if(randomValue < 12){
			transform.position = new Vector3 (transform.position.x, padDown, transform.position.z);
		}
		else if(randomValue == 13){
			transform.position = new Vector3 (transform.position.x, padDown, transform.position.z);
		}
		else if(randomValue == 14){
			transform.eulerAngles = new Vector3 (0.0f, 135.0f, 0.0f);
			transform.position = new Vector3 (transform.position.x, padUp, transform.position.z);
		}
		else if(randomValue == 15){
			transform.eulerAngles = new Vector3 (0.0f, 90.0f, 0.0f);
			transform.position = new Vector3 (transform.position.x, padUp, transform.position.z);
		}
		else if(randomValue == 16){
			transform.eulerAngles = new Vector3 (0.0f, 135.0f, 0.0f);
			transform.position = new Vector3 (transform.position.x, padUp, transform.position.z);
		}
		else if(randomValue == 17){
			transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
			transform.position = new Vector3 (transform.position.x, padUp, transform.position.z);
		}
		else if(randomValue == 18){
			transform.eulerAngles = new Vector3 (0.0f, 225.0f, 0.0f);
			transform.position = new Vector3 (transform.position.x, padUp, transform.position.z);
		}
		else if(randomValue == 19){
			transform.eulerAngles = new Vector3 (0.0f, 270.0f, 0.0f);
			transform.position = new Vector3 (transform.position.x, padUp, transform.position.z);
		}
		else if(randomValue == 20){
			transform.eulerAngles = new Vector3 (0.0f, 225.0f, 0.0f);
			transform.position = new Vector3 (transform.position.x, padUp, transform.position.z);
		}
	}
}
