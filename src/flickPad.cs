/*
 * Turns a swipe into a launch of the sphere sitting on the lift. OnTouchStart records the start
 * time and viewport position. OnTouchEnd runs only after SetReadyToLaunch has marked the sphere
 * ready. It measures the swipe, clamps the force, rotates it by the camera rig and applies it
 * according to sphere type. After a launch the pad is hidden, the sphere becomes
 * LevelManager.activeSphere and the lift is lowered 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class flickPad : MonoBehaviour {
	
	private Vector3 onscreen = new Vector3 (0,0.99f,-2.52f);
	private Vector3 offscreen = new Vector3 (0,0.99f,-50f);
	
	public GameObject currentSphere;
	private playerSphere PS;
	
	private float flickStartTime;
	private Vector3 flickStartVector;
	private Vector3 deltaVector;
	private Vector3 forceVector;
	
	GameObject mainCameraParent;
	GameObject mainCamera;
	
	GameObject lifter;
	
	private float flickTimeXStart;
	private float flickTimeMultiplier;
	
	private Vector3 currentTouchPos;
	
	private float physicsMultiplier = 0.5f;
	
	// Use this for initialization
	void Start () {

		mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
		lifter = GameObject.FindGameObjectWithTag("lifter");
		
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

		float ratio = screenHeight/screenWidth;
		
		// With height/width of at least 0.74 (e.g. 768/1024 = 0.75) the base is 3.0; wider screens
		// such as 1080/1920 = 0.5625 get 2.5.
		if(ratio >= 0.74f)
		{
			flickTimeXStart = 3.0f;
			flickTimeMultiplier = 3.2f;
		}
		else
		{
			flickTimeXStart = 2.5f;
			flickTimeMultiplier = 3.2f;
		}
		
		hideFlickPad();
	}
	
	public void OnTouchStart(float touchTime, Vector3 touchPosition)
	{
		flickStartTime = touchTime;
		flickStartVector = Camera.main.ScreenToViewportPoint(touchPosition);
	}
	
	public void OnTouchEnd(Vector3 touchPosition, float letGoTime,  int type) {
		
		// PS is cached by SetReadyToLaunch, which the lifter calls at the top. Until the lift has
		// fully risen, a swipe does nothing.
		if(currentSphere != null && (PS.sphereState == playerSphere.SphereState.readyToLaunch))
		{
			
			if(LevelManager.tutorialStep > 0 && LevelManager.tutorialStep != 12 && LevelManager.tutorialStep != 13)
			{
				GameObject TUTgo = GameObject.FindGameObjectWithTag("tutorial");
				tutorial TUTsc = (tutorial) TUTgo.GetComponent("tutorial");		
				
				TUTsc.doTut();
			}
			
			
			if(type == 1 || type == 2)
			{
				currentTouchPos = touchPosition;
				currentTouchPos = Camera.main.ScreenToViewportPoint(currentTouchPos);
			}
			else if(type == 3)
			{
				currentTouchPos = touchPosition;
			}
			
			
			// For type 3 the touch position itself is the swipe vector. Other types subtract the
			// viewport start point recorded by OnTouchStart.
			if(type == 3)
			{
				deltaVector = (currentTouchPos - new Vector3(0,0,0));
			}
			else
			{
				deltaVector = (currentTouchPos - flickStartVector);
			}
			
			// Zeroing y for type 2 means the upward check below always passes for it.
			if(type == 2)
			{
				deltaVector = new Vector3(deltaVector.x,0,deltaVector.z);
			}
			
			
			// Only swipes that end no lower than they began launch. A downward swipe is ignored
			// and the sphere stays ready.
			if (deltaVector.y >= 0 )
			{
				Vector3 dirVector = deltaVector.normalized;
				
				float distanceMultiplier = 0;
				if(type == 3)
				{
					distanceMultiplier = deltaVector.magnitude * (0.5f * 1000);
				}
				else
				{
					distanceMultiplier = deltaVector.magnitude * (0.5f * 1000);
				}
				
				// A swipe shorter than 0.02 viewport units (0.02 × 500 = 10) launches straight
				// ahead.
				if(distanceMultiplier < 10)
				{
					dirVector = new Vector3(0,0,1);
				}
				float flickTime = 0;
				float flickTimeX = 0;
				float forceMagnitude = 0;
				
				float upwardForceMagnitude = 0;

				if(type == 3)
				{

					forceMagnitude = 1.25f * distanceMultiplier * (Time.fixedTime - flickStartTime);
					upwardForceMagnitude = distanceMultiplier * 0.0015f;
				}
				else
				{

					// Example: a 0.4-unit swipe held for 0.5 s with base 3.0 gives
					// distanceMultiplier 200 and flickTimeX 2.75. The force is 200 × 2.75 × 1.5 =
					// 825, inside the 550–1100 clamp. The lift, 200 × 0.0055 = 1.1, is clamped to
					// 0.75. Holding the swipe longer lowers flickTimeX, so slower flicks launch
					// weaker.
					flickTime = (Time.fixedTime - flickStartTime);
					flickTimeX = flickTimeXStart - (flickTime * 0.5f);
					forceMagnitude = distanceMultiplier * flickTimeX * 1.5f;
					upwardForceMagnitude = distanceMultiplier * 0.0055f;
					dirVector = new Vector3(0,dirVector.y,dirVector.z);
				}
				
				currentSphere.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
				if(forceMagnitude < 550)
				{
					forceMagnitude = 550;
				}
				if(forceMagnitude > 1100)
				{
					forceMagnitude = 1100;
				}
				
				if(upwardForceMagnitude <= 0.35f)
				{
					upwardForceMagnitude = 0.35f;
				}
				if(upwardForceMagnitude >= 0.75f)
				{
					upwardForceMagnitude = 0.75f;
				}
				
				PS = (playerSphere) currentSphere.GetComponent("playerSphere");


				// The force is rotated into the camera parent's orientation, or into the camera's
				// own orientation for types 2 and 3.
				Vector3 mainCameraChildEulerAngle = mainCameraParent.transform.eulerAngles;
				if(type == 3 || type == 2)
				{
					mainCameraChildEulerAngle = mainCamera.transform.eulerAngles;
				}

				// Heavy spheres get 75% force, lift × 0.65 and forward 1.0. Homing spheres get
				// 115% force, full lift and forward 1.5. All others keep the force with lift ×
				// 0.75 and forward 1.5. In every case physicsMultiplier halves the result.
				if(PS.playerType == playerSphere.PlayerType.heavy)
				{
					
					AudioManager.instance.playSphereLaunchHeavySound();
					
					forceMagnitude = forceMagnitude * 0.75f;

					forceVector = (Quaternion.Euler(mainCameraChildEulerAngle) * new Vector3(dirVector.x,upwardForceMagnitude*0.65f, 1.0f)) * forceMagnitude;

					currentSphere.GetComponent<Rigidbody>().AddForce((forceVector * physicsMultiplier), ForceMode.Acceleration);
					currentSphere.GetComponent<Rigidbody>().AddTorque(new Vector3(300.0f,-10,0.0f));
				}
				else if(PS.playerType == playerSphere.PlayerType.homing)
				{
					
					AudioManager.instance.playSphereLaunchSound();
					
					forceMagnitude = forceMagnitude * 1.15f;

					forceVector = (Quaternion.Euler(mainCameraChildEulerAngle) * new Vector3(dirVector.x,upwardForceMagnitude, 1.5f)) * forceMagnitude;

					currentSphere.GetComponent<Rigidbody>().AddForce((forceVector * physicsMultiplier), ForceMode.Acceleration);
					currentSphere.GetComponent<Rigidbody>().AddTorque(new Vector3(30.0f,-10,0.0f));
				}
				else
				{
					AudioManager.instance.playSphereLaunchSound();
					

					forceVector = (Quaternion.Euler(mainCameraChildEulerAngle) * new Vector3(dirVector.x,upwardForceMagnitude*0.75f, 1.5f)) * forceMagnitude;

					currentSphere.GetComponent<Rigidbody>().AddForce((forceVector * physicsMultiplier), ForceMode.Acceleration);
					currentSphere.GetComponent<Rigidbody>().AddTorque(new Vector3(30.0f,-10,0.0f));
				}
				
					((MeshRenderer) currentSphere.transform.GetComponent<MeshRenderer>()).enabled = true;
				PS.sphereState = playerSphere.SphereState.launched;
				PS.startFade();
				
				LevelManager.activeSphere = currentSphere;
				// Clearing currentSphere means later touch ends are ignored until a new sphere is
				// assigned.
				currentSphere = null;
				
				hideFlickPad();
				
				// Once the lifter reaches the bottom it sets isLifted on the level controller.
				StartCoroutine(LowerLift());
				
				
				
			}
			
			
		}
		
		
	}
	
	void OnTouchDrag()
	{
		
	}
	
	void hideFlickPad()
	{
		this.transform.localPosition = offscreen;
	}
	
	public void showFlickPad()
	{
		this.transform.localPosition = onscreen;
	}
	
	public void SetReadyToLaunch()
	{
		if(currentSphere != null)
		{
			PS = (playerSphere) currentSphere.GetComponent("playerSphere");	
			PS.sphereState = playerSphere.SphereState.readyToLaunch;
		}
	}
	
	IEnumerator LowerLift()
	{
		yield return new WaitForSeconds(0.2f);
		lifter LF = (lifter) lifter.GetComponent("lifter");
		LF.liftDir = -1;
	}
	
	void GazeOn()
	{
		
	}
	
	void GazeOff()
	{
		
	}
}
