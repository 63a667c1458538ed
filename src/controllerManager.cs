/*
 * Reads joystick, button and mouse input every frame to steer the main camera, track which object
 * the pointer aims at, and drive scene-specific menus and back navigation. Update casts a ray from
 * the camera through the pointer object, keeps the object it hits in firstGO, and sends that
 * object gaze and touch messages by SendMessage. moveMenu and moveBuyMenu only set up a lift,
 * storing start and end positions and a start time in shared fields. Update then moves a menu
 * toward the end position each frame while isLifting is set, picking which menu by the loaded
 * scene name.
 */
using UnityEngine;
using UnityEngine.UI;

public class controllerManager : MonoBehaviour
{
	/// <summary>
	/// Bitmask passed to Physics.Raycast, so only colliders on the layers whose bits are set can
	/// become the aimed-at object.
	/// </summary>
	private int layerMask = 6144;


	private RaycastHit hit;
	/// <summary>
	/// Object currently aimed at; it receives the gaze and touch messages and is null while the ray
	/// hits nothing.
	/// </summary>
	private GameObject firstGO;
	private Ray ray;
	private GameObject mainCameraGO;
	private GameObject VRPointerGO;
	private Vector3 rayToPointer;

	/// <summary>
	/// Screen position at mouse press, compared on release to tell a click from a drag.
	/// </summary>
	private Vector2 mousePosHold;

	//turning the camera
	private float turnY;
	private float turnX;
	private float newY;
	private float newX;
	/// <summary>
	/// Scales the raw axis value into degrees added to the camera angle per frame.
	/// </summary>
	private float turnSens = 0.25f;

	/// <summary>
	/// Start, end, start time and length are shared by both menu lifts; whichever of moveMenu or
	/// moveBuyMenu ran last owns them.
	/// </summary>
	private Vector3 menuStartPos;
	private Vector3 menuEndPos;
	private float startTime;
	private float journeyLength;
	private GameObject exitMenuGO;
	/// <summary>
	/// While true, the Y toggle and the back button leave the buy menu where it is.
	/// </summary>
	public bool isLifting;
	public bool menuIsUp;
	public bool buyMenuUp;

	private GameObject spherePanelGO;

	private GameObject pressY;

	public bool controllerMapUp;

	// Use this for initialization
	void Start ()
	{
		// Update uses both objects every frame without checks, so the scene must hold a
		// MainCamera-tagged object and one named VRPointer.
		mainCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
		VRPointerGO = GameObject.Find("VRPointer");
	}
	
