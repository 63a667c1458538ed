/*
 * Drives the camera's rotation from either filtered accelerometer tilt or swipe input, and shakes
 * it on demand. Start sets the time scale from the camera object's name, caches the exit-button
 * anchor points and starts a one-second delay before the first tilt calibration. After that,
 * Update applies tilt each frame, while turnCamera is called from outside with swipe amounts.
 * swipeOrTilt, read from GameManager, picks the mode: 0 is tilt, and 1 and 2 are swipe with
 * opposite yaw directions. A running shake sets isShakeCam, which blocks both tilt and swipe
 * updates so the shake offsets are not overwritten. In the editor, Escape closes open dialogs or
 * backs out of menu scenes using the shared static flags.
 */
using UnityEngine;
using System.Collections;

public class mainCamera : MonoBehaviour {
	//Gyro vars
	private float AccUpdateInterval = (1.0f / 60.0f);
	private float LowPassKernalWidth = 0.75f;
	/// <summary>
	/// Per-frame blend weight for the low-pass filter, set in Start to (1/60)/0.75, about 0.022, so
	/// each frame moves the smoothed value roughly 2% toward the new reading.
	/// </summary>
	private float LowPassFilterFactor;
	private float LowPassValueX;
	private float LowPassValueY;
	private float LowPassValueZ;
	private Quaternion calibratedQuat;
	private Vector3 theFixedAcc;
	private Vector3 accSnapshot;
	/// <summary>
	/// Stays 0 until the first calibration, which keeps Update from applying tilt before a
	/// reference orientation exists.
	/// </summary>
	private float isCalibrated;
	//Set camera euler angles
	private float inputX;
	private float inputY;
	private float inputZ;
	/// <summary>
	/// Roll captured from the starting orientation and reapplied unchanged by tilt; the shake
	/// offsets it, and a shake in swipe mode resets it to 0.
	/// </summary>
	private float inputStaticZ;
	private bool isInvertedZ;
	//Swipe camera
	private bool isShakeCam;
	private int swipeOrTilt;
	public static bool isExitOn = false;
	private float turnY;
	private float turnSens = 0.18f;
	private float turnX;
	private float maxX = 30.0f;
	private float minX = -15.0f;
	private float maxY = 40.0f;
	private float minY = -40.0f;
	private float newY;
	private float newX;
	private GameObject exitButtonsLeft;
	private GameObject exitButtonsRight;
	private Vector3 leftWS;
	private Vector3 leftPos;
	private Vector3 rightWS;
	private Vector3 rightPos;

	/// <summary>
	/// Shared flags set by other menu scripts; Update reads isAchieveOn, isBuyOn and isTutOn, along
	/// with isExitOn, to decide what Escape does.
	/// </summary>
	public static bool isMenuOn;
	public static bool isBuyOn;
	public static bool isAchieveOn;
	public static bool isTutOn;
	private string levelName;
	private GameObject tutorialGO;
	private tutorial TUT;
	private GameObject menuPause;
	private GameObject menuClose;
	private GameObject achieveBack;
	private achieveBack AB;
	private GameObject closeConfirm;
	private closeConfirm CC;
	private GameObject exitNo;
	private exitNo EN;
	private GameObject buttonController;
	private buttonController BC;
	
	void Start () {
		// On the title camera, the first visit (controllerMap 0) fires the button controller's
		// touch-end and sets controllerMap to 1 without changing the time scale; later visits run
		// at 1.6x speed.
		if(this.gameObject.name == "mainCameraTitle"){
			if(GameManager.instance.controllerMap == 0){
				buttonController = GameObject.FindGameObjectWithTag("buttonController");
				BC = (buttonController)buttonController.GetComponent("buttonController");
				BC.OnTouchEnd();
				GameManager.instance.controllerMap = 1;
			}
			else{
				
				Time.timeScale = 1.6f;
				Time.fixedDeltaTime = 0.02f;
			}
		}
		else if(this.gameObject.name == "mainCameraParent"){
			// The camera parent rig runs at normal speed with a 0.04 s physics step, half the
			// physics rate of the other cases.
			Time.timeScale = 1.0f;
			Time.fixedDeltaTime = 0.04f;
		}
		else{
			Time.timeScale = 1.0f;
			Time.fixedDeltaTime = 0.02f;
		}
		LowPassFilterFactor = AccUpdateInterval / LowPassKernalWidth;
		inputStaticZ = this.transform.localEulerAngles.z;
		swipeOrTilt = GameManager.instance.swipeOrTilt;
		StartCoroutine("waitToCalibrate");
		exitButtonsLeft = GameObject.FindGameObjectWithTag("exitButtonsLeft");
		exitButtonsRight = GameObject.FindGameObjectWithTag("exitButtonsRight");
		// Bottom-left and bottom-right viewport corners at depth 0.5 give the screen edges in
		// world x; y and z are then fixed.
		leftWS = Camera.main.ViewportToWorldPoint (new Vector3 (0.0f, 0.0f, 0.5f));
		leftPos = new Vector3 (leftWS.x, 1.13559f, -2.5f);
		rightWS = Camera.main.ViewportToWorldPoint (new Vector3 (1.0f, 0.0f, 0.5f));
		rightPos = new Vector3 (rightWS.x, 1.13559f, -2.5f);
		
		levelName = Application.loadedLevelName.ToString();
		
		if(Application.loadedLevelName == "Title"){
			EN = (exitNo)FindObjectOfType(typeof(exitNo));
		}
		else if(
			Application.loadedLevelName == "LevelSelect"
			||
			Application.loadedLevelName == "LevelSelectEndless"
			){
			CC = (closeConfirm)FindObjectOfType(typeof(closeConfirm));
		}
		else if(Application.loadedLevelName == "BoxSelect" || Application.loadedLevelName == "Credits"){
			achieveBack = GameObject.Find("achieveBack");
			AB = (achieveBack)achieveBack.GetComponent("achieveBack");
		}
		else if(levelName.Contains("Level") || levelName.Contains("Endless")){
			// LevelSelect and LevelSelectEndless also contain "Level", so the earlier branches
			// must catch them first; only gameplay scenes reach here to look up the pause buttons
			// and the tutorial.
			menuPause = GameObject.Find("menuPause");
			menuClose = GameObject.Find("menuClose");
			tutorialGO = GameObject.FindGameObjectWithTag("tutorial");
			TUT = (tutorial)tutorialGO.GetComponent("tutorial");
		}
	}
	
