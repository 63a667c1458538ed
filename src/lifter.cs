/*
 * Moves the lift between a top height of 1.3 and a bottom of −0.35 according to liftDir, which
 * other scripts set. It rises at 3 units per second, stops at the top and tells the flick pad its
 * sphere is ready. It falls at twice that rate, stops at the bottom and sets isLifted on the level
 * controller. Start finds that controller only in scenes whose names contain Level or Endless,
 * other than the select scenes.
 */
using UnityEngine;

public class lifter : MonoBehaviour {

	public int liftDir = 0; // 0 = still 1 = up -1 = down
	float newY;
	
	GameObject flickPad;
	
	float liftRate = 3.0f;

	string levelName;

	GameObject controllerManagerLevel;
	controllerManagerLevel CML;

	// Use this for initialization
	void Start () 
	{		
		flickPad = GameObject.FindGameObjectWithTag("flickPad");
		
		levelName = Application.loadedLevelName.ToString();
		
		if(Application.loadedLevelName == "Title")
		{

		}
		
		else if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless")
		{

		}
		
		else if (Application.loadedLevelName == "BoxSelect")
		{
			
		}
		
		else if (levelName.Contains("Level") || levelName.Contains("Endless"))
		{
			controllerManagerLevel = GameObject.Find("controllerManagerLevel");
			CML = (controllerManagerLevel) controllerManagerLevel.GetComponent("controllerManagerLevel");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(liftDir == 1)
		{
			newY = transform.position.y + (liftRate*Time.deltaTime);
			
			if(newY >= 1.3f)
			{
				newY = 1.3f;
				liftDir = 0;
				LevelManager.liftPos = 1;
				
				flickPad FP = (flickPad) flickPad.GetComponent("flickPad");
				FP.SetReadyToLaunch();
				
			}
			// x and z are forced to 0 while the lift moves.
			transform.position = new Vector3(0,newY,0);
			
		}
		else if(liftDir == -1)
		{
			newY = transform.position.y - ((liftRate*2f)*Time.deltaTime);
			
			if(newY <= (-0.35f))
			{
				newY = -0.35f;
				liftDir = 0;
				LevelManager.liftPos = -1;

				CML.isLifted = true; 
			}
			
			transform.position = new Vector3(0,newY,0);
		}
	}
}
