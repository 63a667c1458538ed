/*
 * Sets up one level-select box from saved progress and loads its scene when touched. Start
 * combines GameManager.boxSelected with the subLevel number into an index into LevelStars. It then
 * draws the earned stars and unlocks the box only if the entry before it beats levelStarsMin.
 * Touching an unlocked box records the box and level in GameManager and loads the matching scene;
 * gaze toggles a highlight animation.
 */
using UnityEngine;
using System.Collections;

public class levelBox : MonoBehaviour {
	
	public string subLevel; 
	
	private int boxSelected;  
	private int levelNum; 
	private int previousLevelStars; 
	
	private bool isActive = false; 
	
	private GameObject highlight;
	private bool highlightOn = false;
	
	private GameObject vrPointer; 

	// Use this for initialization
	void Start () {
	
		boxSelected = GameManager.instance.boxSelected; 
		highlight = transform.Find ("highlight").gameObject; 
		vrPointer = GameObject.FindGameObjectWithTag ("vrPointer"); 
		// int.Parse throws if subLevel is not a whole number, so the field must hold digits.
		levelNum = int.Parse (subLevel); 
		
		
		// grab the star count for this box 
		int boxIndex = (boxSelected - 1) * 10 + levelNum; 
		int starCount = GameManager.instance.LevelStars[boxIndex]; 
		int theScore = GameManager.instance.PlayerScores[boxIndex]; 
		
		
		GameObject star1 = transform.Find ("star1").gameObject;
		GameObject star2 = transform.Find ("star2").gameObject;
		GameObject star3 = transform.Find ("star3").gameObject;
		GameObject starPerfect= transform.Find ("starPerfect").gameObject;
		GameObject locked = transform.Find ("locked").gameObject;
		GameObject play = transform.Find ("play").gameObject;
		GameObject digit = transform.Find ("digit").gameObject;
	
		star1.GetComponent <Renderer> ().enabled = false; 
		star2.GetComponent <Renderer> ().enabled = false; 
		star3.GetComponent <Renderer> ().enabled = false; 
		starPerfect.GetComponent <Renderer> ().enabled = false; 
		locked.GetComponent<Renderer> ().enabled = false;
		play.GetComponent<Renderer> ().enabled = false; 
		
		
		
		// 1 star shows the middle star. 2 pulls the outer stars 0.125 inward and shows them. 3
		// shows all three. 4 shows the outer two plus starPerfect. Any other value shows none.
		if(starCount == 1){
			star2.GetComponent <Renderer> ().enabled = true; 
		}
		
		if(starCount == 2){
			
			star1.transform.localPosition = new Vector3(star1.transform.localPosition.x + 0.125f, star1.transform.localPosition.y, star1.transform.localPosition.z); 
			star3.transform.localPosition = new Vector3(star3.transform.localPosition.x - 0.125f, star3.transform.localPosition.y, star3.transform.localPosition.z); 
			
			star1.GetComponent <Renderer> ().enabled = true; 
			star3.GetComponent <Renderer> ().enabled = true; 
		}
		
		if(starCount == 3){
			
			star1.GetComponent <Renderer> ().enabled = true; 
			star2.GetComponent <Renderer> ().enabled = true; 
			star3.GetComponent <Renderer> ().enabled = true; 
		}
		
		if(starCount == 4){
			
			star1.GetComponent <Renderer> ().enabled = true; 
			star3.GetComponent <Renderer> ().enabled = true; 
			starPerfect.GetComponent <Renderer> ().enabled = true; 
		}
		
		// Index 11 (box 2, level 1) checks index 10, the last level of box 1, so progress carries
		// across boxes. Index 1 has no predecessor and is treated as having 1 star.
		if(boxIndex > 1){
			
			previousLevelStars = GameManager.instance.LevelStars[boxIndex-1]; 
			
		}
		
		// by default, previous level has been completed 
		else{
			previousLevelStars = 1; 
		}
		
		// The test is strictly greater, so a predecessor with exactly levelStarsMin stars keeps
		// this box locked. The play icon shows only on unlocked boxes with no stars yet.
		if(previousLevelStars > GameManager.instance.levelStarsMin){
			isActive = true; 
			
			if(starCount < 1){
				play.GetComponent<Renderer> ().enabled = true; 
			}
		}
		
		else{
			
			locked.GetComponent<Renderer> ().enabled = true; 
			digit.GetComponent <Renderer>().enabled = false;  
			
			// cube10 has an extra digit0 part, which must be hidden as well.
			if(gameObject.name == "cube10"){
				GameObject digit0 = transform.Find ("digit0").gameObject; 
				digit0.GetComponent <Renderer>().enabled = false;  
			}
		}

	}

	void OnTouchStart () {
		

		
	}

	void OnTouchEnd () {

		if(isActive){
			AudioManager.instance.playButtonSound(); 
			StartCoroutine(loadLevel());
		}

	}
	
	void OnTouchDrag () {
		
	}	
	
	void GazeOn(){
		
		// highlightOn keeps repeated gaze calls from restarting the animation.
		if(!highlightOn){
			
			vrPointer.GetComponent <Animation>().Play("pointerOn"); 
			
			highlight.GetComponent <Animation>().Play ("highlightBox"); 
			highlightOn = true; 
		}
	}
	
	void GazeOff(){
		
		if(highlightOn){
			highlight.GetComponent <Animation>().Play ("highlightBoxOff"); 
			highlightOn = false; 
		}
	}

	// load the level when the touch ends 
	IEnumerator loadLevel(){
		
		// what level is this? 	

		GameManager.instance.currentBox = GameManager.instance.boxSelected;    
		GameManager.instance.currentLevel = int.Parse (subLevel);    
		
		// Example: box 2 with subLevel "3" loads scene "Level2_3".
		AsyncOperation async = Application.LoadLevelAsync("Level" + GameManager.instance.boxSelected + "_" + subLevel);
		yield return async;
		
	}
	

    void OnCollisionEnter(Collision otherObject)
    {
        // On hitting the floor, plays the large-cube sound at 0.3; soundEcho then plays it again
        // at 0.1 after 0.4 seconds.
        if(otherObject.gameObject.tag == "floor")
        {
            AudioManager.instance.playCubeLargeSound(0.3f);
            StartCoroutine(soundEcho());
        }
    }

    IEnumerator soundEcho()
    {
        yield return new WaitForSeconds(0.4f);
        AudioManager.instance.playCubeLargeSound(0.1f);
    }
}