	void Update () {
		// Back-key handling runs only in the editor, on key release; each scene closes its open
		// dialog first and otherwise leaves the scene.
		if(Application.isEditor && Input.GetKeyUp(KeyCode.Escape)){
			if(Application.loadedLevelName == "Title"){
				if(isExitOn){
					//NO button
					EN.OnTouchEnd();
					isExitOn = false;
				}
				else if(!isExitOn){
					Application.Quit();
				}
			}
			else if(Application.loadedLevelName == "BoxSelect" ||
			        Application.loadedLevelName == "Credits"){
				if(isAchieveOn){
					//Click close
					AB.OnTouchEnd();
					isAchieveOn = false;
				}
				else if(!isAchieveOn){
					//Back to Title
					Application.LoadLevel("Title");
				}
			}
			else if(Application.loadedLevelName == "LevelSelect" ||
			        Application.loadedLevelName == "LevelSelectEndless"){
				if(isBuyOn){
					//Click no
					CC.OnTouchEnd();
					isBuyOn = false;
				}
				else if(!isBuyOn){
					//back to boxSelect
					Application.LoadLevel("BoxSelect");
				}
			}
			else if(levelName.Contains("Level") || levelName.Contains("Endless")){
				if(isTutOn){
					//End tutorial via button
					AudioManager.instance.playButtonCancelSound();
					TUT.endTut();
				}
			}
		}
		
		// Tilt mode only, after calibration and not during a shake. Raw acceleration is rotated
		// into the calibrated frame, smoothed, and scaled to degrees: a filtered x of 0.5 gives
		// 45, clamped to the 30 maximum, and a filtered z of 0.1 gives 0.1*180+4 = 22 degrees of
		// yaw, clamped to plus or minus 40.
		if(swipeOrTilt == 0 && isCalibrated == 1 && !isShakeCam){
			theFixedAcc = FixAcc(Input.acceleration);
			LowPassValueX = Mathf.Lerp(LowPassValueX, theFixedAcc.x, LowPassFilterFactor);
			LowPassValueY = Mathf.Lerp(LowPassValueY, theFixedAcc.y, LowPassFilterFactor);
			LowPassValueZ = Mathf.Lerp(LowPassValueZ, theFixedAcc.z, LowPassFilterFactor);
			inputX = LowPassValueX*90.0f;
			inputY = LowPassValueY*180.0f;
			inputZ = LowPassValueZ*180.0f + 4.0f;
			
			if(inputX >= maxX){
				inputX = maxX;
			}
			else if(inputX <= minX){
				inputX = minX;
			}
			if(inputY >= maxY){
				inputY = maxY;
			}
			else if (inputY <= minY){
				inputY = minY;
			}
			
			if(inputZ >= maxY){
				inputZ = maxY;
			}
			else if (inputZ <= minY){
				inputZ = minY;
			}
			
			if(isInvertedZ){
				inputZ = inputZ * -1;
			}
			
			// Tilt pitch goes to x and the z-derived value to yaw, while roll stays at its start
			// value.
			this.transform.localEulerAngles = new Vector3(inputX, inputZ, inputStaticZ);
		}
	}
	
	/// <summary>
	/// Re-reads the control mode after it changes; switching to tilt recalibrates at once against
	/// the current device pose.
	/// </summary>
	public void setSwipeOrTilt(){
		swipeOrTilt = GameManager.instance.swipeOrTilt;
		if(swipeOrTilt == 0){
			isCalibrated = 1;
			Calibrate();
		}
	}

