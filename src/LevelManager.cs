/*
 * Keeps one level's state in static fields, so any script can read or change it through the class
 * name. Awake runs when a level scene loads. It copies the sphere counts from GameManager and
 * resets score, kills, lives, lift position, the end flag and the used-sphere counts.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	public static GameObject enemyTarget;
	public static GameObject activeSphere;
	public static int liftPos;
	public static int levelScore;
	public static int levelLives;
	public static int levelKillCount;
	public static int sphereNormalLevel;
	public static int sphereBoomCount;
	public static int sphereDecoyCount;
	public static int sphereHomingCount;
	public static int sphereIceCount;
	public static int sphereHeavyCount;

	public static int sphereNormalUsed;
	public static int sphereBoomUsed;
	public static int sphereDecoyUsed;
	public static int sphereHomingUsed;
	public static int sphereIceUsed;
	public static int sphereHeavyUsed;

	public static int tutorialStep;
	public static int boomPreplay;
	public static bool hasEnded;


	/// <summary>
	/// Awake never resets this flag, so it keeps its value from the previous level until a script
	/// sets it.
	/// </summary>
	public static bool spawnActive = true;
	
	void Awake () {
		enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
		activeSphere = null;

		sphereNormalLevel = GameManager.instance.sphereNormalLevel;
		sphereBoomCount = GameManager.instance.sphereBoomCount;
		sphereDecoyCount = GameManager.instance.sphereDecoyCount;
		sphereHomingCount = GameManager.instance.sphereHomingCount;
		sphereIceCount = GameManager.instance.sphereIceCount;
		sphereHeavyCount = GameManager.instance.sphereHeavyCount;
		
		//initialize public variables
		levelScore = 0;
		levelKillCount = 0;
		levelLives = 3;
		liftPos = -1;
		hasEnded = false;

		// tutorialStep and boomPreplay are not touched here, so they carry over between levels.
		sphereNormalUsed = 0;
		sphereBoomUsed = 0;
		sphereDecoyUsed = 0;
		sphereHomingUsed = 0;
		sphereIceUsed = 0;
		sphereHeavyUsed = 0;

	}
}
