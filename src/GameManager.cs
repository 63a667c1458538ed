/*
 * Holds the player's progress in memory and moves it to and from PlayerPrefs. Awake fills the
 * arrays and counters through LoadGame, and SaveGame writes them back. Other scripts reach the
 * component through the static instance property, change its public fields, then call SaveGame.
 * Array data is stored as pipe-separated strings whose slot 0 is a placeholder. Counters and
 * upgrade levels are stored as separate integer keys. Endless-mode kill counts sit under per-level
 * keys that only SaveEndless and BlankEndlessSave touch.
 */
using UnityEngine;
	
public class GameManager : MonoBehaviour
{


	/// <summary>
	/// LoadGame sizes this and PlayerScores to totalLevels (41), and only indices 1 to 40 are read,
	/// written or saved, so index 0 stays 0.
	/// </summary>
	public int[] LevelStars ;
	
	public int[] PlayerScores ;
	
	/// <summary>
	/// Sized to totalAchievements (43); indices 1 to 42 are saved.
	/// </summary>
	public int[] Achievements ;
	
	public int[] KillCounts ;  // Kills by sphere type
	
	/// <summary>
	/// These fields, together with levelStarsMin, controllerMap and the three value fields, live
	/// only in memory: neither LoadGame nor SaveGame reads or writes them.
	/// </summary>
	public int boxSelected ;
	
	public int currentBox ;
	
	public int currentLevel ;
	
	public Quaternion calibrationQuat ;
	
	public int tutComplete ;
	

	
	private string saveGameString ;
	private string playerScoresString ;
	private string achievementsString ;
	private string killCountString ;
	
	// Counters
	
	public int totalKillCount ;
	
	public int giantKillCount ;
	
	public int levelStarsMin ;  // -1 is set by the hidden title switch.
	
	public int controllerMap;
	
	public int swipeOrTilt=0 ;   // Swipe=1 Tilt=0 Invert=2
	

	/// <summary>
	/// The 10000 start value lasts only until Awake: LoadGame overwrites it with
	/// PlayerPrefs.GetInt, which returns 0 when the key has never been saved.
	/// </summary>
	public int totalMoneyPoints = 10000 ;
	public int sphereNormalLevel = 1;
	/// <summary>
	/// -1 is what LoadGame gives each of these five counts when no upgrade data is stored.
	/// </summary>
	public int sphereBoomCount = -1 ;
	public int sphereDecoyCount = -1 ;
	public int sphereHomingCount = -1 ;
	public int sphereIceCount = -1 ;
	public int sphereHeavyCount = -1 ;
	
	public int smallValue=100 ;
	public int largeValue=100 ;
	public int giantValue=100 ;
	
	/// <summary>
	/// Array length for stars and scores; with slot 0 unused, 40 levels are kept.
	/// </summary>
	private int totalLevels=41 ;
	public int totalAchievements=43 ;
	
	private static GameManager g_Instance  = null;
	
	/// <summary>
	/// Resolves the component lazily, first by a scene search. If none exists, it makes a new
	/// GameObject and adds the component, whose Awake runs LoadGame during AddComponent.
	/// </summary>
	public static GameManager instance
	{
		get
		{
			if ( g_Instance == null )
			{
				g_Instance = FindObjectOfType( typeof( GameManager ) ) as GameManager;
	       
				if ( g_Instance == null )
				{
					// The error is logged only in the editor outside play mode; during play a
					// missing manager is created without a message.
					if(Application.isEditor == true && Application.isPlaying == false)
					{
						Debug.LogError("Could not locate a SaveGameMaster object. You have to have exactly one GameMaster in the scene.");	
					}
					
					// Autogenerate
					GameObject managerGO = new GameObject() { name = "Game Manager" } ;
					g_Instance = managerGO.AddComponent(typeof(GameManager)) as GameManager ;
				}
			}
	 
			return g_Instance;
		}
	}
	
