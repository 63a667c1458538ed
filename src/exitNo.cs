/*
 * Cancel button of the exit prompt. On release it plays the cancel sound, clears menuIsUp on the
 * controllerManager component and calls moveMenu(0); gaze raises its tint from 0.5 to 0.7 grey.
 */
using UnityEngine;

public class exitNo : MonoBehaviour {
	
	private GameObject controllerManagerGO ;
	private controllerManager CM ;
	
	// Use this for initialization
	void Start () {
		
		// Requires an object named controllerManager in the scene at Start.
		controllerManagerGO = GameObject.Find("controllerManager");
		CM = (controllerManager) controllerManagerGO.GetComponent("controllerManager");
		
	}
	
	void  OnTouchStart() {


	}
	
	public void  OnTouchEnd() 
	{

		
		AudioManager.instance.playButtonCancelSound();
		
		CM.menuIsUp = false ;
		
		CM.moveMenu(0);

		
	}
	
	void  OnTouchDrag() {
		
	}
	
	void GazeOn()
	{
		GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.7f, 0.7f, 0.7f ));
		
	}
	
	void GazeOff()
	{
		GetComponent<Renderer>().material.SetColor("_TintColor", new Color( 0.5f, 0.5f, 0.5f ));
	}
}
