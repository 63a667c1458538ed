/*
 * A background touch surface. Touch start records the position. Each drag turns the camera by the
 * movement since the last event. A touch end that moved less than 20 pixels counts as a tap on
 * LevelManager.activeSphere. A tap on a launched, awake normal sphere splits it into two clones at
 * splitter level 2 or four at level 3. A tap on a boom sphere detonates it. After any tap, the
 * active sphere is cleared.
 */
using UnityEngine;

public class swipePad : MonoBehaviour {

	private float touchPosHoldx;
	private float touchPosHoldy;
	
	private GameObject mainCameraParent;
	private float deltaTouchMag;
	
	private Vector3 touchPosHoldVector3;

	/// <summary>
	/// Prefab cloned for the split spheres.
	/// </summary>
	public GameObject splitClone;
	private Vector3 endPos;
	private Vector3 VPTouch;
	
	// Use this for initialization
	void Start () {
		mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
	} // end Start
	
	/// <summary>
	/// Uses touch 0 when there is one and falls back to the mouse otherwise. The vector is kept for
	/// the tap test, while the x and y copies are moved on by each drag.
	/// </summary>
	void OnTouchStart() {

		if (Input.touchCount > 0)
		{
			touchPosHoldVector3 = Input.GetTouch(0).position;
		} 
		else 
		{
			touchPosHoldVector3 = Input.mousePosition;
		} // end if
		
		touchPosHoldx = touchPosHoldVector3.x;
		touchPosHoldy = touchPosHoldVector3.y;
		
	} // end OnTouchStart
	
