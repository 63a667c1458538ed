/*
 * Counts releases on the title. From the fifth release onward it swaps three title letter pieces
 * to iceMaterial, plays the achievement sound and sets levelStarsMin to -1.
 */
using UnityEngine;

public class cheatSwitch : MonoBehaviour {
	
	private int cheatCount ;	// Count compares with cheat code
	
	public Material iceMaterial ;

	// Use this for initialization
	void Start () {
		


	}
	
	void  OnTouchStart() {


	}
	
	void  OnTouchEnd() 
	{

		// The count is never reset, so every later release repeats the whole effect.
		cheatCount += 1 ;
		
		if(cheatCount >= 5) {
			
			GameObject t1 = transform.Find("title dot").gameObject ;
			
			GameObject t2 = transform.Find("title s2").gameObject ;
			
			GameObject t3 = transform.Find("title v").gameObject ;
			
			
			t1.GetComponent<Renderer>().material = iceMaterial ;
			
			t2.GetComponent<Renderer>().material = iceMaterial ;

			t3.GetComponent<Renderer>().material = iceMaterial ;
			
			AudioManager.instance.playAchievementSound();
			
			
			
			GameManager.instance.levelStarsMin=-1 ;
			
		}
		
		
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