	/// <summary>
	/// Stores the rotation that maps the current acceleration reading onto -Z, so later readings
	/// are measured relative to how the device is held now.
	/// </summary>
	public void Calibrate(){
		accSnapshot = Input.acceleration;
		Quaternion normalizeQuat = Quaternion.FromToRotation(new Vector3(0, 0, -1), accSnapshot);
		calibratedQuat = Quaternion.Inverse(normalizeQuat);
		// A raw z above 0.1 at calibration sets isInvertedZ, which makes Update negate yaw.
		if(Input.acceleration.z > 0.1){
			isInvertedZ = true;
		}
		else{
			isInvertedZ = false;
		}
	}

	private Vector3 FixAcc(Vector3 acc){
		Vector3 fixedAccel = calibratedQuat*acc;
		return fixedAccel;
	}
	
	/// <summary>
	/// Waits one scaled second before the first calibration; Update ignores tilt until then.
	/// </summary>
	IEnumerator waitToCalibrate(){
		yield return new WaitForSeconds (1);
		isCalibrated = 1;
		Calibrate();
	}

	/// <summary>
	/// Swipe modes only. Each delta is scaled by 0.18, clamped, then added to the current Euler
	/// angle; mode 2 adds to yaw and mode 1 subtracts. Euler angles wrap to 0-360, so values above
	/// the limit but under 180 snap to the positive limit, and values between 180 and 360+min snap
	/// to the negative one: yaw 35 plus a turn of 10 becomes 45 and is held at 40, while 300 is
	/// held at 320 (-40).
	/// </summary>
	public void turnCamera(float turnAmt, float tiltAmt){
		if(swipeOrTilt >= 1 && !isShakeCam){
			turnY = turnAmt * turnSens;
			if(turnY > maxY){
				turnY = maxY;
			}
			if(turnY < minY){
				turnY = minY;
			}
			if(swipeOrTilt == 2){
				newY = this.transform.eulerAngles.y + turnY;
			}
			else{
				newY = this.transform.eulerAngles.y - turnY;
			}
			if(newY > maxY && newY < 180.0f){
				newY = maxY;
			}
			else if(newY < (360.0f + minY) && newY > 180.0f){
				newY = 360.0f + minY;
			}
			
			turnX = tiltAmt * turnSens;
			if(turnX > maxX){
				turnX = maxX;
			}
			if(turnX < minX){
				turnX = minX;
			}
			if(swipeOrTilt == 2){
				newX = this.transform.eulerAngles.x + turnX;
			}
			else{
				newX = this.transform.eulerAngles.x + turnX;
			}
			if(newX > maxX && newX < 180.0f){
				newX = maxX;
			}
			else if(newX < (360.0f + minX) && newX > 180.0f){
				newX = 360.0f + minX;
			}
			// Roll is forced to zero in swipe mode.
			this.transform.eulerAngles = new Vector3(newX, newY, 0);
		}
	}
	
	public void shakeCam(){
		StartCoroutine("shakeCamOn");
	}
	
	/// <summary>
	/// Eight poses, 0.08 s apart, alternate around the current angles with shrinking amplitude
	/// (roll 1.5 down to 0.6), about 0.64 s of scaled time. In swipe mode the centre comes from the
	/// last swipe angles. Because the waits are scaled, a time scale of 0 holds the shake until
	/// time resumes.
	/// </summary>
	IEnumerator shakeCamOn(){
		isShakeCam = true;
		if(swipeOrTilt != 0){
			inputX = newX;
			inputZ = newY;
			inputStaticZ = 0.0f;
		}
		this.transform.localEulerAngles = new Vector3(inputX + 0.5f, inputZ + 1.0f, inputStaticZ + 1.5f);
		yield return new WaitForSeconds (0.08f);
		this.transform.localEulerAngles = new Vector3(inputX - 0.5f, inputZ - 1.0f, inputStaticZ - 1.5f);
		yield return new WaitForSeconds (0.08f);
		this.transform.localEulerAngles = new Vector3(inputX + 0.4f, inputZ + 0.8f, inputStaticZ + 1.2f);
		yield return new WaitForSeconds (0.08f);
		this.transform.localEulerAngles = new Vector3(inputX - 0.4f, inputZ - 0.8f, inputStaticZ - 1.2f);
		yield return new WaitForSeconds (0.08f);
		this.transform.localEulerAngles = new Vector3(inputX + 0.3f, inputZ + 0.6f, inputStaticZ + 0.9f);
		yield return new WaitForSeconds (0.08f);
		this.transform.localEulerAngles = new Vector3(inputX - 0.3f, inputZ - 0.6f, inputStaticZ - 0.9f);
		yield return new WaitForSeconds (0.08f);
		this.transform.localEulerAngles = new Vector3(inputX + 0.2f, inputZ + 0.4f, inputStaticZ + 0.6f);
		yield return new WaitForSeconds (0.08f);
		this.transform.localEulerAngles = new Vector3(inputX - 0.2f, inputZ - 0.4f, inputStaticZ - 0.6f);
		yield return new WaitForSeconds (0.08f);
		// Clearing the flag hands control back to tilt or swipe input.
		isShakeCam = false;
	}
}
