/*
 * Gives a gazeable object every message the title controller sends, each with no effect, so
 * SendMessage always finds a receiver.
 */
using UnityEngine;

public class buttonEmpty : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		


	}
	
	void  OnTouchStart() {


	}
	
	void  OnTouchEnd() 
	{

		
	}
	
	void  OnTouchDrag() {
		
	}
	
	void GazeOn()
	{

	}
	
	void GazeOff()
	{

	}
}
