/*
 * A sphere-chooser button spawns a clone of its attached sphere onto the lift. Start reads the
 * type's stock from GameManager, picks a cooldown tick per type and caches the default UVs of the
 * button face and, for non-normal types, the digit mesh. A touch end spawns only when the lift is
 * down, the button is ready and stock remains. It then hands the clone to the flick pad, updates
 * the LevelManager counters and the digit, and starts its own cooldown. It also tells every child
 * of the sphere chooser with stock to animate the same cooldown, then raises the lift after 0.1
 * seconds. All button visuals come from offsetting UVs away from the cached defaults.
 */
using UnityEngine;
using System.Collections;
using System;

public class sphereSpawn : MonoBehaviour {
	
	/// <summary>
	/// Prefab cloned on each spawn; its playerSphere type selects every per-type branch in this
	/// class.
	/// </summary>
	public GameObject attachedSphere;

	private playerSphere PS;
	private GameObject lifter;
	private GameObject flickPad;
	private bool isReady;
	private int sphereCount;
	/// <summary>
	/// OFFSET is the UV step on the button face and OFFSET2 the step on the digit strip; columns
	/// and rows are picked by multiplying these.
	/// </summary>
	private float OFFSET = 0.099609375f;
	private float OFFSET2 = 0.029296875f;

	private Vector2[] uvs1;
	private Vector2[] defaultUVs1;
	private Mesh mesh1;

	private Vector2[] uvs2;
	private Vector2[] defaultUVs2;
	private Mesh mesh2;
	
	/// <summary>
	/// Row offset used by the cooldown frames, set per type in meshDefault, e.g. heavy uses -3 *
	/// OFFSET.
	/// </summary>
	private float YStart;

	public float cooldownTickTime = 0.2f;
	/// <summary>
	/// Row of this type on the digit texture; it stays 0 for normal, which has no digit.
	/// </summary>
	private float YOFFSET;
	private Vector3 startPos;
	private GameObject mainCameraGO;
	private GameObject VRPointerGO;
	private GameObject sphereChooserGO;
	private GameObject controllerManagerLevel;
	private controllerManagerLevel CML;

	// Use this for initialization
	void Start () {

		lifter = GameObject.FindGameObjectWithTag("lifter");
		flickPad = GameObject.FindGameObjectWithTag("flickPad");
		mainCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
		VRPointerGO = GameObject.Find("VRPointer");
		sphereChooserGO = GameObject.FindGameObjectWithTag("sphereChooser");
		controllerManagerLevel = GameObject.Find ("controllerManagerLevel");
		CML = (controllerManagerLevel)controllerManagerLevel.GetComponent("controllerManagerLevel");
		

		PS = (playerSphere)attachedSphere.gameObject.GetComponent("playerSphere");
		MeshFilter filter = (MeshFilter)gameObject.GetComponent( typeof(MeshFilter) );
		mesh1 = filter.mesh;
		uvs1 = mesh1.uv;
		// Original UVs are copied so every shift starts from the defaults instead of adding onto
		// the previous shift.
		defaultUVs1 = new Vector2[uvs1.Length];
		for(int loop = 0; loop < uvs1.Length; loop++) {
			defaultUVs1[loop] = new Vector2(uvs1[loop].x,uvs1[loop].y);
		}

		// Only non-normal buttons have a "digit" child; for normal, uvs2 stays null, so
		// ShiftMeshDigit must not be called for that type.
		if(PS.playerType != playerSphere.PlayerType.normal) {
			GameObject GO = transform.Find ("digit").gameObject;
			MeshFilter filter1 = (MeshFilter)GO.GetComponent( typeof(MeshFilter) );
			mesh2 = filter1.mesh;
			uvs2 = mesh2.uv;
			defaultUVs2 = new Vector2[uvs2.Length];
			for(int loop = 0; loop < uvs2.Length; loop++) {
				defaultUVs2[loop] = new Vector2(uvs2[loop].x, uvs2[loop].y);
			} // end for
		} // end if

		// Normal reads no stock: meshDefault sets its count to 1 and OnTouchEnd never lowers it,
		// so it can be spawned repeatedly.
		if (PS.playerType == playerSphere.PlayerType.normal) {
			cooldownTickTime = 0.05f;

		} else if (PS.playerType == playerSphere.PlayerType.boom) {
			sphereCount = GameManager.instance.sphereBoomCount;
			cooldownTickTime = 0.1f;
			YOFFSET = (-2f * OFFSET2);
		} else if (PS.playerType == playerSphere.PlayerType.heavy) {
			sphereCount = GameManager.instance.sphereHeavyCount;
			cooldownTickTime = 0.2f;
			YOFFSET = (-3f * OFFSET2);
		} else if (PS.playerType == playerSphere.PlayerType.homing) {
			sphereCount = GameManager.instance.sphereHomingCount;
			cooldownTickTime = 0.2f;
			YOFFSET = (-4f * OFFSET2);
		} else if (PS.playerType == playerSphere.PlayerType.ice) {
			sphereCount = GameManager.instance.sphereIceCount;
			cooldownTickTime = 0.4f;
			YOFFSET = (-5f * OFFSET2);
		} else if (PS.playerType == playerSphere.PlayerType.decoy) {
			sphereCount = GameManager.instance.sphereDecoyCount;
			cooldownTickTime = 0.4f;
			YOFFSET = (-6f * OFFSET2);
		}

		meshDefault ();

		// Counts 1 to 9 shift the digit by count * OFFSET2 in this type's row, so a heavy count of
		// 3 gives x = 3 * OFFSET2 and y = -3 * OFFSET2. Counts of 10 or more clamp to column 10,
		// and zero or less show the unshifted digit.
		if(PS.playerType != playerSphere.PlayerType.normal) {
			if (sphereCount < 0) {
				ShiftMeshDigit (0f, 0f);
			} else if (sphereCount == 0) {
				ShiftMeshDigit (0f, 0f);
			} else if (sphereCount < 10) {
				ShiftMeshDigit (sphereCount * OFFSET2, YOFFSET);
			} else {
				ShiftMeshDigit (10 * OFFSET2, YOFFSET);
			}
		} // end if

		// isReady starts false, and at load only FirstCoolDown sets it, so a button with no stock
		// stays unready.
		if (sphereCount > 0) {
			StartCoroutine(FirstCoolDown());
		} // end if

	} // end start
	
