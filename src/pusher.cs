/*
 * Moves a helper body, whose parent must carry cubeEnemy, toward LevelManager.enemyTarget and
 * deactivates it once it rises past centerY plus cubeSize or after three seconds. Touching a jump
 * pad instead makes the parent jump forward.
 */
using UnityEngine;
using System.Collections;

public class pusher : MonoBehaviour {

	private float randomy;
	private  GameObject enemyTarget;
	private Vector3 deltaVector;
	private Vector3 normalVector;
	public float centerY;
	private cubeEnemy CE;
	private int jumpCount;
	public float pusherAge;

	public float speed = 1.0f;
	public float cubeSize = 1.0f;
	// Use this for initialization
	void Start () {
		CE = (cubeEnemy)transform.parent.gameObject.GetComponent ("cubeEnemy");

		Physics.IgnoreLayerCollision (9, 10);
		pusherAge = Time.fixedTime;

	}
	
	void FixedUpdate () {

		if(jumpCount > 0){
			CE.JumpForward ();
			// Setting the count to -100 keeps further pad hits from lifting it above zero until
			// JumpDelay resets it after half a second, so each burst of contacts yields one jump.
			jumpCount = -100;
			StartCoroutine ("JumpDelay");
		}
		else{

			enemyTarget = LevelManager.enemyTarget;
			deltaVector = enemyTarget.transform.position - transform.position;
			normalVector = deltaVector.normalized;
			// Translate works in local space here; per second it moves 0.45 of the direction's x
			// and z and 1 upward, scaled by speed.
			transform.Translate(new Vector3(normalVector.x * 0.45f, 1.0f, normalVector.z * 0.45f) * Time.deltaTime * speed);
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			randomy = centerY + cubeSize;
			if(transform.position.y > randomy * 1.0f){
				gameObject.active = false;
			}
		}

		// pusherAge is reset here, so the three-second limit is counted again from this moment.
		if(Time.fixedTime - pusherAge >= 3.00f){
			gameObject.active = false;
			pusherAge = Time.fixedTime;
		}
	
	}

	void OnCollisionEnter(Collision otherObject)
	{
		if (otherObject.gameObject.tag == "jumpPad") {
			jumpCount += 1;
		}
	}

	IEnumerator JumpDelay()
	{
		yield return new WaitForSeconds(0.5f);
		jumpCount = 0;
	}
}