	void OnTouchEnd() {

		if (Input.touchCount > 0)
		{
			endPos = Input.GetTouch(0).position;
		} 
		else 
		{
			endPos = Input.mousePosition;
		} // end if

			
		// Measured from the start of the touch, not from the last drag point; moving 12 pixels
		// right and 9 up gives 15, which is under 20, so it counts as a tap.
		Vector3 deltaTouch = endPos - touchPosHoldVector3;
		deltaTouchMag = deltaTouch.magnitude;
		
		// With no active sphere a tap does nothing; otherwise the sphere is cleared after the
		// branches, whether or not one fired, so each sphere takes one tap.
		if (deltaTouchMag < 20 && LevelManager.activeSphere != null) {
			
			playerSphere PS = (playerSphere)LevelManager.activeSphere.GetComponent("playerSphere");
			
			// Level 2 clones appear at the sphere's position with its velocity turned 20 degrees
			// either way about y and 7 about x. The original keeps moving.
			if (PS.playerType == playerSphere.PlayerType.normal && GameManager.instance.sphereNormalLevel == 2 && PS.sphereState == playerSphere.SphereState.launched && ! LevelManager.activeSphere.GetComponent<Rigidbody>().IsSleeping()) {
				
				AudioManager.instance.playSplitterSound();
				
				Vector3 spherePos = LevelManager.activeSphere.transform.position;
				Vector3 playerSphereVelocity = LevelManager.activeSphere.GetComponent<Rigidbody>().velocity;
				GameObject tempSphere1 = (GameObject)Instantiate(splitClone, spherePos, Quaternion.identity);
				GameObject tempSphere2 = (GameObject)Instantiate(splitClone, spherePos, Quaternion.identity);
				
				// The clones start overlapping each other and the original, so all three pairs
				// ignore collisions to keep them from pushing apart.
				Physics.IgnoreCollision (tempSphere1.GetComponent<Collider>(), tempSphere2.GetComponent<Collider>());
				Physics.IgnoreCollision (tempSphere1.GetComponent<Collider>(), LevelManager.activeSphere.GetComponent<Collider>());
				Physics.IgnoreCollision (LevelManager.activeSphere.GetComponent<Collider>(), tempSphere2.GetComponent<Collider>());
				
				tempSphere1.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(7,20,0)) * playerSphereVelocity;
				tempSphere2.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(7,-20,0)) * playerSphereVelocity;	
				
				playerSphere splitPS1 = (playerSphere)tempSphere1.GetComponent("playerSphere");
				// Clones go straight to launched and begin fading.
				splitPS1.sphereState = playerSphere.SphereState.launched;
				splitPS1.startFade();
				
				playerSphere splitPS2 = (playerSphere)tempSphere2.GetComponent("playerSphere");
				splitPS2.sphereState = playerSphere.SphereState.launched;
				splitPS2.startFade();
			} else if (PS.playerType == playerSphere.PlayerType.normal && GameManager.instance.sphereNormalLevel == 3 && PS.sphereState == playerSphere.SphereState.launched && ! LevelManager.activeSphere.GetComponent<Rigidbody>().IsSleeping()) {
				
				AudioManager.instance.playSplitterSound();
				
				Vector3 spherePos = LevelManager.activeSphere.transform.position;
				Vector3 playerSphereVelocity = LevelManager.activeSphere.GetComponent<Rigidbody>().velocity;
				GameObject tempSphere1 = (GameObject)Instantiate(splitClone, spherePos, Quaternion.identity);
				GameObject tempSphere2 = (GameObject)Instantiate(splitClone, spherePos, Quaternion.identity);
				GameObject tempSphere3 = (GameObject)Instantiate(splitClone, spherePos, Quaternion.identity);
				GameObject tempSphere4 = (GameObject)Instantiate(splitClone, spherePos, Quaternion.identity);
				
				Physics.IgnoreCollision (tempSphere1.GetComponent<Collider>(), tempSphere2.GetComponent<Collider>());
				Physics.IgnoreCollision (tempSphere1.GetComponent<Collider>(), LevelManager.activeSphere.GetComponent<Collider>());
				Physics.IgnoreCollision (LevelManager.activeSphere.GetComponent<Collider>(), tempSphere2.GetComponent<Collider>());
				Physics.IgnoreCollision (LevelManager.activeSphere.GetComponent<Collider>(), tempSphere3.GetComponent<Collider>());
				Physics.IgnoreCollision (LevelManager.activeSphere.GetComponent<Collider>(), tempSphere4.GetComponent<Collider>());
				Physics.IgnoreCollision (tempSphere1.GetComponent<Collider>(), tempSphere3.GetComponent<Collider>());
				Physics.IgnoreCollision (tempSphere1.GetComponent<Collider>(), tempSphere4.GetComponent<Collider>());
				Physics.IgnoreCollision (tempSphere2.GetComponent<Collider>(), tempSphere3.GetComponent<Collider>());
				Physics.IgnoreCollision (tempSphere2.GetComponent<Collider>(), tempSphere4.GetComponent<Collider>());
				Physics.IgnoreCollision (tempSphere4.GetComponent<Collider>(), tempSphere3.GetComponent<Collider>());
				
				
				tempSphere1.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(5,15,0)) * playerSphereVelocity;
				tempSphere2.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(5,-15,0)) * playerSphereVelocity;	
				tempSphere3.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(15,30,0)) * playerSphereVelocity;
				tempSphere4.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(15,-30,0)) * playerSphereVelocity;	
				
				playerSphere splitPS1 = (playerSphere)tempSphere1.GetComponent("playerSphere");
				splitPS1.sphereState = playerSphere.SphereState.launched;
				splitPS1.startFade();
				
				playerSphere splitPS2 = (playerSphere)tempSphere2.GetComponent("playerSphere");
				splitPS2.sphereState = playerSphere.SphereState.launched;
				splitPS2.startFade();
				

				playerSphere splitPS3 = (playerSphere)tempSphere3.GetComponent("playerSphere");
				splitPS3.sphereState = playerSphere.SphereState.launched;
				splitPS3.startFade();
				
				playerSphere splitPS4 = (playerSphere)tempSphere4.GetComponent("playerSphere");
				splitPS4.sphereState = playerSphere.SphereState.launched;
				splitPS4.startFade();
			} else if (PS.playerType == playerSphere.PlayerType.boom && PS.sphereState == playerSphere.SphereState.launched && ! LevelManager.activeSphere.GetComponent<Rigidbody>().IsSleeping()) {
				PS.boomSphere();
			}
			LevelManager.activeSphere = null;
			
			
		} // end if
		
	} // end OnTouchEnd
	
	/// <summary>
	/// Dragging advances tutorial step 13.
	/// </summary>
	void OnTouchDrag() {
		
		if(LevelManager.tutorialStep == 13) {
			GameObject tutorialGO;
			tutorialGO = GameObject.FindGameObjectWithTag("tutorial");
			tutorial tutorialTT = (tutorial)tutorialGO.GetComponent("tutorial");
			tutorialTT.doTut();
			
		} // end if
		

		if (Input.touchCount > 0)
		{
			VPTouch = Input.GetTouch(0).position;
		} 
		else 
		{
			VPTouch = Input.mousePosition;
		} // end if
		
		// Previous minus current, so dragging right from x 100 to 130 sends -30. Resetting the
		// hold point afterwards makes each event send only new movement, while touchPosHoldVector3
		// keeps the start for the tap test.
		float deltaTouchx = touchPosHoldx - VPTouch.x;
		float deltaTouchy = touchPosHoldy - VPTouch.y;
		
		mainCamera mainCameraTT = (mainCamera)mainCameraParent.GetComponent("mainCamera");
		mainCameraTT.turnCamera(deltaTouchx, deltaTouchy);

		
		touchPosHoldx = VPTouch.x;
		touchPosHoldy = VPTouch.y;
		
	} // end OnTouchDrag
	
} // end class