	// Update is called once per frame
	void Update ()
	{
			 
		//turn camera around
		if(Input.GetAxis("RightJoystickX") != 0 || Input.GetAxis("RightJoystickY") != 0)
		{
			turnY = Input.GetAxis("RightJoystickX") * turnSens;
			newY = mainCameraGO.transform.eulerAngles.y + turnY;

			turnX = Input.GetAxis("RightJoystickY")  * turnSens;
			newX = mainCameraGO.transform.eulerAngles.x + turnX;

			// Roll is forced to zero, so stick input never tilts the view sideways.
			mainCameraGO.transform.eulerAngles = new Vector3(newX, newY, 0);
		}

		//check to see if the ray from the camera to our VRPointer hit anything (for controller)
		rayToPointer = VRPointerGO.transform.position - mainCameraGO.transform.position;
		//check for raycast collisions
		if(Physics.Raycast(mainCameraGO.transform.position, rayToPointer, out hit, 100, layerMask))
		{
			//a collision happened
			//check if first GO is empty
			if(firstGO != null)
			{
				//first isn't empty
				//check if first go is equal to this hit go
				if(firstGO == hit.collider.gameObject)
				{
					// GazeOn is resent on every frame the aim stays on the same object.
					firstGO.SendMessage("GazeOn");
				}
				else
				{
					// When the aim moves straight to another object, the old one gets GazeOff now
					// and the new one gets GazeOn on the next frame.
					firstGO.SendMessage("GazeOff");
					firstGO = null;
				}
			}
			else
			{
				//first go is empty
				//set the first go to the one we are currently gazing at
				firstGO = hit.collider.gameObject;
				firstGO.SendMessage("GazeOn");
			}
			
		}
		else
		{
			//no collision happened
			//check if the first isn't null
			if(firstGO != null)
			{
				firstGO.SendMessage("GazeOff");
			}
			firstGO = null;
		}

		// Controller A press and release reach the aimed object as touch start and touch end.
		if(Input.GetButtonDown("A_Button") && firstGO != null)
		{
			firstGO.SendMessage("OnTouchStart");
		}

		if(Input.GetButtonUp("A_Button") && firstGO != null)
		{
			firstGO.SendMessage("OnTouchEnd");
		}


		//spawning in the lifter menu
		if(Input.GetButtonUp("Y_Button"))
		{
			//only the level select screens use the menu lifter
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless")
			{
				if(buyMenuUp && !isLifting)
				{
					//the menu is up and we aren't lifting
					buyMenuUp = false;
					//move the menu down
					moveBuyMenu(0);
				}
				else if(!buyMenuUp && !isLifting)
				{
					//otherwise the menu is down
					buyMenuUp = true;
					//move it up
					moveBuyMenu(1);
				}
				// Plays on each Y release in the level select scenes, even while a lift runs and
				// the menu does not move.
				AudioManager.instance.playLifterSound();
			}
			
		}

		//entering in button from gear VR back button
		if(Input.GetButtonUp("Cancel") || (Input.GetKeyUp(KeyCode.Escape)))
		{
			//credits, load the box select and init gameManager
			if(Application.loadedLevelName == "BoxSelect" || Application.loadedLevelName == "Credits")
			{
				AudioManager.instance.playButtonSound();
				GameManager.instance.LoadGame();
				// From BoxSelect or Credits, back goes to Title; in Title and in scenes other than
				// the level select ones it does nothing.
				Application.LoadLevel ("Title");
			}
			else if(Application.loadedLevelName != "Title")
			{
				if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless")
				{
					// In level select, back first lowers a raised buy menu and leaves for
					// BoxSelect only when the menu is down or still moving.
					if(buyMenuUp && !isLifting)
					{
						//the menu is up and we aren't lifting
						buyMenuUp = false;
						//move the menu down
						moveBuyMenu(0);
						
						//play sound
						AudioManager.instance.playLifterSound();
					}
					else
					{
						//go back to the box select
						//we need to make sure that gamemanager is ready to supply us with the polygon we need
						//play sound
						AudioManager.instance.playButtonSound();
						GameManager.instance.LoadGame();
						Application.LoadLevel("BoxSelect");
					}
				}
			}
		}

		//mouse controls for testing
		if(Input.GetMouseButtonDown(0))
		{
			//first mouse down
			mousePosHold = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

			//click DOWN
			if(firstGO != null)
			{
				firstGO.SendMessage("OnTouchStart");
			}
		}
		//mouse up code
		if(Input.GetMouseButtonUp(0))
		{
			Vector2 mouseUp = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector2 dif = mousePosHold - mouseUp;
			float myMag = dif.magnitude;

			// Press at (100,100) and release at (110,112) gives a distance of about 15.6, under
			// 20, so OnTouchEnd is sent; a longer drag sends nothing.
			if(myMag < 20)
			{
				//click UP
				if(firstGO != null)
				{
					firstGO.SendMessage("OnTouchEnd");
				}
			}
			
		}
	
		//update the exit menu gameobjects position if we are lifting it, from playmaker VR
		if(isLifting)
		{
			if(Application.loadedLevelName == "Title")
			{
				// The exit menu path is 3.04 units, so at speed 10 it arrives after about 0.3
				// seconds; Vector3.Lerp clamps the fraction, so late frames land exactly on the
				// end.
				float distCovered = (Time.time - startTime) * 10.0f;
				float fracJourney = distCovered/journeyLength;
				exitMenuGO.transform.localPosition = Vector3.Lerp(menuStartPos, menuEndPos, fracJourney);

				//When we hit the end location
				if(fracJourney >= 1)
				{
					if(menuIsUp)
					{
						//we just finished moving it up
						Time.timeScale = 0;
					}
					else
					{
						// After lowering, the menu is moved to a fixed local position rather than
						// left at the lerp end point.
						exitMenuGO.transform.localPosition = new Vector3(0,-162,-75);
					}
					//we are done lifting
					isLifting = false;
					
				}
			}
			//level select screens lift the buy menu
			else if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless")
			{
				// The buy menu path is 4.74 units, so at speed 15 a lift takes about 0.32 seconds.
				float distCovered = (Time.time - startTime) * 15.0f;
				float fracJourney = distCovered/journeyLength;
				spherePanelGO.transform.localPosition = Vector3.Lerp(menuStartPos, menuEndPos, fracJourney);
				
				//When we hit the end location
				if(fracJourney >= 1)
				{
					//stop going down if the menu is down
					if(!buyMenuUp)
					{
						spherePanelGO.transform.localPosition = new Vector3(0,-162f,-75f);
					}
					//we are done lifting
					isLifting = false;
				}
			}
		}
	}

	public void moveMenu(int dir)
	{
		// Time.time stands still at timeScale 0, which the finished exit menu rise sets, so
		// without this reset the lift would never progress.
		Time.timeScale = 1;
		if(dir == 1)
		{
			isLifting = true;
			exitMenuGO = GameObject.Find("exitMenu");
			startTime = Time.time;
			menuStartPos = new Vector3(0.23f, -2.38f, 2.69f);
			menuEndPos = new Vector3(0.23f, 0.66f, 2.69f);
			journeyLength = Vector3.Distance(menuStartPos, menuEndPos);
		}
		else
		{
			isLifting = true;
			exitMenuGO = GameObject.Find("exitMenu");
			startTime = Time.time;
			// Lowering starts at z 3.30 while raising ends at 2.69, so the menu jumps back before
			// it descends.
			menuStartPos = new Vector3(0.23f, 0.66f, 3.30f);
			menuEndPos = new Vector3(0.23f, -2.38f, 3.30f);
			journeyLength = Vector3.Distance(menuStartPos, menuEndPos);
		}
	}

	/// <summary>
	/// dir 1 raises the buy panel and any other value lowers it; spherePanelGO, which Update moves
	/// in level select, is assigned only here.
	/// </summary>
	public void moveBuyMenu(int dir)
	{
		Time.timeScale = 1;
		if(dir == 1)
		{
			isLifting = true;
			spherePanelGO = GameObject.FindGameObjectWithTag ("spherePanel");
			startTime = Time.time;
			menuStartPos = new Vector3(-0.62f, -4.42f, 4.08f);
			menuEndPos = new Vector3(-0.62f, 0.32f, 4.08f);
			journeyLength = Vector3.Distance(menuStartPos, menuEndPos);
		}
		else
		{
			isLifting = true;
			spherePanelGO = GameObject.FindGameObjectWithTag("spherePanel");
			startTime = Time.time;
			menuStartPos = new Vector3(-0.62f, 0.32f, 4.08f);
			menuEndPos = new Vector3(-0.62f, -4.42f, 4.08f);
			journeyLength = Vector3.Distance(menuStartPos, menuEndPos);
		}
	}
}
