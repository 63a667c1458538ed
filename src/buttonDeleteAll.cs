/*
 * A button that wipes all saved data on release.
 */
using UnityEngine;

public class buttonDeleteAll : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void  OnTouchStart() {
		
		GetComponent<Animation>().Play();
		
	}
	
	void  OnTouchEnd() 
	{

		AudioManager.instance.playButtonSound();
		
		PlayerPrefs.DeleteAll();
		
		// Reloads so memory matches the emptied store; otherwise a later SaveGame would write the
		// old progress back.
		GameManager.instance.LoadGame();
		
	}
	
	void  OnTouchDrag() {
		
	}
}