	void  Awake()
	{
		LoadGame();
	}
	
	public void LoadGame()
	{

		// The arrays are recreated on every call, so a reload after PlayerPrefs.DeleteAll starts
		// from all zeros.
		LevelStars = new int[totalLevels] ;
		
		PlayerScores = new int[totalLevels] ;
		
		Achievements = new int[totalAchievements] ;
		
		KillCounts = new int[4] ;  // Kills by sphere type

		if(!PlayerPrefs.HasKey("saveGame")) {

			for (int count = 1; count < totalLevels; count += 1)
			{
				
				LevelStars[count] = 0 ;
				
			}

		}
		else
		{
			
			saveGameString = PlayerPrefs.GetString("saveGame");
			
			// The stored form is "0|s1|s2|...|s40". The leading placeholder makes split[i] line up
			// with LevelStars[i]. The string needs at least 41 fields, and a non-numeric field
			// makes int.Parse throw and stop the load.
			string[] split=saveGameString.Split("|"[0]);
			
			for (int count = 1; count < totalLevels; count += 1)
			{
				
				LevelStars[count] = int.Parse(split[count]);
				
			}
			

			
		}
		
		
		if(!PlayerPrefs.HasKey("killCounts")) {

			for (int count = 1; count <= 3; count += 1)
			{
				
				KillCounts[count] = 0 ;   // Kills by sphere type
				
			}

		}
		else
		{
			
			killCountString = PlayerPrefs.GetString("killCounts");
			
			string[] split=killCountString.Split("|"[0]);
			
			for (int count = 1; count <= 3; count += 1)
			{
				
				KillCounts[count] = int.Parse(split[count]);
				
			}
			
		}
		


		if(!PlayerPrefs.HasKey("playerScores")) {

			for (int count = 1; count < totalLevels; count += 1)
			{
				
				PlayerScores[count] = 0 ;
				
			}


		}
		else
		{
			
			playerScoresString = PlayerPrefs.GetString("playerScores");
			
			string[] split=playerScoresString.Split("|"[0]);
			
			for (int count = 1; count < totalLevels; count += 1)
			{
				
				PlayerScores[count] = int.Parse(split[count]);
				
			}
			
		}
		


		if(!PlayerPrefs.HasKey("achievements")) {

			for (int count = 1; count < totalAchievements; count += 1)
			{
				
				Achievements[count] = 0 ;
				
			}


		}
		else
		{

			achievementsString = PlayerPrefs.GetString("achievements");
			
			string[] split=achievementsString.Split("|"[0]);
			
			// Reads as many fields as were stored rather than a fixed count, so a shorter saved
			// string leaves later achievements at 0.
			for (int count = 1; count < split.Length; count += 1)
			{
				
				Achievements[count] = int.Parse(split[count]);
				
			}
			
		}

		


		// The presence of sphereNormalLevel stands for all six upgrade keys, which SaveGame always
		// writes together.
		if(!PlayerPrefs.HasKey("sphereNormalLevel")) {

            sphereNormalLevel = 1 ;
            sphereBoomCount = -1 ;
            sphereDecoyCount = -1 ;
            sphereHeavyCount = -1 ;
            sphereIceCount = -1 ;
            sphereHomingCount= -1 ;

		}
		else
		{

			sphereNormalLevel = PlayerPrefs.GetInt("sphereNormalLevel") ;
			sphereBoomCount = PlayerPrefs.GetInt("sphereBoomCount") ;
			sphereDecoyCount = PlayerPrefs.GetInt("sphereDecoyCount") ;
			sphereHeavyCount = PlayerPrefs.GetInt("sphereHeavyCount") ;
			sphereIceCount = PlayerPrefs.GetInt("sphereIceCount") ;
			sphereHomingCount= PlayerPrefs.GetInt("sphereHomingCount") ;

			
		}
		

		
		// With no stored choice the field keeps its current value, 0 from the initializer at
		// startup.
		if(!PlayerPrefs.HasKey("swipeOrTilt")) {
			
		}
		else
		{
			
			swipeOrTilt  = PlayerPrefs.GetInt("swipeOrTilt") ;
			
		}
		
		// There are no HasKey checks here, so a missing key reads as 0.
		totalMoneyPoints = PlayerPrefs.GetInt("totalMoneyPoints") ;
		
		totalKillCount = PlayerPrefs.GetInt("totalKillCount") ;
		
		giantKillCount = PlayerPrefs.GetInt("giantKillCount") ;

	}


