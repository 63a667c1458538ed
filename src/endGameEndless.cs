/*
 * Runs the end of an endless-mode round. Start raises the lift, hides the six score digits and
 * calls levelPass. levelPass caches each digit mesh's UVs, shows the round's kill count by
 * shifting those UVs, and stores a new best in GameManager while spawning the high-score cube. It
 * then awards achievement 42, copies the sphere stock counts from LevelManager to GameManager,
 * saves and rotates the HUD buttons. While the object exists the damage line keeps growing, and
 * hitting the floor plays an impact sound followed by a quieter echo.
 */
using UnityEngine;
using System.Collections;

public class endGameEndless : MonoBehaviour {
	GameObject comma1;
	float centerXOffset;
	Vector3 centerOffset;

	public GameObject cubeHighScoreParent;

	GameObject achievementGO;
	achieve AC;

	GameObject lifter;
	GameObject damageLine;

	/// <summary>
	/// Index 0 holds child s1 and shows the ones digit. All four arrays are filled by levelPass,
	/// which must run before ShowScore reads them.
	/// </summary>
	GameObject[] digitObjects = new GameObject[6];
	Mesh[] meshs = new Mesh[6];
	Vector2[][] uvss= new Vector2[6][];
	Vector2[][] defaultUVs= new Vector2[6][];
	
	/// <summary>
	/// UV shift per digit value: digit 7 moves every UV 7 × OFFSET along x from its cached default.
	/// </summary>
	float OFFSET = 0.051757812f;

	// Use this for initialization
	void Start () {

		Time.fixedDeltaTime = 0.02f;

		lifter = GameObject.FindGameObjectWithTag("lifter");
		lifter LF = (lifter)lifter.GetComponent("lifter");
		LF.liftDir = 1;

		damageLine = GameObject.FindGameObjectWithTag("damageLine");

		Physics.IgnoreLayerCollision(0,14);
		Physics.IgnoreLayerCollision(10,14);

		
		// All six digits start hidden. ShowScore turns on only as many as the score has, so unused
		// leading digits stay invisible.
		for (int j = 1; j <= 6; j++) 
		{
			string sj = (j).ToString();
			GameObject theDigit = transform.Find("s"+sj).gameObject;
			theDigit.GetComponent<Renderer>().enabled = false;
		}

		achievementGO = GameObject.FindGameObjectWithTag("achievement");
		AC = (achieve)achievementGO.GetComponent("achieve");

		levelPass();
	}
	void Update()
	{
		// Grows by 10 units per second on every axis, so the growth does not depend on frame rate.
		damageLine.transform.localScale = damageLine.transform.localScale + new Vector3(1.0f, 1.0f, 1.0f)*10.0f*Time.deltaTime;
	}

	void ShowScore(int theScore)
	{
		// The string is read back to front, so theScoreDigits[0] is the ones digit: 482 gives {2,
		// 8, 4}, shown on s1, s2 and s3. The score must have at most six digits, because only six
		// digit objects exist.
		string theScoreString = theScore.ToString();
		int[] theScoreDigits = new int[theScoreString.Length];
		for (int i = 0; i < theScoreString.Length; i++)
		{
			string theDigit = theScoreString.Substring((theScoreString.Length - i - 1),1);
			theScoreDigits[i] = int.Parse(theDigit);
		}
		for (int j = 0; j < theScoreString.Length; j++) 
		{
			digitObjects[j].GetComponent<Renderer>().enabled = true;
			// Moves each shown digit left to centre the number: for three digits the shift is
			// 0.2774002 − 0.055480037 × 2 ≈ 0.16644.
			centerXOffset = 0.2774002f - 0.055480037f*(theScoreString.Length - 1);
			centerOffset = new Vector3(digitObjects[j].transform.localPosition.x - centerXOffset, digitObjects[j].transform.localPosition.y,digitObjects[j].transform.localPosition.z);
			digitObjects[j].transform.localPosition = centerOffset;

			int theNumber = theScoreDigits[j];
			float numberOffset = OFFSET * theNumber;
			for (int i = 0; i < uvss[j].Length; i ++) {
				// Each digit is rebuilt from its cached default UVs, so the shift is absolute and
				// repeated calls do not add up.
				uvss[j][i] = new Vector2(defaultUVs[j][i].x, defaultUVs[j][i].y);
				uvss[j][i] = new Vector2(uvss[j][i].x + numberOffset , uvss[j][i].y);
			}
			meshs[j].uv = uvss[j];
		}
	}

	void levelPass()
	{
		LevelManager.spawnActive = false;

		if(GameManager.instance.currentBox == -1)
		{
			GameManager.instance.BlankEndlessSave();
		}

		for (int j = 0; j < 6; j++) 
		{
			int jj = j + 1;
			string sj = (jj).ToString();
			digitObjects[j] = transform.Find("s"+sj).gameObject;
			MeshFilter filter1 = (MeshFilter) digitObjects[j].GetComponent( typeof( MeshFilter ) );
			meshs[j] = filter1.mesh;
			uvss[j] = meshs[j].uv;
			defaultUVs[j] = new Vector2[uvss[j].Length];
			for (int i = 0; i < uvss[j].Length; i ++) {
				defaultUVs[j][i] = new Vector2(uvss[j][i].x, uvss[j][i].y);
			}
		}
		ShowScore(LevelManager.levelKillCount);

		// KillCounts is indexed by the current level. Only a strictly higher count replaces it and
		// spawns the high-score cube, so a tie changes nothing.
		if(LevelManager.levelKillCount > GameManager.instance.KillCounts[GameManager.instance.currentLevel])
		{
			GameManager.instance.KillCounts[GameManager.instance.currentLevel] = LevelManager.levelKillCount;
			Vector3 pos5 = new Vector3(0, 0, 0);
			GameObject newHighScoreCube = (GameObject) Instantiate(cubeHighScoreParent, pos5, Quaternion.identity);
		}

		if(LevelManager.levelKillCount >= 500.0f && GameManager.instance.Achievements[42] != 1)
		{
			AC.showAchievement(42);
		}


		GameManager.instance.sphereBoomCount = LevelManager.sphereBoomCount;
		GameManager.instance.sphereDecoyCount = LevelManager.sphereDecoyCount;
		GameManager.instance.sphereIceCount = LevelManager.sphereIceCount;
		GameManager.instance.sphereHeavyCount = LevelManager.sphereHeavyCount;
		GameManager.instance.sphereHomingCount = LevelManager.sphereHomingCount;


		// Runs after the best score and the sphere counts are copied, so the save includes them.
		GameManager.instance.SaveGame();

		GameObject HUDGO = GameObject.FindGameObjectWithTag("HUD");
		HUD HUDSC = (HUD) HUDGO.GetComponent("HUD");

		HUDSC.rotateButtons(-1,1,-1);



	}

	void OnCollisionEnter(Collision otherObject) {
		if(otherObject.gameObject.tag == "floor")
		{
			AudioManager.instance.playCubeLargeSound(0.4f);

			// The echo plays the same sound at half volume one second later.
			StartCoroutine(soundEcho());
		}
	}
	IEnumerator soundEcho()
	{
		yield return new WaitForSeconds(1f);
		AudioManager.instance.playCubeLargeSound(0.2f);
	}


}
