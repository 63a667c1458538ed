/*
 * One script serves both the pause and close buttons, branching on the object's name. Opening
 * slides the sibling menuTop and menuBottom panels from 0.42 to 0, swaps which button sits where,
 * lowers the achievement display by 50, flags the menu as open for bulletTime and mainCamera, and
 * stops time. Closing reverses each step. Presses are ignored while either panel is still moving.
 */
using UnityEngine;

public class menuPause : MonoBehaviour {
	private float menuBottomPosZ = 0.42f;
	private float menuTopPosZ = 0.42f;
	private GameObject menuBottom;
	private GameObject menuTop;
	/// <summary>
	/// Per-frame step, not scaled by time, so the panels still animate while the time scale is 0;
	/// going from 0.42 to 0 takes 21 frames.
	/// </summary>
	private float menuSpeed = 0.02f;
	/// <summary>
	/// 1 slides toward 0, -1 slides back toward 0.42, and 0 is idle.
	/// </summary>
	private int moveMenuBottom;
	private int moveMenuTop;
	private GameObject achievement;
	private GameObject achievementText;
	private GameObject bulletTimeManagerGO;
	
	void Start () {
		// The panels are found as siblings under the same parent.
		menuBottom = transform.parent.Find("menuBottom").gameObject;
		menuTop = transform.parent.Find("menuTop").gameObject;
	}
	
	void Update () {
		if(moveMenuBottom == 1){
			menuBottomPosZ -= menuSpeed;
			if(menuBottomPosZ <= 0.0f){
				menuBottomPosZ = 0.0f;
				moveMenuBottom = 0;
			}
			// One value is applied to both x and y, so the panel moves diagonally.
			menuBottom.transform.localPosition = new Vector3(menuBottomPosZ, menuBottomPosZ, 0);
		}
		if(moveMenuBottom == -1){
			menuBottomPosZ += menuSpeed;
			if(menuBottomPosZ >= 0.42f){
				menuBottomPosZ = 0.42f;
				moveMenuBottom = 0;
			}
			menuBottom.transform.localPosition = new Vector3(menuBottomPosZ, menuBottomPosZ, 0);
		}
		if(moveMenuTop == 1){
			menuTopPosZ -= menuSpeed;
			if(menuTopPosZ <= 0.0f){
				menuTopPosZ = 0.0f;
				moveMenuTop = 0;
			}
			menuTop.transform.localPosition = new Vector3(menuTopPosZ, menuTopPosZ, 0);
		}
		if(moveMenuTop == -1){
			menuTopPosZ += menuSpeed;
			if(menuTopPosZ >= 0.42f){
				menuTopPosZ = 0.42f;
				moveMenuTop = 0;
			}
			menuTop.transform.localPosition = new Vector3(menuTopPosZ, menuTopPosZ, 0);
		}
	}
	
	void OnTouchStart () {
	}
	
	public void OnTouchEnd () {
		if(this.gameObject.name == "menuPause" && moveMenuBottom == 0 && moveMenuTop == 0){
			AudioManager.instance.playButtonSound();
			GameObject menuClose = transform.parent.Find("menuClose").gameObject;
			// The pressed button moves to (0.50, -0.04) and the other one takes the slot at
			// (-0.04, -0.04); closing swaps them back.
			this.transform.localPosition = new Vector3(0.50f, -0.04f, 0);
			menuClose.transform.localPosition = new Vector3(-0.04f, -0.04f, 0);
			// Starting from each panel's current y keeps the slide continuous from wherever the
			// panel sits.
			menuBottomPosZ = menuBottom.transform.localPosition.y;
			menuTopPosZ = menuTop.transform.localPosition.y;
			moveMenuBottom = 1;
			moveMenuTop = 1;
			achievement = GameObject.FindGameObjectWithTag("achievement");
			achievementText = GameObject.FindGameObjectWithTag("achievementText");
			// The achievement display drops 50 while the menu is open, and closing raises it by
			// the same amount.
			achievement.transform.localPosition = new Vector3(achievement.transform.localPosition.x, achievement.transform.localPosition.y - 50, achievement.transform.localPosition.z);
			achievementText.transform.localPosition = new Vector3(achievementText.transform.localPosition.x, achievementText.transform.localPosition.y - 50, achievementText.transform.localPosition.z);
			
			GameObject achievementGO = GameObject.FindGameObjectWithTag("achievement");
			achieve AM = (achieve)achievementGO.GetComponent("achieve");
			
			bulletTimeManagerGO = GameObject.FindGameObjectWithTag("bulletTimeManager");
			bulletTime BT = (bulletTime)bulletTimeManagerGO.GetComponent("bulletTime");
			BT.isMenuOpen = true;
			mainCamera.isMenuOn = true;
			// A time scale of 0 pauses physics and scaled timers until closing restores 1.
			Time.timeScale = 0.0f;
		}
		else if(this.gameObject.name == "menuClose" && moveMenuBottom == 0 && moveMenuTop == 0){
			AudioManager.instance.playButtonCancelSound();
			GameObject menuPause = transform.parent.Find("menuPause").gameObject;
			this.transform.localPosition = new Vector3(0.50f, -0.04f, 0);
			menuPause.transform.localPosition = new Vector3(-0.04f, -0.04f, 0);
			
			menuBottomPosZ = menuBottom.transform.localPosition.y;
			menuTopPosZ = menuTop.transform.localPosition.y;
			moveMenuBottom = -1;
			moveMenuTop = -1;
			achievement = GameObject.FindGameObjectWithTag("achievement");
			achievementText = GameObject.FindGameObjectWithTag("achievementText");
			achievement.transform.localPosition = new Vector3(achievement.transform.localPosition.x, achievement.transform.localPosition.y + 50, achievement.transform.localPosition.z);
			achievementText.transform.localPosition = new Vector3(achievementText.transform.localPosition.x, achievementText.transform.localPosition.y + 50, achievementText.transform.localPosition.z);

			
			bulletTimeManagerGO = GameObject.FindGameObjectWithTag("bulletTimeManager");
			bulletTime BT = (bulletTime)bulletTimeManagerGO.GetComponent("bulletTime");
			BT.isMenuOpen = false;
			mainCamera.isMenuOn = false;
			Time.timeScale = 1.0f;
		}
	}
	
	void OnTouchDrag () {
	}
}
