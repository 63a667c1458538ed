/*
 * Reads gamepad, keyboard and mouse input each frame and turns it into game actions: rotating the
 * main camera, sending gaze and press messages to whatever the camera-to-pointer ray hits, cycling
 * the selected ball button, charging and firing a launch through the flickPad component, splitting
 * or detonating the active ball, and sliding the menu. Ball spawning is gated by the tapUpDown
 * coroutine, which polls the isReady, isLifted and justLaunched flags; the launch and selection
 * paths restart it. Menu and dummy movement are lerps that Update advances from a recorded start
 * time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class controllerManagerLevel : MonoBehaviour {
	/// <summary>
	/// Layers 11 and 12 only (bit value 6144); the gaze ray ignores every other layer.
	/// </summary>
	private int layerMask = 1 << 11 | 1 << 12;
	private RaycastHit hit;
	/// <summary>
	/// Object the gaze ray hit most recently; it receives GazeOff when the ray next misses, and
	/// press messages from tapDown and tapUp.
	/// </summary>
	private GameObject firstGO;
	private Ray ray;

	private GameObject mainCameraGO;
	private GameObject VRPointerGO;
	private Vector3 rayToPointer;

	private Vector3 menuStartPos;
	private Vector3 menuEndPos;
	private float startTime;
	private float journeyLength;
	private GameObject levelMenuGO;
	private bool isLifting = false;
	private bool menuIsUp = false;

	/// <summary>
	/// Ball selection buttons, indexed 0 to 5 in the order Start looks them up; only
	/// spheres[sphereIndex] is meant to sit at onScreen, the rest at offScreen.
	/// </summary>
	private GameObject[] spheres = new GameObject[6];
	private int sphereIndex = 0;
	private int thisSphereIndex;
	private Vector3 onScreen;
	private Vector3 offScreen;

	/// <summary>
	/// Preview balls matching spheres by index; index 2 is never moved by this class.
	/// </summary>
	private GameObject[] dummySpheres = new GameObject[6];
	private Vector3 dummyOnScreen;
	private bool dummyLerping;
	private Vector3 dummyStartPos;
	private Vector3 dummyEndPos;
	private float dummyStartTime;
	private float dummyJourneyLength;

	public GameObject splitClone;
	
	private Vector2 mousePosHold;
    /// <summary>
    /// Degrees added to the camera's Euler angles per frame at full stick deflection.
    /// </summary>
    private float turnSens = 0.25f;
    private float maxStickY;
    /// <summary>
    /// True while the left stick is pulled back and a launch is charging; holdMag and holdVec
    /// record the largest deflection seen during that pull.
    /// </summary>
    private bool stickBack = false;
    private float holdMag = 0;
    private Vector2 holdVec;
    private float turnY;
    private float turnX;
    private float newY;
    private float newX;
	private float touchTime;
	private Vector3 touchPosition;
	private GameObject flickPadGO;
	private float leftRound;
	private float lastInputLeft;
	/// <summary>
	/// Latch so a rising trigger calls goLeft once, until its value drops again.
	/// </summary>
	private bool leftOn = false;

	private float rightRound;
	private float lastInputRight;
	private bool rightOn = false;

	/// <summary>
	/// Spawn gates read by tapUpDown; isReady and isLifted are public so other scripts can open
	/// them, and all three must be true before a ball spawns.
	/// </summary>
	public bool isReady = false;
	public bool isLifted = true;
	public bool justLaunched = true;
	public bool lastSphere = false;
	private float powerLevel = 0;
	private GameObject powerMeter;
	private float powerTime;

	public bool controllerMapUp = false;

	// Use this for initialization
	void Start() {
		mainCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
		VRPointerGO = GameObject.Find("VRPointer");
		flickPadGO = GameObject.FindGameObjectWithTag("flickPad");
		powerMeter = GameObject.FindGameObjectWithTag("powerMeter");

		onScreen = new Vector3(0, 0, 0);
		offScreen = new Vector3(0, -25, -2);

		dummyOnScreen = new Vector3(0, -0.8f, 1);

		// spheres
		spheres[0] = GameObject.Find("buttonNormal");
		spheres[1] = GameObject.Find("buttonSplode");
		spheres[2] = GameObject.Find("buttonHeavy");
		spheres[3] = GameObject.Find("buttonHoming");
		spheres[4] = GameObject.Find("buttonSlow");
		spheres[5] = GameObject.Find("buttonDecoy");

		// Starts at 1 so spheres[0] stays where the scene placed it, as the initial selection.
		for (int i = 1; i < spheres.Length; i++) {
			spheres[i].transform.localPosition = offScreen;
		}

		// dummies
		dummySpheres[0] = GameObject.Find("sphereDummyNormal");
		dummySpheres[1] = GameObject.Find("sphereDummySplode");
		dummySpheres[2] = GameObject.Find("sphereDummyHeavy");
		dummySpheres[3] = GameObject.Find("sphereDummyHoming");
		dummySpheres[4] = GameObject.Find("sphereDummySlow");
		dummySpheres[5] = GameObject.Find("sphereDummyDecoy");

		for (int i = 0; i < dummySpheres.Length; i++) {
			if (i != 2) {
				dummySpheres[i].transform.localPosition = offScreen;
			}
		}	

		// A y scale of 0 shows an empty power meter.
		powerMeter.transform.localScale = new Vector3(1, 0, 1);

		justLaunched = true;
		isLifted = true;
		// Begins polling for the spawn conditions; the flags set just above leave only isReady to
		// be opened elsewhere.
		StartCoroutine("tapUpDown");
	}

	// Update is called once per frame
	void Update() {
		// VR look
		if (Input.GetAxis("RightJoystickX") != 0 || Input.GetAxis("RightJoystickY") != 0) {
			// Stick X is added to yaw and stick Y to pitch, and roll is forced to 0. At full
			// deflection the view turns 0.25 degrees per frame, so turn speed follows frame rate.
			turnY = Input.GetAxis("RightJoystickX") * turnSens;
			newY = mainCameraGO.transform.eulerAngles.y + turnY;
			turnX = Input.GetAxis("RightJoystickY") * turnSens;
			newX = mainCameraGO.transform.eulerAngles.x + turnX;
			mainCameraGO.transform.eulerAngles = new Vector3(newX, newY, 0);
        }

        rayToPointer = VRPointerGO.transform.position - mainCameraGO.transform.position;

        // Casts from the camera through the VRPointer up to 100 units on layers 11 and 12. GazeOn
        // is sent every frame the ray hits; GazeOff goes to the remembered object once the ray
        // hits nothing or another object.
        if (Physics.Raycast(mainCameraGO.transform.position, rayToPointer, out hit, 100f, layerMask)) {
			if (firstGO != null && firstGO != hit.collider.gameObject) firstGO.SendMessage("GazeOff");
			firstGO = hit.collider.gameObject;
			if (firstGO != null) {
				firstGO.SendMessage("GazeOn");
			}
		}
		else {
			if (firstGO != null) {
				firstGO.SendMessage("GazeOff");
			}
			firstGO = null;
		}

		// AButton
		if (Input.GetButtonDown("A_Button")) {
			tapDown();
		}

		if (Input.GetButtonUp("A_Button")) {
			tapUp();
			// Releasing A both completes a menu press and splits or detonates a launched ball;
			// each call checks its own conditions.
			splitBoom();
		}

		if (Input.GetButtonUp("X_Button")) {
			// X reopens two of the three spawn gates and restarts the poll; tapUpDown still waits
			// for isReady.
			justLaunched = true;
			isLifted = true;
			StartCoroutine("tapUpDown");
		}

		// CancelButton
		if (Input.GetButtonUp("Cancel") || Input.GetButtonUp("Start") || Input.GetKeyUp(KeyCode.Escape)) {
			// Closing the controller map takes priority over toggling the menu.
			if (controllerMapUp) {
				GameObject controllerMap = GameObject.FindGameObjectWithTag("controllerMap");
				controllerMap.transform.localPosition = new Vector3(-0.0005f, 0.0005f, -6f);
				controllerMapUp = false;
			}
			else {
				// Toggles are ignored while a lift is in progress, but the lifter sound still
				// plays.
				if (menuIsUp && !isLifting) {
					menuIsUp = false;
					moveMenu(0);
				}
				else if (!menuIsUp && !isLifting) {
					menuIsUp = true;
					moveMenu(1);
				}
				AudioManager.instance.playLifterSound();
			}
        }

		// Triggers
		if (Input.GetAxis("Triggers") > 0.1) {
			// Rounds to tenths so small jitter does not count as movement. goLeft fires on a rise
			// over the previous frame's value, then leftOn blocks repeats until the value falls;
			// e.g. 0.0 then 0.3 fires, 0.5 does not, 0.4 clears the latch, 0.6 fires again.
			leftRound = Mathf.Round(Input.GetAxis("Triggers") * 10 ) / 10;
			if (leftRound > lastInputLeft && !leftOn) {
				goLeft();
				leftOn = true;
			} else if (leftRound < lastInputLeft) {
				leftOn = false;
			}
			lastInputLeft = leftRound;

		}
		else if (Input.GetAxis("Triggers") < -0.1) {
			// Same edge detection for the negative half of the axis, where pressing further makes
			// the value smaller.
			rightRound = Mathf.Round(Input.GetAxis("Triggers") * 10 ) / 10;

			if (rightRound < lastInputRight && !rightOn) {
				goRight();
				rightOn = true;
			}
			else if (rightRound > lastInputRight) {
				rightOn = false;
			}
			lastInputRight = rightRound;
		}
		else {
			// Inside the ±0.1 dead zone both previous values return to 0.
			lastInputRight = 0;
			lastInputLeft = 0;
		}

		// bumper
		if (Input.GetButtonUp("Bumper_Right")) {
			goRight();
		}

		if (Input.GetButtonUp("Bumper_Left")) {
			goLeft();
		}

		// left joystick
		if (Input.GetAxis("LeftJoystickY") > 0) { // backward direction
			// Positive Y is treated as pulling back. The first frame of a pull starts a flickPad
			// touch at the origin with the current fixed time.
			if (!stickBack) {
				stickBack = true;
				touchTime = Time.fixedTime;
				touchPosition = new Vector3(0f, 0f, 0f);

				flickPad fp = (flickPad) flickPadGO.GetComponent("flickPad");
				fp.OnTouchStart(touchTime, touchPosition);
			}
			else {
				if (Input.GetAxis("LeftJoystickX") != 0 || Input.GetAxis("LeftJoystickY") != 0) {

					Vector2 fingerPos = new Vector2(Input.GetAxis("LeftJoystickX"), Input.GetAxis("LeftJoystickY"));

					// Keeps the strongest deflection of the pull, capped at 1, so easing off
					// before release does not weaken the throw.
					if (fingerPos.magnitude >= holdMag) {
						holdMag = fingerPos.magnitude;
						if (holdMag > 1) {
							holdMag = 1;
						}
						holdVec = fingerPos;
					}
					
					powerTime = Time.fixedTime - touchTime;
					if (powerTime > 1.75f) powerTime = 1.75f;

					// Deflection gives up to 0.3 and hold time up to 0.7 (1.75 s × 0.4); e.g. full
					// deflection held 1 s gives 0.3 + 0.4 = 0.7.
					powerLevel = holdMag * 0.3f + powerTime * 0.4f;
					if (powerLevel >= 1f) powerLevel = 1f;
					powerMeter.transform.localScale = new Vector3(1, powerLevel, 1);
				}
			}
		}
		else if (Input.GetAxis("LeftJoystickX") == 0 && Input.GetAxis("LeftJoystickY") == 0 && stickBack) {
			// launch
			if (LevelManager.liftPos == 1) {
				// Reached when the stick returns exactly to centre after a pull. A ball is fired
				// only when liftPos is 1, with the X of the held vector negated, and every dummy
				// except index 2 is hidden.
				flickPad fp = (flickPad) flickPadGO.GetComponent("flickPad");
				fp.OnTouchEnd(new Vector3(-(holdVec.x), holdVec.y, 0f), Time.fixedTime, 3);
				for (int i = 0; i < dummySpheres.Length; i++) {
					if (i != 2) {
						dummySpheres[i].transform.localPosition = offScreen;
					}
				}
			}

			// Whether or not a ball was fired, the pull resets, the meter empties and tapUpDown
			// restarts with justLaunched set.
			holdMag = 0;
			stickBack = false;
			powerMeter.transform.localScale = new Vector3(1, 0, 1);
			justLaunched = true;
			StartCoroutine("tapUpDown");
		}

		// mouse button
		if (Input.GetMouseButtonDown(0)) {
			// Press position and time are kept so the release can be classed as tap, hold or
			// swipe.
			mousePosHold = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			touchTime = Time.fixedTime;
			touchPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
			
			flickPad fp = (flickPad) flickPadGO.GetComponent("flickPad");
			fp.OnTouchStart(touchTime, touchPosition);
		}

		if (Input.GetMouseButton(0)) {
			powerTime = Time.fixedTime - touchTime;
			if (powerTime > 1.75f) powerTime = 1.75f;
			// 0.57143 is about 1/1.75, so the meter fills linearly and reaches 1 at the 1.75 s
			// cap; e.g. 0.875 s gives 0.5.
			powerLevel = powerTime * 0.57143f;
			if (powerLevel >= 1f) powerLevel = 1f;
			powerMeter.transform.localScale = new Vector3(1, powerLevel, 1);
		}

		if (Input.GetMouseButtonUp(0)) {
			Vector2 mousePosRelease = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector2 dist = mousePosRelease - mousePosHold;
			float tapDist = dist.magnitude;
			string tapDirection = string.Empty;

			// A tap moves under 40 pixels within 0.2 s. It presses the gazed object when the menu
			// is up or the level has ended, and otherwise splits or detonates the active ball.
			if (tapDist < 40 && (Time.fixedTime - touchTime) <= 0.2f) {
				if (menuIsUp || LevelManager.hasEnded) {
					tapDown();
					tapUp();
				}
				else {
					splitBoom();
				}
			}
			else if (tapDist < 40) {
				// A short move held longer than 0.2 s fires straight along (0, 1, 0), with the
				// same cleanup as the stick launch.
				if (LevelManager.liftPos == 1) {
					flickPad fp = (flickPad) flickPadGO.GetComponent("flickPad");
					fp.OnTouchEnd(new Vector3(0f, 1f, 0f), Time.fixedTime, 3);
					for (int i = 0; i < dummySpheres.Length; i++) {
						if (i != 2) {
							dummySpheres[i].transform.localPosition = offScreen;
						}
					}
					powerMeter.transform.localScale = new Vector3(1, 0, 1);
					justLaunched = true;
					StartCoroutine("tapUpDown");
				}
			}
			else if (dist.x < -20f && Mathf.Abs(dist.y) < 300f && tapDist > 20f) { // right tap
				goRight();
			}
			else if (dist.x > 20f && Mathf.Abs(dist.y) < 300f && tapDist > 20f) { // left tap
				goLeft();
			}
			else if (Mathf.Abs(dist.x) < 300f && dist.y > 50f && tapDist > 20f) { // up tap
				goLeft();
			}
			else if (Mathf.Abs(dist.x) < 300f && dist.y < -50f && tapDist > 20f) { // down tap
				goRight();
			}
			// The meter empties on every release.
			powerMeter.transform.localScale = new Vector3(1, 0, 1);
		}

		// menu lifter
		if (isLifting) {
			// Moves at 10 units per second of scaled time, so the 2.9-unit path from moveMenu
			// takes 0.29 s. Lerp clamps the fraction, so overshoot stops at menuEndPos.
			float distCovered = (Time.time - startTime) * 10;
			float fracJourney = distCovered / journeyLength;
			levelMenuGO.transform.localPosition = Vector3.Lerp(menuStartPos, menuEndPos, fracJourney);
			if (fracJourney >= 1) {
				if (menuIsUp) {
					// Pausing only after the lift finishes lets the menu animation run; moveMenu
					// restores timeScale before lowering, because Time.time stops advancing at
					// scale 0.
					Time.timeScale = 0f;
				}
				else {
					// After lowering, the menu is moved to a fixed position away from its lift
					// path.
					levelMenuGO.transform.localPosition = new Vector3(0, -162, -75);
				}
				isLifting = false;
			}
		}

		// dummy lifter
		if (dummyLerping) {
			// 1 unit per second over the 0.6-unit path set by showDummy, so the dummy rises in 0.6
			// s.
			float distCovered = (Time.time - dummyStartTime) * 1;
			float fracJourney = distCovered / dummyJourneyLength;
			if (thisSphereIndex != 2) {
				dummySpheres[thisSphereIndex].transform.localPosition = Vector3.Lerp(dummyStartPos, dummyEndPos, fracJourney);
			}
			if (fracJourney >= 1) {
				dummyLerping = false;
			}
		}
	}

	void moveMenu(int dir) {
		// Restores normal time first; at timeScale 0 the lerp in Update would never advance.
		Time.timeScale = 1f;
        if (dir == 1) {// go up
			isLifting = true;
			// Both directions use the same 2.9-unit path between y -2.7 and y 0.2, reversed for
			// lowering.
			levelMenuGO = GameObject.Find("menu");

			startTime = Time.time;

			menuStartPos = new Vector3(0, -2.7f, 4.48f);
			menuEndPos = new Vector3(0, 0.2f, 4.48f);
			
			journeyLength = Vector3.Distance(menuStartPos, menuEndPos);
		}
		else {
			isLifting = true;
			levelMenuGO = GameObject.Find("menu");

			startTime = Time.time;

			menuStartPos = new Vector3(0, 0.2f, 4.48f);
			menuEndPos = new Vector3(0, -2.7f, 4.48f);
			
			journeyLength = Vector3.Distance(menuStartPos, menuEndPos);
		}
	}

	/// <summary>
	/// Starts the lerp in Update that raises the dummy for thisSphereIndex from y -1.4 to y -0.8.
	/// </summary>
	void showDummy() {
		dummyLerping = true;
		dummyStartTime = Time.time;

		dummyStartPos = new Vector3(0, -1.4f, 1);
		dummyEndPos = new Vector3(0, -0.8f, 1);
			
		dummyJourneyLength = Vector3.Distance(dummyStartPos, dummyEndPos);
	}

	/// <summary>
	/// Acts on LevelManager.activeSphere only while it is launched and its rigidbody is awake: a
	/// normal ball splits into two clones at upgrade level 2 or four at level 3, and a boom ball
	/// detonates. The active sphere is cleared afterwards in every case, so one launch gets at most
	/// one split.
	/// </summary>
	void splitBoom() {
		if (LevelManager.activeSphere != null) {
			playerSphere PS = (playerSphere) LevelManager.activeSphere.GetComponent("playerSphere");
			
			if (PS.playerType == playerSphere.PlayerType.normal && GameManager.instance.sphereNormalLevel == 2 && PS.sphereState == playerSphere.SphereState.launched && !LevelManager.activeSphere.GetComponent<Rigidbody>().IsSleeping()) {
				AudioManager.instance.playSplitterSound();

				Vector3 spherePos = LevelManager.activeSphere.transform.position;
				Vector3 playerSphereVelocity = LevelManager.activeSphere.GetComponent<Rigidbody>().velocity;
				
				GameObject clone1 = (GameObject) Instantiate(splitClone, spherePos, Quaternion.identity);
				GameObject clone2 = (GameObject) Instantiate(splitClone, spherePos, Quaternion.identity);

				// Clones spawn overlapping each other and the original, so every pair among them
				// ignores collisions.
				Physics.IgnoreCollision(clone1.GetComponent<Collider>(), clone2.GetComponent<Collider>());
				Physics.IgnoreCollision(clone1.GetComponent<Collider>(), LevelManager.activeSphere.GetComponent<Collider>());
				Physics.IgnoreCollision(LevelManager.activeSphere.GetComponent<Collider>(), clone2.GetComponent<Collider>());

				// Each clone keeps the parent's speed, turned 20 degrees to one side or the other
				// and pitched 7 degrees.
				clone1.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(7, 20, 0)) * playerSphereVelocity;
				clone2.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(7, -20, 0)) * playerSphereVelocity;

				playerSphere cloneSphere1 = (playerSphere) clone1.GetComponent("playerSphere");
				cloneSphere1.sphereState = playerSphere.SphereState.launched;
				cloneSphere1.startFade();

				playerSphere cloneSphere2 = (playerSphere) clone2.GetComponent("playerSphere");
				cloneSphere2.sphereState = playerSphere.SphereState.launched;
				cloneSphere2.startFade();
			}

			if (PS.playerType == playerSphere.PlayerType.normal && GameManager.instance.sphereNormalLevel == 3 && PS.sphereState == playerSphere.SphereState.launched && !LevelManager.activeSphere.GetComponent<Rigidbody>().IsSleeping()) {
				AudioManager.instance.playSplitterSound();

				Vector3 spherePos = LevelManager.activeSphere.transform.position;
				Vector3 playerSphereVelocity = LevelManager.activeSphere.GetComponent<Rigidbody>().velocity;
				
				GameObject clone1 = (GameObject) Instantiate(splitClone, spherePos, Quaternion.identity);
				GameObject clone2 = (GameObject) Instantiate(splitClone, spherePos, Quaternion.identity);
				GameObject clone3 = (GameObject) Instantiate(splitClone, spherePos, Quaternion.identity);
				GameObject clone4 = (GameObject) Instantiate(splitClone, spherePos, Quaternion.identity);

				Physics.IgnoreCollision(clone1.GetComponent<Collider>(), clone2.GetComponent<Collider>());
				Physics.IgnoreCollision(clone1.GetComponent<Collider>(), LevelManager.activeSphere.GetComponent<Collider>());

				Physics.IgnoreCollision(LevelManager.activeSphere.GetComponent<Collider>(), clone2.GetComponent<Collider>());
				Physics.IgnoreCollision(LevelManager.activeSphere.GetComponent<Collider>(), clone3.GetComponent<Collider>());
				Physics.IgnoreCollision(LevelManager.activeSphere.GetComponent<Collider>(), clone4.GetComponent<Collider>());

				Physics.IgnoreCollision(clone1.GetComponent<Collider>(), clone3.GetComponent<Collider>());
				Physics.IgnoreCollision(clone1.GetComponent<Collider>(), clone4.GetComponent<Collider>());

				Physics.IgnoreCollision(clone2.GetComponent<Collider>(), clone3.GetComponent<Collider>());
				Physics.IgnoreCollision(clone2.GetComponent<Collider>(), clone4.GetComponent<Collider>());

				Physics.IgnoreCollision(clone4.GetComponent<Collider>(), clone3.GetComponent<Collider>());

				// Inner pair at ±15 degrees yaw and 5 pitch, outer pair at ±30 yaw and 15 pitch.
				clone1.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(5, 15, 0)) * playerSphereVelocity;
				clone2.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(5, -15, 0)) * playerSphereVelocity;

				clone3.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(15, 30, 0)) * playerSphereVelocity;
				clone4.GetComponent<Rigidbody>().velocity = Quaternion.Euler(new Vector3(15, -30, 0)) * playerSphereVelocity;

				playerSphere cloneSphere1 = (playerSphere) clone1.GetComponent("playerSphere");
				cloneSphere1.sphereState = playerSphere.SphereState.launched;
				cloneSphere1.startFade();

				playerSphere cloneSphere2 = (playerSphere) clone2.GetComponent("playerSphere");
				cloneSphere2.sphereState = playerSphere.SphereState.launched;
				cloneSphere2.startFade();

				playerSphere cloneSphere3 = (playerSphere) clone3.GetComponent("playerSphere");
				cloneSphere3.sphereState = playerSphere.SphereState.launched;
				cloneSphere3.startFade();

				playerSphere cloneSphere4 = (playerSphere) clone4.GetComponent("playerSphere");
				cloneSphere4.sphereState = playerSphere.SphereState.launched;
				cloneSphere4.startFade();
			}

			if (PS.playerType == playerSphere.PlayerType.boom && PS.sphereState == playerSphere.SphereState.launched && !LevelManager.activeSphere.GetComponent<Rigidbody>().IsSleeping()) {
				PS.boomSphere();
			}

			LevelManager.activeSphere = null;
		}
	}

	/// <summary>
	/// Spawns the selected ball at once, without the gate checks that tapUpDown makes, and also
	/// clears lastSphere on success.
	/// </summary>
	void xButton() {
		thisSphereIndex = sphereIndex;
 		sphereSpawn SS = (sphereSpawn) spheres[sphereIndex].GetComponent("sphereSpawn");
		SS.OnTouchStart();
		bool sphereSpawned = SS.OnTouchEnd();
		if (sphereSpawned) {
			showDummy();
			tapUp();
			justLaunched = false;
			isReady = false;
			isLifted = false;
			lastSphere = false;
		}
	}

	/// <summary>
	/// Polls every 0.1 s until isReady, isLifted and justLaunched are all true, then tries one
	/// spawn through the selected button's sphereSpawn. Before each re-poll it stops all coroutines
	/// on this component, including any other pending poll.
	/// </summary>
	public IEnumerator tapUpDown() {
		if (isReady && isLifted && justLaunched) {
			thisSphereIndex = sphereIndex;
			sphereSpawn SS = (sphereSpawn) spheres[sphereIndex].GetComponent("sphereSpawn");
			SS.OnTouchStart();
			bool sphereSpawned = SS.OnTouchEnd();
			// OnTouchEnd reports whether a ball was spawned; the gates close only on success, and
			// a failed spawn ends the poll until something restarts it.
			if (sphereSpawned) {
				showDummy();
				tapUp();
				justLaunched = false;
				isReady = false;
				isLifted = false;
			}
		}
		else {
			yield return new WaitForSeconds(0.1f);
			StopAllCoroutines();
			StartCoroutine("tapUpDown");
		}
	}

	void tapDown() {
		// Presses reach the gazed object only while the menu is up or the level has ended.
		if (menuIsUp || LevelManager.hasEnded) {
			if (firstGO != null) {
				firstGO.SendMessage("OnTouchStart");
			}
		}
	}

	void tapUp() {
		if (menuIsUp || LevelManager.hasEnded) {
			if (firstGO != null) {
				firstGO.SendMessage("OnTouchEnd");
			}
		}
	}

	void goNormalSphere() {
		AudioManager.instance.playButtonSound();
		// Hides the current button and shows the first one, without the lastSphere check that
		// goRight and goLeft make.
		spheres[sphereIndex].transform.localPosition = offScreen;
		sphereIndex = 0;
		spheres[sphereIndex].transform.localPosition = onScreen;
	}

	void goRight() {
		// Before moving on, lastSphere is set when the ball being left has a LevelManager count of
		// 0; index 0 has no count check.
		if (sphereIndex == 1 && LevelManager.sphereBoomCount == 0) {
			lastSphere = true;
		}
		else if (sphereIndex == 2 && LevelManager.sphereHeavyCount == 0) {
			lastSphere = true;
		}
		else if (sphereIndex == 3 && LevelManager.sphereHomingCount == 0) {
			lastSphere = true;
		}
		else if (sphereIndex == 4 && LevelManager.sphereIceCount == 0) {
			lastSphere = true;
		}
		else if (sphereIndex == 5 && LevelManager.sphereDecoyCount == 0) {
			lastSphere = true;
		}
		AudioManager.instance.playButtonSound();
		spheres[sphereIndex].transform.localPosition = offScreen;

		// Wraps forward, e.g. 5 becomes 0.
		sphereIndex += 1;
		if (sphereIndex > 5) {
			sphereIndex = 0;
		}
		spheres[sphereIndex].transform.localPosition = onScreen;
		
		// With liftPos -1 the pending poll is cancelled and the new selection spawns straight
		// away.
		if (LevelManager.liftPos == -1) {
			StopAllCoroutines();
			xButton();		
		}
	}

	void goLeft() {
		if (sphereIndex == 1 && LevelManager.sphereBoomCount == 0) {
			lastSphere = true;
		}
		else if (sphereIndex == 2 && LevelManager.sphereHeavyCount == 0) {
			lastSphere = true;
		}
		else if (sphereIndex == 3 && LevelManager.sphereHomingCount == 0) {
			lastSphere = true;
		}
		else if (sphereIndex == 4 && LevelManager.sphereIceCount == 0) {
			lastSphere = true;
		}
		else if (sphereIndex == 5 && LevelManager.sphereDecoyCount == 0) {
			lastSphere = true;
		}
		AudioManager.instance.playButtonSound();
		spheres[sphereIndex].transform.localPosition = offScreen;
		// Wraps backward, e.g. 0 becomes 5.
		sphereIndex -= 1;
		if (sphereIndex < 0) {  
			sphereIndex = 5;
		}
		spheres[sphereIndex].transform.localPosition = onScreen;
		
		if (LevelManager.liftPos == -1) {
			StopAllCoroutines();
			xButton();		
		}
	}
}
