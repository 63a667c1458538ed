/*
 * Raises a wall 2.2 units above its start height at 2 units per second, waits a random 3 to 10
 * seconds, lowers it back, waits again, and repeats. Touching it destroys a non-heavy player,
 * while a heavy one destroys the wall.
 */
using UnityEngine;
using System.Collections;

public class mazeShield1 : MonoBehaviour {

	private Vector3 downPos;
	private float newY;
	/// <summary>
	/// 1 is rising, -1 falling, and 0 waiting for goUp or goDown; the 0 state keeps Update from
	/// starting a new coroutine every frame.
	/// </summary>
	private int shieldDir = 1;
	private float liftRate = 2.0f;
	private float liftMax = 2.2f;
	
	void Start () {
		// The start height is the lower stop; the top stop is this plus liftMax.
		downPos = this.transform.position;
	}
	
	void Update () {
		if(shieldDir == 1){
			newY = this.transform.position.y + liftRate * Time.deltaTime;
			if(newY >= (downPos.y + liftMax)){
				newY = downPos.y + liftMax;
				shieldDir = 0;
				StartCoroutine(goDown ());
			}
			this.transform.position = new Vector3(this.transform.position.x, newY, this.transform.position.z);
		}
		else if(shieldDir == -1){
			newY = this.transform.position.y - liftRate * Time.deltaTime;
			if(newY <= downPos.y){
				newY = downPos.y;
				shieldDir = 0;
				StartCoroutine(goUp ());
			}
			this.transform.position = new Vector3(this.transform.position.x, newY, this.transform.position.z);
		}
	}
	
	void OnTriggerEnter(Collider otherObject){
		if(otherObject.tag == "playerSphere" || otherObject.tag == "decoy"){
			// Both tags are expected to carry a playerSphere component.
			playerSphere playerSphereScript = (playerSphere)otherObject.gameObject.GetComponent("playerSphere");
			if(playerSphereScript.playerType == playerSphere.PlayerType.heavy){
				//Destroy Wall
				AudioManager.instance.playCubeExplosionSound();
				Destroy(this.gameObject);
			}
			else{
				//Destroy player
				SplosionManager.spawnSplosion(otherObject.gameObject.transform.position, 1);
				AudioManager.instance.playCubeExplosionSound();
				Destroy(otherObject.gameObject);
			}
		}
	}
	
	IEnumerator goDown(){
		float ranDown = Random.Range(3.0f, 10.0f);
		yield return new WaitForSeconds(ranDown);
		shieldDir = -1;
	}
	
	IEnumerator goUp(){
		float ranDown = Random.Range(3.0f, 10.0f);
		yield return new WaitForSeconds(ranDown);
		shieldDir = 1;
	}
	
	void OnDrawGizmos(){		
		Gizmos.color = Color.red;
		// Editor-only outline drawn at the current position.
		Gizmos.DrawWireCube(transform.position, new Vector3(3.0f, 2.0f, 0.2f));
	}
}
