/*
 * Drives one endless-level selection box. On start it reads the shared kill counts from
 * GameManager.instance, decides whether its level is unlocked, and switches the child text
 * renderers between the locked and unlocked look, showing the level's kill record through a
 * boxScore child when it is unlocked. Gaze callbacks play the highlight animations, releasing a
 * touch on an unlocked box loads the matching Endless scene asynchronously, and landing on the
 * floor plays a two-step thud through AudioManager.instance.
 */
using UnityEngine;
using System.Collections;

public class levelBoxEndless : MonoBehaviour
{

	//for typing in the inspector
	//for an endless level, the endless levelNum is typed out
	public string subLevel;

	private int boxSelected;
	private int levelNum;
	private int previousLevelStars;

	/// <summary>
	/// Set only in Start when an unlock rule passes; OnTouchEnd ignores touches while it is false.
	/// </summary>
	private bool isActive;

	private GameObject boxScoreGO;
	private GameObject commaWhite;
	private GameObject highScore;
	private GameObject locked;
	private GameObject tounlock;
	private GameObject numbertounlock;
	private GameObject the;
	private GameObject word2;
	private GameObject highlight;
	/// <summary>
	/// Tracks whether the highlight is showing, so repeated GazeOn or GazeOff calls do not restart
	/// the same animation.
	/// </summary>
	private bool highlightOn; 

	private GameObject vrPointer;


	// Use this for initialization
	void Start ()
	{

		boxSelected = GameManager.instance.boxSelected;
		highlight = base.transform.Find("highlight").gameObject;
		vrPointer = GameObject.FindGameObjectWithTag("vrPointer");
		// subLevel must hold a plain integer such as "2", because int.Parse throws on anything
		// else, and the result must be a valid index into KillCounts.
		levelNum = int.Parse(subLevel);

		int killCount = GameManager.instance.KillCounts[levelNum];


		highScore = base.transform.Find("high score").gameObject;
		locked = base.transform.Find("locked").gameObject; 
		tounlock = base.transform.Find("tounlock").gameObject; 
		numbertounlock = base.transform.Find("numbertounlock").gameObject; 
		the = base.transform.Find("the").gameObject; 
		word2 = base.transform.Find("word2").gameObject; 
		// Start from the locked look; each unlock branch below flips all six of these renderers.
		highScore.GetComponent<Renderer>().enabled = false;
		locked.GetComponent<Renderer>().enabled = true;
		tounlock.GetComponent<Renderer>().enabled = true;
		numbertounlock.GetComponent<Renderer>().enabled = true;
		the.GetComponent<Renderer>().enabled = false;
		word2.GetComponent<Renderer>().enabled = false;
		
		//UNLOCKED BY DEFAULT, NO KILLS LIMIT
		if(levelNum == 1 && GameManager.instance.KillCounts[1] >= 0)
		{
			// Level 1 is open whenever its kill count is zero or more, so it needs no earlier
			// play.
			isActive = true;
			highScore.GetComponent<Renderer>().enabled = true;
			locked.GetComponent<Renderer>().enabled = false;
			tounlock.GetComponent<Renderer>().enabled = false;
			numbertounlock.GetComponent<Renderer>().enabled = false;
			the.GetComponent<Renderer>().enabled = true;
			word2.GetComponent<Renderer>().enabled = true;

			boxScoreGO = base.transform.Find("boxScore").gameObject;
			boxScore scoreDisplay = (boxScore)boxScoreGO.GetComponent("boxScore");
			// The box shows the level's own kill count, not the count that unlocked it.
			scoreDisplay.ShowScore(GameManager.instance.KillCounts[levelNum]);
		}
		//2ND ENDLESS MUST REACH 200 KILLS TO UNLOCK
		else if(levelNum == 2 && GameManager.instance.KillCounts[1] >= 200)
		{
			// Levels 2 and 3 are gated on level 1's kill count, not their own: with KillCounts[1]
			// = 350, level 2 opens but level 3 stays locked.
			isActive = true;
			highScore.GetComponent<Renderer>().enabled = true;
			locked.GetComponent<Renderer>().enabled = false;
			tounlock.GetComponent<Renderer>().enabled = false;
			numbertounlock.GetComponent<Renderer>().enabled = false;
			the.GetComponent<Renderer>().enabled = true;
			word2.GetComponent<Renderer>().enabled = true;

			boxScoreGO = base.transform.Find("boxScore").gameObject;
			boxScore scoreDisplay = (boxScore)boxScoreGO.GetComponent("boxScore");
			scoreDisplay.ShowScore(GameManager.instance.KillCounts[levelNum]);
		}
		//3RD ENDLESS MUST REACH 500 KILLS TO UNLOCK
		else if(levelNum == 3 && GameManager.instance.KillCounts[1] >= 500)
		{
			isActive = true;
			highScore.GetComponent<Renderer>().enabled = true;
			locked.GetComponent<Renderer>().enabled = false;
			tounlock.GetComponent<Renderer>().enabled = false;
			numbertounlock.GetComponent<Renderer>().enabled = false;
			the.GetComponent<Renderer>().enabled = true;
			word2.GetComponent<Renderer>().enabled = true;

			boxScoreGO = base.transform.Find("boxScore").gameObject;
			boxScore scoreDisplay = (boxScore)boxScoreGO.GetComponent("boxScore");
			scoreDisplay.ShowScore(GameManager.instance.KillCounts[levelNum]);
		}
		else if(levelNum == 3 && GameManager.instance.KillCounts[2] >= 500)
		{
			// Level 3 also opens when level 2 has 500 kills, even if level 1 has fewer. A levelNum
			// other than 1, 2 or 3 matches no branch and stays locked.
			isActive = true;
			highScore.GetComponent<Renderer>().enabled = true;
			locked.GetComponent<Renderer>().enabled = false;
			tounlock.GetComponent<Renderer>().enabled = false;
			numbertounlock.GetComponent<Renderer>().enabled = false;
			the.GetComponent<Renderer>().enabled = true;
			word2.GetComponent<Renderer>().enabled = true;

			boxScoreGO = base.transform.Find("boxScore").gameObject;
			boxScore scoreDisplay = (boxScore)boxScoreGO.GetComponent("boxScore");
			scoreDisplay.ShowScore(GameManager.instance.KillCounts[levelNum]);
		}
	}

