/*
 * When the button is released, it flips the control mode stored in
 * GameManager.instance.swipeOrTilt between 0 and 1 and saves the game. It then refreshes this
 * button's two labels, the calibrate button and the camera parent so all of them follow the new
 * value. Start has to find the sibling label objects before setSwipeOrTilt runs, because that
 * method reads them.
 */
using UnityEngine;

public class buttonSwipeOrTilt : MonoBehaviour
{
	private int swipeOrTilt;
	private GameObject menuSwipeOn;
	private GameObject menuTiltOn;
	private GameObject buttonCalibrate;
	private GameObject mainCameraParent;

	private void Start()
	{
		this.menuSwipeOn = base.transform.parent.transform.Find("menuSwipeOn").gameObject;
		this.menuTiltOn = base.transform.parent.transform.Find("menuTiltOn").gameObject;
		this.setSwipeOrTilt();
	}

	private void OnTouchStart()
	{
	}

	private void OnTouchEnd()
	{
		AudioManager.instance.playButtonSound();
		if (this.swipeOrTilt == 0)
		{
			GameManager.instance.swipeOrTilt = 1;
		}
		else
		{
			GameManager.instance.swipeOrTilt = 0;
		}
		GameManager.instance.SaveGame();
		this.setSwipeOrTilt();
		// The calibrate button and camera parent are looked up by tag on every release and are not
		// cached, so both tagged objects must exist in the scene when the button is tapped.
		this.buttonCalibrate = GameObject.FindGameObjectWithTag("buttonCalibrate");
		buttonCalibrateInvert buttonCalibrateInvert = (buttonCalibrateInvert)this.buttonCalibrate.GetComponent("buttonCalibrateInvert");
		buttonCalibrateInvert.setCalibrateInvert();
		this.mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
		mainCamera mainCamera = (mainCamera)this.mainCameraParent.GetComponent("mainCamera");
		mainCamera.setSwipeOrTilt();
	}

	private void OnTouchDrag()
	{
	}

	public void setSwipeOrTilt()
	{
		this.swipeOrTilt = GameManager.instance.swipeOrTilt;
		// Mode 0 shows the menuTiltOn renderer and hides menuSwipeOn; any other stored value does
		// the reverse.
		if (this.swipeOrTilt == 0)
		{
			this.menuSwipeOn.GetComponent<Renderer>().enabled = false;
			this.menuTiltOn.GetComponent<Renderer>().enabled = true;
		}
		else
		{
			this.menuSwipeOn.GetComponent<Renderer>().enabled = true;
			this.menuTiltOn.GetComponent<Renderer>().enabled = false;
		}
	}
}
