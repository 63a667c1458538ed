/*
 * When touch is released, it moves this object to a fixed local position and clears
 * controllerMapUp on the scene's controller manager. Start picks controllerManager in the scene
 * named "Title" and controllerManagerLevel in any other scene. OnTouchEnd repeats the same
 * scene-name test, so it only uses the reference that Start filled.
 */
using UnityEngine;

public class controllerMap : MonoBehaviour
{
	private GameObject controllerManager;
	private GameObject controllerManagerLevel;
	private controllerManager CM;
	private controllerManagerLevel CML;

	private void Start()
	{
		if (Application.loadedLevelName == "Title")
		{
			this.controllerManager = GameObject.Find("controllerManager");
			this.CM = (controllerManager)this.controllerManager.GetComponent("controllerManager");
		}
		else
		{
			this.controllerManagerLevel = GameObject.Find("controllerManagerLevel");
			this.CML = (controllerManagerLevel)this.controllerManagerLevel.GetComponent("controllerManagerLevel");
		}
	}

	private void OnTouchStart()
	{
	}

	private void OnTouchEnd()
	{
		base.transform.localPosition = new Vector3(-0.0005f, 0.0005f, -6f);
		if (Application.loadedLevelName == "Title")
		{
			this.CM.controllerMapUp = false;
		}
		else
		{
			this.CML.controllerMapUp = false;
		}
	}

	private void OnTouchDrag()
	{
	}

	private void GazeOn()
	{
	}

	private void GazeOff()
	{
	}
}
