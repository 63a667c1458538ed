/*
 * Drives one launched sphere through its life according to its PlayerType. Start wires up the
 * references each type needs, Update keeps a lifting sphere hung under the lifter, and the
 * collision callbacks choose sound, debris and destruction per type. Timed exits go through
 * startFade and Fade, and most impact paths end in DestroySphere, which spawns the final effect
 * before removing the object. Boom spheres share the bulletTime manager and their child zone's
 * collision count to trigger bullet time, and boomSphere lets other code detonate a boom sphere
 * without a collision.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class playerSphere : MonoBehaviour {
	public enum PlayerType {normal, boom, heavy, homing, ice, decoy, boomMini, noDamage};
	public enum SphereState { lifting, readyToLaunch, launched, idle };

	public PlayerType playerType;
	public SphereState sphereState;
	public GameObject boomBreak;
	public GameObject sphereExplosion;
	public GameObject homingBreak;
	public GameObject heavyBreak;
	public GameObject decoyBreak;
	public GameObject icePatch;
	public GameObject particleIcedPrefab;

	private playerSphere PS;
	private GameObject lifter;
	private GameObject bulletTimeManagerGO;
	private bulletTime BT;
	private GameObject bulletTimeZone;
	private boomBulletTime BBT;


	void Start () {
		// A noDamage sphere keeps that type for only 0.1 seconds before delayDamage turns it into
		// boomMini, so a collision in that window matches no branch in OnCollisionEnter.
		if (playerType == PlayerType.noDamage ) {
				
			StartCoroutine(delayDamage());

		}
		else if (playerType == PlayerType.boom) {

			// Only boom spheres look up the bullet-time manager and their child bulletTimeZone; BT
			// and BBT stay unassigned for every other type.
			bulletTimeManagerGO = GameObject.FindGameObjectWithTag ("bulletTimeManager");
			BT = (bulletTime)bulletTimeManagerGO.GetComponent ("bulletTime");

			bulletTimeZone = transform.Find ("bulletTimeZone").gameObject;
			BBT = (boomBulletTime)bulletTimeZone.GetComponent ("boomBulletTime");
		}
		lifter = GameObject.FindGameObjectWithTag ("lifter");
	}

	void Update () {

		// Heavy spheres are not pinned to the lifter; every other type is placed 0.95 below it
		// each frame while lifting.
		if (sphereState == SphereState.lifting && playerType != PlayerType.heavy)
		{
			transform.position = new Vector3(lifter.transform.position.x, lifter.transform.position.y-0.95f, lifter.transform.position.z);
		}
	}

	void OnCollisionEnter(Collision otherObject)
	{

		if (playerType == PlayerType.normal) {

			if (otherObject.gameObject.tag == "enemy") {
				AudioManager.instance.playCubeExplosionSound();
				DestroySphere (1.0f);
			}
			if (otherObject.gameObject.tag == "floor") {
				AudioManager.instance.playSphereBounceSound();
			}
		}


		else if (playerType == PlayerType.boom) {

			// Boom spheres detonate on their first enemy or floor hit; if the child zone has
			// counted at least five collisions, bulletTimeStep on the shared manager is set to 1.
			if (otherObject.gameObject.tag == "enemy" || otherObject.gameObject.tag == "floor") {

				if(BBT.collisionCount >= 5){
					BT.bulletTimeStep = 1;
				}
				AudioManager.instance.playBoomExplosionSound ();

				// Debris and blast spawn 0.2 above the sphere's centre, and the debris copies the
				// sphere's rotation.
				Vector3 currentPos = new Vector3 (transform.position.x, transform.position.y + 0.2f, transform.position.z);
				GameObject breakClone = (GameObject)Instantiate (boomBreak, currentPos, Quaternion.identity);
				breakClone.transform.rotation = transform.rotation;

				GameObject explosionClone = (GameObject)Instantiate (sphereExplosion, currentPos, Quaternion. identity);

				DestroySphere (1.0f);
			}
		}

		else if (playerType == PlayerType.boomMini)
		{
			if (otherObject.gameObject.tag == "enemy") {
				DestroySphere (1.0f);
			}
			else if (otherObject.gameObject.tag == "floor") {
				// A boomMini that lands on the floor is not destroyed at once; Fade with a
				// two-second life span moves it to layer 10 and removes it 3 seconds after that.
				StartCoroutine (Fade (2.0f));
			}
		}

		else if (playerType == PlayerType.homing)
		{
			if (otherObject.gameObject.tag == "enemy" || otherObject.gameObject.tag == "floor") {
				AudioManager.instance.playCubeExplosionSound();

				Vector3 currentPos = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
				GameObject breakClone = (GameObject)Instantiate (homingBreak, currentPos, Quaternion.identity);
				breakClone.transform.rotation = transform.rotation;
				DestroySphere (1.0f);
			}
		}

		else if (playerType == PlayerType.ice)
		{
			// Ice spheres react only to the floor: they leave an ice patch at height 0.003 under
			// the sphere's x and z with a fixed orientation, then break.
			if (otherObject.gameObject.tag == "floor") {

				AudioManager.instance.playIceStartSound ();

				Vector3 currentPos = new Vector3 (transform.position.x, 0.003f, transform.position.z);
				GameObject icePatchClone = (GameObject)Instantiate (icePatch, currentPos, Quaternion.identity);
				icePatchClone.transform.eulerAngles = new Vector3 (270.0f, 176.3926f, 0.0f);

				DestroySphere (1.0f);
			}

		}

		else if (playerType == PlayerType.heavy)
		{
			// Heavy spheres survive contact with the floor or with anything on layer 9 and only
			// play a sound; their end comes from the heavy branch of Fade.
			if (otherObject.gameObject.tag == "floor" || otherObject.gameObject.layer == 9) {
				AudioManager.instance.playSphereBounceHeavySound();

			}
		}

		else if (playerType == PlayerType.decoy)
		{
			if (otherObject.gameObject.tag == "floor") {
				AudioManager.instance.playSphereBounceSound();
			}
		}
	}

	/// <summary>
	/// While the sphere is inside a gap trigger its shadow child is hidden; boomMini and noDamage
	/// spheres are skipped, and every other type needs a child named shadowSphere.
	/// </summary>
	void OnTriggerStay(Collider otherObject){
		if (otherObject.gameObject.tag == "gap" && playerType != PlayerType.boomMini && playerType != PlayerType.noDamage) {

			GameObject shadowGO = transform.Find ("shadowSphere").gameObject;
			shadowGO.GetComponent<Renderer> ().enabled = false;
		}
	}

	void OnTriggerExit(Collider otherObject){
		// Leaving the gap shows the shadow again, unless Fade has already moved the sphere to
		// layer 10.
		if (otherObject.gameObject.tag == "gap" && playerType != PlayerType.boomMini && playerType != PlayerType.noDamage && gameObject.layer != 10) {

			GameObject shadowGO = transform.Find ("shadowSphere").gameObject;
			shadowGO.GetComponent<Renderer> ().enabled = true;
		}
	}

	/// <summary>
	/// Normal and boom spheres fade after 10 seconds and heavy ones after 15; other types ignore
	/// this call.
	/// </summary>
	public void startFade(){
		if (playerType == PlayerType.normal) {
			StartCoroutine (Fade (10.0f));
		}
		else if (playerType == PlayerType.boom) {
			StartCoroutine (Fade (10.0f));
		}
		else if (playerType == PlayerType.heavy) {
			StartCoroutine (Fade (15.0f));
		}
	}

	IEnumerator Fade(float lifeSpan)
	{
		// A heavy sphere explodes when its life span ends instead of fading.
		if (playerType == PlayerType.heavy) {

			yield return new WaitForSeconds(lifeSpan);

			Vector3 currentPos = new Vector3 (transform.position.x, transform.position.y + 0.2f, transform.position.z);

			AudioManager.instance.playBoomExplosionSound();

			GameObject breakClone = (GameObject)Instantiate (heavyBreak, currentPos, Quaternion.identity);
			breakClone.transform.rotation = transform.rotation;

			DestroySphere (1.0f);
		} 
		else {

			yield return new WaitForSeconds(lifeSpan);
			// Moving to layer 10 and turning off collisions between layers 9 and 10 stops the
			// sphere hitting layer 9 objects; IgnoreLayerCollision is a global physics setting,
			// not a per-object one.
			gameObject.layer = 10;
			Physics.IgnoreLayerCollision(9, 10);
			if (playerType == PlayerType.normal) {
				GameObject shadowGO = transform.Find ("shadowSphere").gameObject;
				shadowGO.GetComponent<Renderer> ().enabled = false;
			}
			// The sphere is removed 3 seconds later, so its total time after the call is lifeSpan
			// plus 3 seconds.
			yield return new WaitForSeconds(3.0f);
			Destroy(gameObject);
		}
	}

	IEnumerator delayDamage()
	{
		yield return new WaitForSeconds(0.1f);
		playerType = PlayerType.boomMini;
	}

	/// <summary>
	/// Ice spheres leave iced particles, boom spheres add nothing here because their callers
	/// already spawned debris and blast, and all other types spawn a splosion of size splodeScale;
	/// every path then destroys the sphere.
	/// </summary>
	private void DestroySphere(float splodeScale){

		if (playerType == PlayerType.ice) {

			Instantiate (particleIcedPrefab, transform.position, Quaternion.identity);

		}
		else if (playerType != PlayerType.boom) {

			SplosionManager.spawnSplosion (transform.position, splodeScale);

		}

		Destroy (gameObject);

	}

	/// <summary>
	/// Runs the same detonation as a boom sphere's collision, callable from outside; BT and BBT are
	/// assigned in Start only for boom spheres, so this relies on being called on one.
	/// </summary>
	public void boomSphere(){

		if(BBT.collisionCount >= 5){
			BT.bulletTimeStep = 1;
		}
		AudioManager.instance.playBoomExplosionSound ();

		Vector3 currentPos = new Vector3 (transform.position.x, transform.position.y + 0.2f, transform.position.z);
		GameObject breakClone = (GameObject)Instantiate (boomBreak, currentPos, Quaternion.identity);
		breakClone.transform.rotation = transform.rotation;

		GameObject explosionClone = (GameObject)Instantiate (sphereExplosion, currentPos, Quaternion. identity);

		DestroySphere (1.0f);
	}


}