	void OnTouchStart()
	{
		//on mobile
	}

	void OnTouchEnd()
	{
		//on mobile
		if(isActive == true)
		{
			// Only unlocked boxes respond; a locked box ignores the touch without any sound.
			AudioManager.instance.playButtonSound();
			StartCoroutine(loadLevel(levelNum));
		}
	}

	void OnTouchDrag()
	{
		//on phones
	}

	void GazeOn()
	{
		//for "vr box"
		if(!highlightOn)
		{
			// The pointer animation plays only on gaze-on; gaze-off reverses the box highlight and
			// leaves the pointer alone.
			vrPointer.GetComponent<Animation>().Play ("pointerOn");
			highlight.GetComponent<Animation>().Play ("highlightBox");
			highlightOn = true;
		}
	}

	void GazeOff()
	{
		//for "vr box"
		if(highlightOn)
		{
			highlight.GetComponent<Animation>().Play ("highlightBoxOff");
			highlightOn = false;
		}
	}

	IEnumerator loadLevel (int endlessNum)
	{
		// Copies the box index straight from GameManager rather than the value cached in Start.
		GameManager.instance.currentBox = GameManager.instance.boxSelected;
		GameManager.instance.currentLevel =  int.Parse (subLevel);
		// The scene name comes from the raw subLevel string, so "2" loads scene "Endless2";
		// currentLevel is set before the load begins.
		AsyncOperation async = Application.LoadLevelAsync ("Endless"+subLevel);
		yield return async;
	}

	void OnCollisionEnter(Collision otherObject)
	{
		if(otherObject.gameObject.tag == "floor")
		{
			// Plays a loud thud, then soundEcho plays a quieter one 0.4 seconds later. Because
			// playCubeLargeSound rotates its source, the echo normally plays on the next of its
			// three sources instead of cutting off the first.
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
