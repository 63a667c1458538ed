/*
 * Drives one selectable box in the level-pack carousel. On start it fills the box's displays: a
 * positive boxNum sums score, gold and perfect totals over its ten levels, and a negative boxNum
 * shows the best of three kill counts. A tap without a drag stores boxNum in
 * GameManager.boxSelected, which boxSlider reads in its Start to place the carousel, then loads
 * the level-select scene for that kind of box. The box also plays landing sounds and handles gaze
 * highlighting.
 */
using UnityEngine;
using System.Collections;

public class box : MonoBehaviour {
	private float mousePosHold;
	private Vector3 mousePosHoldVector3;
	private GameObject boxSlider;
	private boxSlider BS;
	public int boxNum;
	private GameObject boxScore;
	private GameObject goldCount;
	private GameObject perfectCount;
	private GameObject highlight;
	private bool highlightBoxOn;
	private GameObject vrPointer;
	private int highestKillCount;

	// Use this for initialization
	void Start () {
		// Hides this box until level 30 has stars. Destroy takes effect after this frame, so the
		// rest of Start still runs.
		if ((this.transform).name == "cubeInsane" && GameManager.instance.LevelStars[30] == 0){
			Destroy(gameObject);
		}
		highlight = this.transform.Find("highlight").gameObject;
		vrPointer = GameObject.FindGameObjectWithTag("vrPointer");
		this.boxSlider = GameObject.Find("boxSlider");
		BS = (boxSlider)this.boxSlider.GetComponent("boxSlider");

		if (boxNum > 0){
			this.boxScore = this.transform.Find("boxScore").gameObject;
			goldCount = this.transform.Find("goldCount").gameObject;
			perfectCount = this.transform.Find("perfectCount").gameObject;

			//total up the levels of this box
			int firstLevel = boxNum * 10 - 9;
			int lastLevel = boxNum * 10;
			int totalScore = 0;
			int goldTotal = 0;
			int perfectTotal = 0;
			for (int i = firstLevel; i <= lastLevel; i++){
				totalScore += GameManager.instance.PlayerScores[i];
				// A star value below 4 adds that many gold. A value of 4 or more adds 3 gold and
				// one perfect, so ten such levels give 30 gold and 10 perfect.
				if (GameManager.instance.LevelStars[i] < 4){
					goldTotal += GameManager.instance.LevelStars[i];
				}else{
					goldTotal += 3;
					perfectTotal++;
				}
			}

			boxScore scoreDisplay = (boxScore)this.boxScore.GetComponent("boxScore");
			scoreDisplay.ShowScore(totalScore);
			twoDigitCount goldDisplay = (twoDigitCount)goldCount.GetComponent("twoDigitCount");
			goldDisplay.ShowScore(goldTotal);
			twoDigitCount perfectDisplay = (twoDigitCount)perfectCount.GetComponent("twoDigitCount");
			perfectDisplay.ShowScore(perfectTotal);
		}else if (boxNum < 0){
			// Takes the largest of KillCounts[1] to KillCounts[3]. Because highestKillCount starts
			// at 0, a negative count never wins.
			for (int i = 1; i < 4; i++){
				if (GameManager.instance.KillCounts[i] > highestKillCount){
					highestKillCount = GameManager.instance.KillCounts[i];
				}
			}
			this.boxScore = this.transform.Find("boxScore").gameObject;
			boxScore scoreDisplay = (boxScore)this.boxScore.GetComponent("boxScore");
			scoreDisplay.ShowScore(highestKillCount);
		}
	}

	void OnTouchStart(){
		if (Input.touchCount > 0){
			// Reads the first touch when there is one, and the mouse position otherwise.
			mousePosHold = Input.GetTouch(0).position.x;
			mousePosHoldVector3 = Input.GetTouch(0).position;
		}else{
			mousePosHold = Input.mousePosition.x;
			mousePosHoldVector3 = Input.mousePosition;
		}
	}

	void OnTouchEnd(){
		Vector3 releasePos;
		if (Input.touchCount > 0){
			releasePos = Input.GetTouch(0).position;
		}else{
			releasePos = Input.mousePosition;
		}

		//only a tap selects, not a drag
		if (Mathf.Abs(releasePos.x - mousePosHoldVector3.x) < 20f && Mathf.Abs(releasePos.y - mousePosHoldVector3.y) < 20f){
			AudioManager.instance.playButtonSound();
			GameManager.instance.boxSelected = boxNum;
			GameManager.instance.currentBox = boxNum;
			if (boxNum > 0){
				Application.LoadLevel("LevelSelect");
			}else if (boxNum < 0){
				Application.LoadLevel("LevelSelectEndless");
			}
		}
	}

	void OnTouchDrag(){
		float dragX = (Input.touchCount > 0) ? Input.GetTouch(0).position.x : Input.mousePosition.x;
		if (Mathf.Abs(dragX - mousePosHold) >= 20f){
			BS.Drag((dragX > mousePosHold) ? "right" : "left");
		}
	}

	void OnCollisionEnter(Collision otherObject){
		if (otherObject.gameObject.tag == "floor"){
			// Plays the landing sound only for boxes within 10 units of the world origin. A
			// quieter repeat follows one second later if the box is still that close.
			float distance = Vector3.Distance(transform.position, new Vector3(0f,0f,0f));
			if (distance < 10f){
				AudioManager.instance.playCubeLargeSound(0.4f);
				StartCoroutine(soundEcho());
			}
		}
	}

	IEnumerator soundEcho(){
		yield return new WaitForSeconds(1f);
		float soundDistance = Vector3.Distance(transform.position, new Vector3(0f,0f,0f));
		if (soundDistance < 10f){
			AudioManager.instance.playCubeLargeSound(0.2f);
		}
	}

	void GazeOn(){
		// The flag makes repeated GazeOn calls play the animations only once, until GazeOff clears
		// it.
		if (!highlightBoxOn){
			vrPointer.GetComponent<Animation>().Play("pointerOn");
			highlight.GetComponent<Animation>().Play("highlightBox");
			highlightBoxOn = true;
		}
	}

	void GazeOff(){
		if (highlightBoxOn){
			highlight.GetComponent<Animation>().Play("highlightBoxOff");
			highlightBoxOn = false;
		}
	}
}
