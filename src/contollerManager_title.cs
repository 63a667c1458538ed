/*
 * Drives the title menu from gaze and a button. Each frame it casts a ray from the main camera
 * through the VRPointer object and sends GazeOn to whatever it hits. Once the ray hits nothing or
 * another object, it sends GazeOff to the last hit. Presses and releases of A_Button become
 * OnTouchStart and OnTouchEnd on the object gazed at in that frame.
 */
using UnityEngine;

public class contollerManager_title : MonoBehaviour {

	private RaycastHit hit ;
	private GameObject firstGO ; // stores first hit object
	private Ray ray ;
	private GameObject mainCameraGO ;
	private GameObject VRPointerGO ;
	private Vector3 rayToPointer ;
	private int layerMask = 6144 ; //for use in raycast. Layers 11 and 12.

    // Use this for initialization
    void Start () {
	
		mainCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
		VRPointerGO = GameObject.Find("VRPointer");
		
	}
	
	// Update is called once per frame
	void Update () {

        ////////buttons and gaze/////

        // Cast a ray to pointer from main camera     
        rayToPointer = VRPointerGO.transform.position - mainCameraGO.transform.position;
		
		if (Physics.Raycast(mainCameraGO.transform.position, rayToPointer, out hit, 100.0f, layerMask))
		{			
			if (firstGO != null && firstGO != hit.collider.gameObject) firstGO.SendMessage("GazeOff");
			firstGO = hit.collider.gameObject ;
									
			if (firstGO != null)
			{
				// gaze messages
				firstGO.SendMessage("GazeOn") ;
			}
			
			
		}
		else
		{
			 
			if (firstGO != null)
			{
				// gaze messages
				firstGO.SendMessage("GazeOff") ;
			}
			
			firstGO = null ;
			
			
		}

        if(Input.GetButtonDown("A_Button") && firstGO != null)
        {
            firstGO.SendMessage("OnTouchStart") ;
        }
		
		if(Input.GetButtonUp("A_Button") && firstGO != null) {
			
			firstGO.SendMessage("OnTouchEnd") ;
		}

        if (Input.GetButtonUp("Y_Button"))
        {

        }
		
	}
	
	
	void setSoundToggles()
	{
		
	}
}
