/*
 * Runs endless mode. Every 2 seconds it counts objects tagged enemy, and while spawning is active
 * and fewer than 40 exist, it spawns one cube at a random endlessSP point. The cube mix and speed
 * come from tiers of LevelManager.levelKillCount. Every 5 seconds the kill count is saved through
 * GameManager.SaveEndless, and Start restores it from PlayerPrefs so a run resumes at its saved
 * count.
 */
using UnityEngine;

public class EndlessManager : MonoBehaviour {
	public GameObject cubeSmall;
	public GameObject cubeFire;
	public GameObject cubeGhost;
	public GameObject cubeLarge;
	public GameObject cubeHeavyLarge;
	public GameObject cubeHeavySmall;
	public GameObject cubeShielder;
	private GameObject[] cubesArray;
	private GameObject[] spawnPoints;

	private float countTime;
	private int cubeCount;

	private GameObject currentSP;
	private GameObject cubeClone;

	private float saveTime;

	// Use this for initialization
	void Start () {
		// Both timers use Time.fixedTime, the time of the latest physics step, so the intervals
		// follow game time.
		countTime = Time.fixedTime;
		spawnPoints = GameObject.FindGameObjectsWithTag("endlessSP");

		// Reopens spawning, since LevelManager.Awake does not reset this flag.
		LevelManager.spawnActive = true;

		saveTime = Time.fixedTime;

		//get saved score
		string theCurrent = GameManager.instance.currentLevel.ToString();
		if (PlayerPrefs.HasKey ("endlessSave"+theCurrent)){
			LevelManager.levelKillCount = PlayerPrefs.GetInt("endlessSave"+theCurrent);
			GameObject theHUD = GameObject.FindGameObjectWithTag("scoreLives");
			scoreLives score = (scoreLives)theHUD.GetComponent ("scoreLives");
			score.ShowScore(LevelManager.levelKillCount);
		}
	}
	
	// Update is called once per frame
	void Update () {


		if (Time.fixedTime - countTime >= 2.0f){
			cubesArray = GameObject.FindGameObjectsWithTag("enemy");
			cubeCount = cubesArray.Length;
			// The 40 cap is checked only every 2 seconds, so at most one cube is added per check.
			if (cubeCount < 40 && LevelManager.spawnActive == true){
				SpawnCube();
			}

			countTime = Time.fixedTime;
		}

		if (Time.fixedTime - saveTime >= 5f && LevelManager.spawnActive){
			GameManager.instance.SaveEndless(LevelManager.levelKillCount);
			saveTime = Time.fixedTime;
		}

	
	}

	private void SpawnCube(){
		// Tiers are chosen by kills so far. The last two tiers use the same mix and speed, so
		// difficulty stops rising at 250 kills.
		if (LevelManager.levelKillCount < 40){
			chooseCube(100f, 0f, 0f, 0f,0f,0f,0f,1f);
		}else if (LevelManager.levelKillCount < 70){
			chooseCube(50f, 100f, 0f, 0f,0f,0f,0f,1.25f);
		}else if (LevelManager.levelKillCount < 100){
			chooseCube(40f, 80f, 100f, 0f, 0f, 0f, 0f,1.3f);
		}else if (LevelManager.levelKillCount < 140){
			chooseCube(30f, 60f, 80f, 100f, 0f, 0f, 0f,1.5f);
		}else if (LevelManager.levelKillCount < 200){
			chooseCube(20f, 40f, 60f, 80f, 100f, 0f, 0f,1.6f);
		}else if (LevelManager.levelKillCount < 250){
			chooseCube(10f, 20f, 50f, 70f, 80f, 100f, 0f,1.7f);
		}else if (LevelManager.levelKillCount < 350){
			chooseCube(5f, 15f, 30f, 50f, 70f, 90f, 100f,1.7f);
		}else if (LevelManager.levelKillCount >= 350){
			chooseCube(5f, 15f, 30f, 50f, 70f, 90f, 100f,1.7f);
		}

	}
	
	/// <summary>
	/// The first seven arguments are cumulative upper bounds on a roll from 0 to 100, and speedy is
	/// the cube speed. For example, chooseCube(40, 80, 100, …, 1.3) with a roll of 65 skips small
	/// (65 &gt; 40), matches heavy small (65 ≤ 80), and spawns that cube at speed 1.3.
	/// </summary>
	private void chooseCube(float small, float heavysmall, float large, float heavylarge, float ghost, float fire, float shielder, float speedy){
		float chooseChance = Random.Range(0f,100f);
		// Picks a whole number from 1 to the point count, each as likely (the integer Range leaves
		// out its upper bound), and subtracts 1 to get a zero-based index.
		float chooseSpawn = Random.Range(1,spawnPoints.Length + 1);
		int spawnInt = Mathf.RoundToInt(chooseSpawn);
		currentSP = spawnPoints[spawnInt-1];
		
		if (chooseChance <= small){
			cubeClone = (GameObject) Instantiate(cubeSmall,currentSP.transform.position,Quaternion.identity);
		}else if (chooseChance <= heavysmall){
			cubeClone = (GameObject) Instantiate(cubeHeavySmall,currentSP.transform.position,Quaternion.identity);
		}else if (chooseChance <= large){
			cubeClone = (GameObject) Instantiate(cubeLarge,currentSP.transform.position,Quaternion.identity);
		}else if (chooseChance <= heavylarge){
			cubeClone = (GameObject) Instantiate(cubeHeavyLarge,currentSP.transform.position,Quaternion.identity);
		}else if (chooseChance <= ghost){
			cubeClone = (GameObject) Instantiate(cubeGhost,currentSP.transform.position,Quaternion.identity);
		}else if (chooseChance <= fire){
			cubeClone = (GameObject) Instantiate(cubeFire,currentSP.transform.position,Quaternion.identity);
		}else if (chooseChance <= shielder){
			cubeClone = (GameObject) Instantiate(cubeShielder,currentSP.transform.position,Quaternion.identity);
		}
		cubeEnemy cubeScript = (cubeEnemy)cubeClone.GetComponent("cubeEnemy");
		cubeScript.speed = speedy;
	}
}