	public void OnTouchStart() {
		GetComponent<Animation>().Play();
	}
	
	/// <summary>
	/// Returns true when a sphere was spawned; otherwise it plays the cancel sound and returns
	/// false. The liftPos check passes only at -1, and RaiseLift moves it to 0, so further presses
	/// fail until it is set back to -1.
	/// </summary>
	public bool OnTouchEnd() {
		if (LevelManager.liftPos == -1 && isReady && sphereCount > 0 ) {
			
			// A spawn advances the tutorial on every step above 0 except 12 and 13.
			if(LevelManager.tutorialStep > 0 && LevelManager.tutorialStep != 12 && LevelManager.tutorialStep != 13) {
				GameObject tutorialGO;
				tutorialGO = GameObject.FindGameObjectWithTag("tutorial");
				tutorial tutorialTT = (tutorial)tutorialGO.GetComponent("tutorial");
				tutorialTT.doTut();
				
			} // end if
			
			// A heavy sphere appears 4.6 units up, at the x and z of the doubled unit direction
			// from the camera to the VR pointer; every other type appears at a fixed point on the
			// lift.
			if(PS.playerType == playerSphere.PlayerType.heavy) {
				Vector3 VPTouch = Vector3.Normalize((VRPointerGO.transform.position) - (mainCameraGO.transform.position));
				VPTouch = VPTouch * 2;
				startPos = new Vector3(VPTouch.x,4.6f,VPTouch.z);
			} else {
				startPos = new Vector3(0f,-1.254643f,0f);
			} // end else
			
			GameObject CurrentSphere;
			CurrentSphere = (GameObject)Instantiate(attachedSphere, startPos, Quaternion.identity);
			flickPad flickTT = (flickPad)flickPad.GetComponent("flickPad");
			// The flick pad is given this clone as its current sphere, and the clone starts in the
			// lifting state.
			flickTT.currentSphere = CurrentSphere;
			playerSphere PS2 = (playerSphere)CurrentSphere.GetComponent("playerSphere");
			PS2.sphereState = playerSphere.SphereState.lifting;
			
			// Non-normal types take one from both the local and the LevelManager stock and add one
			// to the used count; normal only resets the face and counts usage. Each type gets a
			// fixed starting rotation.
			if(PS.playerType == playerSphere.PlayerType.normal) {
				ShiftMesh (0f, 0f);
				LevelManager.sphereNormalUsed++;
				CurrentSphere.transform.eulerAngles = new Vector3(325f,174f,352f);
			} else if(PS.playerType == playerSphere.PlayerType.boom) {
				sphereCount--;
				LevelManager.sphereBoomCount--;
				LevelManager.sphereBoomUsed++;
				CurrentSphere.transform.eulerAngles = new Vector3(25f,93f,25f);
			} else if(PS.playerType == playerSphere.PlayerType.heavy) {
				sphereCount--;
				LevelManager.sphereHeavyCount--;
				LevelManager.sphereHeavyUsed++;
				CurrentSphere.transform.eulerAngles = new Vector3(2f,351f,342f);
			} else if(PS.playerType == playerSphere.PlayerType.homing) {
				sphereCount--;
				LevelManager.sphereHomingCount--;
				LevelManager.sphereHomingUsed++;
				CurrentSphere.transform.eulerAngles = new Vector3(310f,256f,20f);
			} else if(PS.playerType == playerSphere.PlayerType.ice) {
				sphereCount--;
				LevelManager.sphereIceCount--;
				LevelManager.sphereIceUsed++;
				CurrentSphere.transform.eulerAngles = new Vector3(270f,330f,0f);
			} else if(PS.playerType == playerSphere.PlayerType.decoy) {
				sphereCount--;
				LevelManager.sphereDecoyCount--;
				LevelManager.sphereDecoyUsed++;
				CurrentSphere.transform.eulerAngles = new Vector3(0f,0f,0f);
			} // end if
			
			if(PS.playerType != playerSphere.PlayerType.normal) {
				if (sphereCount == 0) {
					ShiftMeshDigit (0f, 0f);
				} else if (sphereCount < 10) {
					ShiftMeshDigit (sphereCount * OFFSET2, YOFFSET);
				} else {
					ShiftMeshDigit (10 * OFFSET2, YOFFSET);
				} // end else if
			} // end if
			
			// While stock remains, this button runs CoolDown, which sets isReady again at its end.
			// Every sphere-chooser child with stock also runs CoolDownOther at this button's tick
			// time, which only animates faces and leaves their isReady unchanged.
			if (sphereCount > 0) {
				isReady = false;
				StartCoroutine(CoolDown());
				
				foreach (Transform child in sphereChooserGO.transform) {
					sphereSpawn spawnScript = (sphereSpawn)child.gameObject.GetComponent("sphereSpawn");
					spawnScript.callCoolDown(cooldownTickTime);
				} // end foreach
				
			} else {
				// On the last sphere, meshDefault shows this type's idle face; later presses then
				// fail the sphereCount check.
				meshDefault();
			} // end if
			
			AudioManager.instance.playLifterSound();
			// Every type except heavy has its clone's renderer turned off here, so it is hidden
			// while on the lift.
			if(PS.playerType != playerSphere.PlayerType.heavy) {
				PS2.transform.GetComponent<MeshRenderer>().enabled = false;
			} // end if
			flickTT.showFlickPad();
			StartCoroutine(RaiseLift());
			
			return true;
		} else {
			AudioManager.instance.playButtonCancelSound();
			return false;
		} // end if
	}
	