	public void  SaveGame()
	{

		
		// Each string starts with the placeholder "0" for the unused slot 0. For example, stars 3
		// and 1 for levels 1 and 2 give "0|3|1|0|...".
		saveGameString = "0" ;
		
		for (int count = 1; count < totalLevels; count += 1)
		{

			saveGameString += "|" + LevelStars[count] ;

			
			// The key is rewritten on every pass; the value left after the loop is the complete
			// string.
			PlayerPrefs.SetString("saveGame", saveGameString) ;
				
		}
		
		
		killCountString = "0" ;
		
		for (int count = 1; count <= 3; count ++)
		{

			killCountString += "|" + KillCounts[count] ;

			PlayerPrefs.SetString("killCounts", killCountString) ;
				
		}
		
		playerScoresString = "0" ;
		
		for (int count = 1; count < totalLevels; count += 1)
		{

			playerScoresString += "|" + PlayerScores[count] ;

			PlayerPrefs.SetString("playerScores", playerScoresString) ;
				
		}
		
		achievementsString = "0" ;
		
		for (int count = 1; count < totalAchievements; count += 1)
		{

			achievementsString += "|" + Achievements[count] ;

			PlayerPrefs.SetString("achievements", achievementsString) ;
				
		}

		
		PlayerPrefs.SetInt("totalMoneyPoints", totalMoneyPoints) ;
		PlayerPrefs.SetInt("totalKillCount", totalKillCount) ;
		PlayerPrefs.SetInt("giantKillCount", giantKillCount) ;
		
		PlayerPrefs.SetInt("sphereBoomCount", sphereBoomCount) ;
		PlayerPrefs.SetInt("sphereHeavyCount", sphereHeavyCount) ;
		PlayerPrefs.SetInt("sphereNormalLevel", sphereNormalLevel) ;
		PlayerPrefs.SetInt("sphereHomingCount", sphereHomingCount) ;
		PlayerPrefs.SetInt("sphereIceCount", sphereIceCount) ;
		PlayerPrefs.SetInt("sphereDecoyCount", sphereDecoyCount) ;
		
		PlayerPrefs.SetInt("swipeOrTilt", swipeOrTilt) ;
	}

	public void LoadScreen()
	{
		
	}
	
	/// <summary>
	/// Only levels 1 to 3 have an endless slot, and any other currentLevel writes nothing. These
	/// keys are not touched by SaveGame or LoadGame.
	/// </summary>
	public void  SaveEndless(int endlessKillCount)
	{
		
		if(currentLevel == 1) {
			
			PlayerPrefs.SetInt("endlessSave1", endlessKillCount) ;

		}
		else if(currentLevel == 2) {
			
			PlayerPrefs.SetInt("endlessSave2", endlessKillCount) ;

		}
		else if(currentLevel == 3) {
			
			PlayerPrefs.SetInt("endlessSave3", endlessKillCount) ;

		}
		
	}
	
	public void  BlankEndlessSave()
	{

		if(currentLevel == 1) {

			PlayerPrefs.DeleteKey("endlessSave1") ;

		}
		else if(currentLevel == 2) {

			PlayerPrefs.DeleteKey("endlessSave2") ;

		}
		else if(currentLevel == 3) {

			PlayerPrefs.DeleteKey("endlessSave3") ;

		}

		

	}
}
