/*
 * Runs a fifteen-step tutorial on the first level, with the current step kept in the shared static
 * LevelManager.tutorialStep. Start begins it only on box 1, level 1. Each doTut call looks up the
 * overlay objects and puts them in their tutorial layout. It then shows the step that tutorialStep
 * names and moves the counter on, so the next call shows the following step. Some steps skip ahead
 * at once by calling doTut again, and step 11 schedules a timed call through the waitForTilting
 * coroutine. endTut reverses the layout, restores the saved control mode and sets the step back to
 * 0, which the coroutine checks before it advances.
 */
using UnityEngine;
using System.Collections;

public class tutorial : MonoBehaviour {
	void Start () {
		// For example, currentBox 1 and currentLevel 1 give "Level1_1", the only combination that
		// starts the tutorial. Any other level leaves tutorialStep as it is, and doTut is not
		// called here.
		string level = "Level" + GameManager.instance.currentBox.ToString() + "_" + GameManager.instance.currentLevel.ToString();
		
		//first tutorial:
		if (level == "Level1_1") {
			// This must be set before doTut runs, because doTut reads it to pick which step to
			// show.
			LevelManager.tutorialStep = 1; //start at beginning of tutorial
			doTut();
		}
	}
	
	/// <summary>
	/// Every call repeats all the lookups and the shared layout below before it branches, so a
	/// missing object makes the call throw before any step is shown. A step value outside 1 to 15,
	/// such as the 0 that endTut leaves, matches no branch. In that case only the shared setup runs
	/// and the counter does not move.
	/// </summary>
	public void doTut () {
		//turn on tutorial mode
		mainCamera.isTutOn = true;
		
		//find gameobjects
		GameObject tutorialText = GameObject.FindGameObjectWithTag ("tutorialText");
		// Step text is written to the GUIText on this child of the object tagged tutorialText, and
		// each step replaces it.
		GameObject tutorialTextMain = tutorialText.transform.Find("tutorialTextMain").gameObject;
		GameObject tutorialLowerLeft = this.transform.parent.transform.Find ("tutorialLowerLeft").gameObject;
		GameObject tutorialArrow = tutorialLowerLeft.transform.Find ("tutorialArrow").gameObject;
		GameObject tutorialUpperRight = this.transform.parent.transform.Find ("tutorialUpperRight").gameObject;
			// Steps 1 to 14 hide this confirm button and show the cancel button. Only step 15
			// swaps them.
			GameObject tutorialRightA = tutorialUpperRight.transform.Find ("buttonConfirm").gameObject;
			GameObject tutorialRightB = tutorialUpperRight.transform.Find ("buttonCancel").gameObject;
		// A hidden finger is parked at local y -1 with its animation stopped. A shown finger plays
		// a named clip while the line holder is lifted to y -0.215.
		GameObject tutorialFingerSlow = this.transform.Find ("tutorialFinger").gameObject;
		GameObject tutorialLine = this.transform.Find ("tutorialLine").gameObject;
			// This inner child, also named tutorialLine, is the visible trail. Its renderer is on
			// only in the long, fast and aim steps and in step 15.
			GameObject tutorialLineLine = tutorialLine.transform.Find ("tutorialLine").gameObject;
		GameObject menuButton = GameObject.Find("/mainCameraParent/HUD/menu/menuPause");
		GameObject scoreContainer = GameObject.FindGameObjectWithTag ("scoreLives");
		
		//set tutorial to starting positions
		tutorialText.transform.position = new Vector3(0,tutorialText.transform.position.y,tutorialText.transform.position.z);
		// These values form the tutorial layout: the text and this object at x 0, the upper-right
		// group at 0 degrees, and the score group turned 180 on Y. endTut puts back x 50, 180 and
		// 0.
		this.transform.localPosition = new Vector3(0F,1.285F,-2.5F);
		tutorialUpperRight.transform.localEulerAngles = new Vector3(0,0,0);
		scoreContainer.transform.localEulerAngles = new Vector3(0,180,0);
		
		//hide pause button
		menuButton.GetComponent<Renderer>().enabled = false;
		
		//STEP 1 - PICK
		if (LevelManager.tutorialStep == 1) {
			//check liftPos
			GameObject Lifter = GameObject.FindGameObjectWithTag ("lifter");
			// The lifter is looked up by tag and read for its liftDir field.
			lifter LifterObj = (lifter)Lifter.GetComponent("lifter");
			
			// The step is skipped when LevelManager.liftPos is 1 and liftDir is not -1, or when
			// liftDir is 1 at any liftPos. For example, liftPos 1 with liftDir 0 moves on to step
			// 2 and runs it within this same call.
			if ((LevelManager.liftPos == 1) && (LifterObj.liftDir != -1)) {
				// The counter is raised before the recursive call, which keeps that call from
				// entering this same branch again.
				LevelManager.tutorialStep ++;
				doTut();
			} else if (LifterObj.liftDir == 1) {
				LevelManager.tutorialStep ++;
				doTut();
			} else {
				//set text
				tutorialTextMain.GetComponent<GUIText>().text = "CHOOSE YOUR SPHERE BELOW.";
				
				//set arrow angle
				tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,180,0);
				// Arrow steps (1, 3, 5, 7, 9 and 13) turn the lower-left group to 180 degrees and
				// play the arrow animation. The other steps set the group back to 0.
				tutorialArrow.GetComponent<Animation>().Play();
				
				//buttons hide/show
				tutorialRightA.GetComponent<Renderer>().enabled = false;
				tutorialRightB.GetComponent<Renderer>().enabled = true;
				
				//finger hide/show
				tutorialFingerSlow.GetComponent<Animation>().Stop();
				// This is the hidden pose that every arrow step uses: the clip is stopped, then
				// the finger and the line holder are moved to y -1.
				tutorialFingerSlow.transform.localPosition = new Vector3(0,-1F,0);
				tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
				tutorialLineLine.GetComponent<Renderer>().enabled = false;
				tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
				
				//increment tutorial step
				LevelManager.tutorialStep ++;
			}
		
		//STEP 2 - SWIPE
		} else if (LevelManager.tutorialStep == 2) {
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "SWIPE TO LAUNCH SPHERE.";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Play("tutorialFingerSlow");
			// The played clip sets the finger's position. Only the line holder is lifted, and its
			// trail stays off for this first swipe.
			tutorialLine.transform.localPosition = new Vector3(0,-0.215F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = false;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 3 - SHOOT
		} else if (LevelManager.tutorialStep == 3) {
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,180,0);
			// Step 3 sets no text, so the step 2 message stays on screen while the arrow plays.
			// Steps 5, 7 and 9 likewise keep the text of the step before them.
			tutorialArrow.GetComponent<Animation>().Play();
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Stop();
			tutorialFingerSlow.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = false;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 4 - LONG SWIPE NOTICE
		} else if (LevelManager.tutorialStep == 4) {
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "LONGER SWIPES = MORE POWER.";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Play("tutorialFingerLong");
			tutorialLine.transform.localPosition = new Vector3(0,-0.215F,0);
			// Unlike step 2, the trail is shown here, so the longer stroke appears along with the
			// finger.
			tutorialLineLine.GetComponent<Renderer>().enabled = true;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 5
		} else if (LevelManager.tutorialStep == 5) {
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,180,0);
			tutorialArrow.GetComponent<Animation>().Play();
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Stop();
			tutorialFingerSlow.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = false;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 6 - FAST SWIPE NOTICE
		} else if (LevelManager.tutorialStep == 6) {
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "FASTER SWIPES = MORE POWER.";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Play("tutorialFingerFast");
			// The layout is the same as step 4 except for the finger clip.
			tutorialLine.transform.localPosition = new Vector3(0,-0.215F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = true;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 7
		} else if (LevelManager.tutorialStep == 7) {
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,180,0);
			tutorialArrow.GetComponent<Animation>().Play();
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Stop();
			tutorialFingerSlow.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = false;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
			
		//STEP 8 - AIM RIGHT
		} else if (LevelManager.tutorialStep == 8) {
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "AIM BY SWIPING LEFT OR RIGHT.";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Play("tutorialFingerRight");
			tutorialLine.transform.localPosition = new Vector3(0,-0.215F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = true;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,120);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 9
		} else if (LevelManager.tutorialStep == 9) {
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,180,0);
			tutorialArrow.GetComponent<Animation>().Play();
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Stop();
			tutorialFingerSlow.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = false;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
			
		//STEP 10 - AIM LEFT
		} else if (LevelManager.tutorialStep == 10) {
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "AIM BY SWIPING LEFT OR RIGHT.";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Play("tutorialFingerLeft");
			tutorialLine.transform.localPosition = new Vector3(0,-0.215F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = true;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,60);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 11 - CHOOSE SWIPE/TILT
		} else if (LevelManager.tutorialStep == 11) {
			//set default to Swipe
			GameManager.instance.swipeOrTilt = 0;
			// The mode value is set to 0 and applied through setSwipeOrTilt on the mainCamera
			// component of the camera parent. The coroutine started below calls doTut after 8
			// seconds. Because this call still raises the counter to 12, that later call shows
			// step 12, unless endTut has reset it to 0 first or other doTut calls have moved it on
			// in the meantime.
			GameObject mainCameraObj = (GameObject.FindGameObjectWithTag ("mainCameraParent"));
			mainCamera mcon = (mainCamera)mainCameraObj.GetComponent("mainCamera");
			mcon.setSwipeOrTilt();
			
			//wait for tilting to define swipe or tilt
			StartCoroutine("waitForTilting");
			
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "TILT TO LOOK AROUND...";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Stop();
			// The finger stays parked and hidden during the 8 second wait.
			tutorialFingerSlow.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = false;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 12 - WAIT FOR TILT
		} else if (LevelManager.tutorialStep == 12) {
			//set Swipe
			GameManager.instance.swipeOrTilt = 1;
			GameObject mainCameraObj = (GameObject.FindGameObjectWithTag ("mainCameraParent"));
			mainCamera mcon = (mainCamera)mainCameraObj.GetComponent("mainCamera");
			// The shared mode value is switched from step 11's 0 to 1 and applied the same way, so
			// this step runs under the other camera mode until endTut restores the saved one.
			mcon.setSwipeOrTilt();
			
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "OR DRAG TO LOOK AROUND.";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Renderer>().enabled = true;
			// Step 12 is the only step that turns the finger renderer on, and no step here turns
			// it off again.
			tutorialFingerSlow.GetComponent<Animation>().Play("tutorialFingerDrag");
			tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = false;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 13
		} else if (LevelManager.tutorialStep == 13) {
			//check liftPos
			GameObject Lifter = GameObject.FindGameObjectWithTag ("lifter");
			lifter LifterObj = (lifter)Lifter.GetComponent("lifter");
			
			// This is the same lifter check as in step 1. When it passes, step 13 is skipped and
			// step 14 runs within the same call, showing the same text.
			if ((LevelManager.liftPos == 1) && (LifterObj.liftDir != -1)) {
				LevelManager.tutorialStep ++;
				doTut();
			} else if (LifterObj.liftDir == 1) {
				LevelManager.tutorialStep ++;
				doTut();
			} else {
				//set text
				tutorialTextMain.GetComponent<GUIText>().text = "CAMERA ANGLE AFFECTS AIM.";
				
				//set arrow angle
				tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,180,0);
				tutorialArrow.GetComponent<Animation>().Play();
				
				//buttons hide/show
				tutorialRightA.GetComponent<Renderer>().enabled = false;
				tutorialRightB.GetComponent<Renderer>().enabled = true;
				
				//finger hide/show
				tutorialFingerSlow.GetComponent<Animation>().Stop();
				tutorialFingerSlow.transform.localPosition = new Vector3(0,-1F,0);
				tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
				tutorialLineLine.GetComponent<Renderer>().enabled = false;
				tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
				
				//increment tutorial step
				LevelManager.tutorialStep ++;
			}
			
		//STEP 14 - ANGLE NOTICE
		} else if (LevelManager.tutorialStep == 14) {
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "CAMERA ANGLE AFFECTS AIM.";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = false;
			tutorialRightB.GetComponent<Renderer>().enabled = true;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Play("tutorialFingerLong");
			// The long-swipe clip from step 4 plays again, with its trail, under the camera-angle
			// message.
			tutorialLine.transform.localPosition = new Vector3(0,-0.215F,0);
			tutorialLineLine.GetComponent<Renderer>().enabled = true;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
			
			//increment tutorial step
			LevelManager.tutorialStep ++;
		
		//STEP 15 - FINAL
		} else if (LevelManager.tutorialStep == 15) {
			//set text
			tutorialTextMain.GetComponent<GUIText>().text = "DEFEAT THE CUBES!";
			
			//set arrow angle
			tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
			
			//buttons hide/show
			tutorialRightA.GetComponent<Renderer>().enabled = true;
			// Here the counter is not raised, so any later doTut call redraws step 15.
			tutorialRightB.GetComponent<Renderer>().enabled = false;
			
			//finger hide/show
			tutorialFingerSlow.GetComponent<Animation>().Stop();
			tutorialFingerSlow.transform.localPosition = new Vector3(0,-1F,0);
			tutorialLine.transform.localPosition = new Vector3(0,-1F,0);
			// The trail renderer stays on even though its holder is parked at y -1.
			tutorialLineLine.GetComponent<Renderer>().enabled = true;
			tutorialLine.transform.eulerAngles = new Vector3(0,180,90);
		}
	}
	
	/// <summary>
	/// This undoes doTut's shared layout with the opposite values and restores the control mode.
	/// The step is zeroed last, which makes any pending waitForTilting call skip doTut.
	/// </summary>
	public void endTut () {
		//turn off tutorial mode
		mainCamera.isTutOn = false;
		
		//reset swipe or tilt
		GameManager.instance.swipeOrTilt = PlayerPrefs.GetInt("swipeOrTilt");
		// PlayerPrefs.GetInt returns 0 when the "swipeOrTilt" key was never saved, so that is the
		// mode restored in that case.
		GameObject mainCameraObj = (GameObject.FindGameObjectWithTag ("mainCameraParent"));
		mainCamera mcon = (mainCamera)mainCameraObj.GetComponent("mainCamera");
		mcon.setSwipeOrTilt();
		
		//find objects
		GameObject tutorialLowerLeft = this.transform.parent.transform.Find ("tutorialLowerLeft").gameObject;
		GameObject tutorialUpperRight = this.transform.parent.transform.Find ("tutorialUpperRight").gameObject;
		GameObject tutorialText = GameObject.FindGameObjectWithTag ("tutorialText");
		GameObject menuButton = GameObject.Find("/mainCameraParent/HUD/menu/menuPause");
		GameObject scoreContainer = GameObject.FindGameObjectWithTag ("scoreLives");
		
		//set to starting positions
		tutorialLowerLeft.transform.localEulerAngles = new Vector3(0,0,0);
		tutorialUpperRight.transform.localEulerAngles = new Vector3(0,180,0);
		tutorialText.transform.position = new Vector3(50,tutorialText.transform.position.y,tutorialText.transform.position.z);
		this.transform.localPosition = new Vector3(50F,1.285F,-2.5F);
		scoreContainer.transform.localEulerAngles = new Vector3(0,0,0);
		
		//show pause button
		menuButton.GetComponent<Renderer>().enabled = true;
		
		//reset tutorial mode
		LevelManager.tutorialStep = 0;
	}
	
	/// <summary>
	/// This is started by name each time step 11 runs. After an 8 second wait it calls doTut for
	/// whatever step is current at that moment. If endTut has set the step to 0, it skips the call.
	/// </summary>
	IEnumerator waitForTilting() {
		yield return new WaitForSeconds(8);
		//if player quits early skip tilt
		if (LevelManager.tutorialStep > 0) {
			doTut();
		}
	}
}