	void OnTouchDrag() {
	}
	
	/// <summary>
	/// The short wait delays the lift start by 0.1 seconds after the spawn.
	/// </summary>
	IEnumerator RaiseLift() {
		yield return new WaitForSeconds(0.1f);
		
		lifter LF = (lifter)lifter.GetComponent("lifter");
		LF.liftDir = 1;
		LevelManager.liftPos = 0;
	} // end function


	
	/// <summary>
	/// Because i starts at 10, the loop runs once: after 0.01 seconds it shows column 9 (9 *
	/// OFFSET) of the YStart row, then marks this button and CML ready.
	/// </summary>
	IEnumerator FirstCoolDown() {
		// set the first timing range
		int i = 10;
		while(i <= 10) {
			yield return new WaitForSeconds(0.01f);
			float OffSetX = ((float)(i-1))*OFFSET;
			float OffSetY = YStart;
			ShiftMesh (OffSetX, OffSetY);
			++i;
		} //end while
		
		isReady = true;
		CML.isReady = true;

	} // end IEnumerator
	
	/// <summary>
	/// Ten frames, columns 0 to 9, one per tick; a heavy button at 0.2 seconds becomes ready after
	/// about 2 seconds.
	/// </summary>
	IEnumerator CoolDown() {
		// set the first timing range
		int i = 1;
		while(i <= 10) {
			yield return new WaitForSeconds(cooldownTickTime);
			float OffSetX = ((float)(i-1))*OFFSET;
			float OffSetY = YStart;
			ShiftMesh (OffSetX, OffSetY);
			++i;
		} //end while
		
		isReady = true;
		CML.isReady = true;
	} // end IEnumerator
	
	/// <summary>
	/// Called by the spawning button on each sphere-chooser child, so the faces of all children with
	/// stock animate together at the spawner's tick time; the others keep their face.
	/// </summary>
	public void callCoolDown (float cooldownTime) {
		if (sphereCount > 0) {
			StartCoroutine (CoolDownOther (cooldownTime));
		}
	} // end function
	
