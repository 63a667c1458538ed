/*
 * Routes touch 0 from this camera. On Began it raycasts up to 100 units against the layer mask and
 * remembers the hit object. The flick pad gets direct calls with a time and position; other
 * objects get OnTouchStart, OnTouchDrag and OnTouchEnd by SendMessage. Ended clears the remembered
 * object, so later Moved events send nothing until a new touch hits something. Only touches are
 * read here.
 */
using UnityEngine;


public class touchManager : MonoBehaviour {

	private GameObject mainCamera;
	private RaycastHit hit;
	private GameObject firstGO;
	private Ray ray;
	private RaycastHit hit2;
	private GameObject nextGO;
	private Ray ray2;
	private bool touchEndSent;
	
	private GameObject flickPadGO;
	private float touchTime;
	private Vector3 touchPosition;

	private Vector2 mousePosHold;
	private Vector2 mousePosCurr;

	private GameObject debuggyGO;

	/// <summary>
	/// Layers 11 and 12 by default; a HudCamera in the select scenes narrows this to layer 11 in
	/// Start.
	/// </summary>
	private int layerMask = 1<<11 | 1<<12;

	// Use this for initialization
	void Start () {
		debuggyGO = GameObject.Find("debuggy");
		mainCamera = this.gameObject;
		
		flickPadGO = GameObject.FindGameObjectWithTag("flickPad");
		
		if (this.gameObject.tag == "HudCamera") {
			if (Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless" || Application.loadedLevelName == "BoxSelect") {
				layerMask = 1<<11;
			} // end if
		} // end if

	} // end Start
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
		{
			// touch event
			
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				ray = this.mainCamera.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
				if(Physics.Raycast(ray, out hit, 100.0f, layerMask)) {
					firstGO = hit.collider.gameObject;
					
					if (firstGO.name == "flickPad") {
						
						// The start and end both use Time.fixedTime, so the flick pad gets times
						// on one clock for the touch.
						touchTime = Time.fixedTime;
						touchPosition = Input.GetTouch(0).position;
						
						flickPad fp = (flickPad)flickPadGO.GetComponent("flickPad");
						fp.OnTouchStart(touchTime, touchPosition);
						
						
					} else {
						firstGO.SendMessage("OnTouchStart");
					} // end if
				}
			} 
			// An end without a hit from Began sends nothing but still clears firstGO.
			if (Input.GetTouch(0).phase == TouchPhase.Ended && !(touchEndSent)) {
				if (firstGO != null && firstGO.name == "flickPad") {
					touchPosition = Input.GetTouch(0).position;
					flickPad fp = (flickPad)flickPadGO.GetComponent("flickPad");
					fp.OnTouchEnd(touchPosition,Time.fixedTime,1);
					
				} else if (firstGO != null){
					firstGO.SendMessage("OnTouchEnd");
				} // end if
				
				
				firstGO = null;
			} // end if
			if (Input.GetTouch(0).phase == TouchPhase.Moved && firstGO != null) {
				
				firstGO.SendMessage("OnTouchDrag");
			} // end if
		} // end if
		
		
	} // end update

} // end Class