	IEnumerator CoolDownOther(float cooldownTime) {
		// set the first timing range
		int i = 1;
		while(i <= 10) {
			yield return new WaitForSeconds(cooldownTime);
			float OffSetX = ((float)(i-1))*OFFSET;
			float OffSetY = YStart;
			ShiftMesh (OffSetX, OffSetY);
			++i;
		} //end while
	} // end IEnumerator
	
	/// <summary>
	/// Each call rebuilds the UVs from the defaults plus the offset, so calls don't drift. The
	/// array must be assigned back because Mesh.uv returns a copy.
	/// </summary>
	private void ShiftMesh (float xOffset, float yOffset) {
		for(int loop = 0; loop < uvs1.Length; loop++) {
			uvs1[loop] = new Vector2(defaultUVs1[loop].x, defaultUVs1[loop].y);
			uvs1[loop] = new Vector2(uvs1[loop].x + xOffset, uvs1[loop].y + yOffset);
		}
		mesh1.uv = uvs1;        
	} // end ShiftMesh
	
	private void ShiftMeshDigit (float xOffset, float yOffset) {
		for(int loop = 0; loop < uvs2.Length; loop++) {
			uvs2[loop] = new Vector2(defaultUVs2[loop].x, defaultUVs2[loop].y);
			uvs2[loop] = new Vector2(uvs2[loop].x + xOffset, uvs2[loop].y + yOffset);
		}
		mesh2.uv = uvs2;        
	} // end ShiftMesh
	
	/// <summary>
	/// Sets the idle face and YStart for the type. Normal sets its count to 1 and shows the
	/// splitter markers for sphereNormalLevel 1 to 3; any other level leaves them as they are.
	/// Other types show column index * OFFSET, or column 9 when stock is negative, and set YStart
	/// to -(index + 1) * OFFSET; heavy uses column 2 and a YStart of -3 * OFFSET.
	/// </summary>
	private void meshDefault() {
		if (PS.playerType == playerSphere.PlayerType.normal) {
			sphereCount = 1;
			ShiftMesh (0f, 0f);
			YStart = -1*OFFSET;
			if (GameManager.instance.sphereNormalLevel == 1) {
				transform.Find ("buttonNormalSplitter").gameObject.GetComponent<Renderer>().enabled = false; //buttons
				transform.Find ("buttonNormalSplitter2").gameObject.GetComponent<Renderer>().enabled = false;
			} else if (GameManager.instance.sphereNormalLevel == 2) {
				transform.Find ("buttonNormalSplitter").gameObject.GetComponent<Renderer>().enabled = true;
				transform.Find ("buttonNormalSplitter2").gameObject.GetComponent<Renderer>().enabled = false;
			} else if (GameManager.instance.sphereNormalLevel == 3) {
				transform.Find ("buttonNormalSplitter").gameObject.GetComponent<Renderer>().enabled = true;
				transform.Find ("buttonNormalSplitter2").gameObject.GetComponent<Renderer>().enabled = true;
			}// end if
		} else if (PS.playerType == playerSphere.PlayerType.boom) {

			if (sphereCount < 0) {
				ShiftMesh (9 * OFFSET, 0f);
			} else {
				ShiftMesh (1f * OFFSET, 0f);
			} // end else
			YStart = -2f * OFFSET;
		} else if (PS.playerType == playerSphere.PlayerType.heavy) {
			
			if (sphereCount < 0) {
				ShiftMesh (9 * OFFSET, 0f);
			} else {
				ShiftMesh (2f * OFFSET, 0f);
			} // end else
			YStart = -3f * OFFSET;
		} else if (PS.playerType == playerSphere.PlayerType.homing) {

			if (sphereCount < 0) {
				ShiftMesh (9 * OFFSET, 0f);
			} else {
				ShiftMesh (3f * OFFSET, 0f);
			} // end else
			YStart = -4f * OFFSET;
		} else if (PS.playerType == playerSphere.PlayerType.ice) {
			
			if (sphereCount < 0) {
				ShiftMesh (9 * OFFSET, 0f);
			} else {
				ShiftMesh (4f * OFFSET, 0f);
			} // end else
			YStart = -5f * OFFSET;
		} else if (PS.playerType == playerSphere.PlayerType.decoy) {
			
			if (sphereCount < 0) {
				ShiftMesh (9 * OFFSET, 0f);
			} else {
				ShiftMesh (5f * OFFSET, 0f);
			} // end else
			YStart = -6f * OFFSET;
		} // end if
	} // end function
	
} // end Class
