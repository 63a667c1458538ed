/*
 * Runs the end-of-level screen. Start makes the lifter rise, sets collision rules and hides every
 * score digit, rating sign and star, then scores a pass if lives remain or shows a fail otherwise.
 * A pass rates the score against ScoreManager's baseline and draws it with six digit meshes by
 * shifting their UVs. It also updates the saved stars, high score and sphere counts in
 * GameManager, awards achievements through the achieve component, and saves. Update keeps growing
 * the damage line for as long as this object exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class endGame : MonoBehaviour
{

GameObject comma1;
GameObject endAwesome;
GameObject endFailed;
GameObject endGreat;
GameObject endOkay;
GameObject endPerfect;
GameObject star1;
GameObject star2;
GameObject star3;
GameObject starPerfect;
float centerXOffset;
Vector3 centerOffset;
int starsWon;
int totalgoldStars;
int totalPerfectStars;
public GameObject cubeHighScoreParent;
GameObject achievementGO;
achieve AC;
GameObject lifter;
GameObject damageLine;
int totalTotalPoints;


// get digit GOs
GameObject[] digitObjects = new GameObject[6];
/// <summary>
/// These hold the per-digit meshes, their working UVs, and the untouched UVs each digit is reset
/// from. levelPass fills all of them, along with digitObjects, before ShowScore reads them.
/// </summary>
Mesh[] meshs = new Mesh[6];
Vector2[][] uvss = new Vector2[6][];
Vector2[][] defaultUVs = new Vector2[6][];
/// <summary>
/// This is the U shift per digit value: digit d moves its texture window by d times OFFSET, so a 7
/// shifts it by about 0.362.
/// </summary>
float OFFSET = 0.051757812f;
// Use this for initialization
void Start()
{
  // Sets the fixed physics step to 0.02 s, which is 50 steps per second.
  Time.fixedDeltaTime = 0.02f;
  lifter = GameObject.FindGameObjectWithTag("lifter");
  lifter LifterScript = (lifter)lifter.GetComponent("lifter");
  LifterScript.liftDir = 1;
  damageLine = GameObject.FindGameObjectWithTag("damageLine");

  // Layer collision settings are global, so these pairs stay ignored beyond this screen until
  // something changes them.
  Physics.IgnoreLayerCollision(0, 14);
  Physics.IgnoreLayerCollision(10, 14);

  // hide score
  for (int i = 1; i <= 6; i++)
  {
    string digit = i.ToString();
    GameObject digitGO = transform.Find("s" + digit).gameObject;
    digitGO.GetComponent<Renderer>().enabled = false;
  }
  // hide failed or passed signs
  endAwesome = transform.Find("endAwesome").gameObject;
  endFailed = transform.Find("endFailed").gameObject;
  endGreat = transform.Find("endGreat").gameObject;
  endOkay = transform.Find("endOkay").gameObject;
  endPerfect = transform.Find("endPerfect").gameObject;
  endAwesome.GetComponent<Renderer>().enabled = false;
  endFailed.GetComponent<Renderer>().enabled = false;
  endGreat.GetComponent<Renderer>().enabled = false;
  endOkay.GetComponent<Renderer>().enabled = false;
  endPerfect.GetComponent<Renderer>().enabled = false;
  // hide stars
  star1 = transform.Find("star1").gameObject;
  star2 = transform.Find("star2").gameObject;
  star3 = transform.Find("star3").gameObject;
  starPerfect = transform.Find("starPerfect").gameObject;
  star1.GetComponent<Renderer>().enabled = false;
  star2.GetComponent<Renderer>().enabled = false;
  star3.GetComponent<Renderer>().enabled = false;
  starPerfect.GetComponent<Renderer>().enabled = false;
  // achievement stuff
  achievementGO = GameObject.FindGameObjectWithTag("achievement");
  AC = (achieve)achievementGO.GetComponent("achieve");

  if (LevelManager.levelLives > 0)
  {
    levelPass();
  }
  else
  {
    levelFail();
  }
}
void Update()
{
  // Each frame the damage line grows by 10 units per second on every axis.
  damageLine.transform.localScale = damageLine.transform.localScale + new Vector3(1, 1, 1) * 10 * Time.deltaTime;
}
void ShowScore(int theScore)
{
  string scoreString = theScore.ToString();
  // Digits are stored least significant first, so 1234 gives {4,3,2,1} and s1 shows the ones
  // digit.
  int[] splitScore = new int[scoreString.Length];
  for (int j = 0; j < scoreString.Length; j++)
  {
    string digitString = scoreString.Substring(scoreString.Length - j - 1, 1);
    splitScore[j] = int.Parse(digitString);
  }
  for (int i = 0; i < scoreString.Length; i++)
  {
    digitObjects[i].GetComponent<Renderer>().enabled = true;
    // set the position, reset it back to back to center before moving it.
    centerXOffset = 0.2774002f - 0.055480037f * (scoreString.Length - 1);
    centerOffset = new Vector3(digitObjects[i].transform.localPosition.x - centerXOffset, digitObjects[i].transform.localPosition.y, digitObjects[i].transform.localPosition.z);
    digitObjects[i].transform.localPosition = centerOffset;
    // set the UVs
    int theDig = splitScore[i];
    float movement = OFFSET * theDig;
    for (int j = 0; j < uvss[i].Length; j++)
    {
      // Each U is rebuilt from the default UVs rather than the current ones, so the shift never
      // accumulates.
      uvss[i][j] = new Vector2(defaultUVs[i][j].x, defaultUVs[i][j].y);
      uvss[i][j] = new Vector2(uvss[i][j].x + movement, uvss[i][j].y);
    }
    // apply the Mesh
    meshs[i].uv = uvss[i];
  }
}
/// <summary>
/// Rates and records a passed level. The digit arrays must be filled before ShowScore, and SaveGame
/// comes last so that every change made here is stored.
/// </summary>
void levelPass()
{
  // star counts
  if (LevelManager.levelScore < ScoreManager.instance.baselineScore * 1.5f)
  {
    // With a baseline of 10000, any score below 15000 lands here and earns one centred star.
    star2.GetComponent<Renderer>().enabled = true;
    endOkay.GetComponent<Renderer>().enabled = true;
    starsWon = 1;
  }
  else if (LevelManager.levelScore >= ScoreManager.instance.baselineScore * 1.5f && LevelManager.levelScore < ScoreManager.instance.baselineScore * 2f)
  {
    // For two stars the outer stars are pulled 0.125 toward the centre, for example at 17000
    // against a 10000 baseline.
    star1.transform.localPosition = new Vector3(star1.transform.localPosition.x + 0.125f, star1.transform.localPosition.y, star1.transform.localPosition.z);
    star3.transform.localPosition = new Vector3(star3.transform.localPosition.x - 0.125f, star3.transform.localPosition.y, star3.transform.localPosition.z);
    star1.GetComponent<Renderer>().enabled = true;
    star3.GetComponent<Renderer>().enabled = true;
    endGreat.GetComponent<Renderer>().enabled = true;
    starsWon = 2;
  }
  else if (LevelManager.levelScore >= ScoreManager.instance.baselineScore * 2f)
  {
    star1.GetComponent<Renderer>().enabled = true;
    star3.GetComponent<Renderer>().enabled = true;
    // At twice the baseline or more, keeping 3 or more lives gives starsWon 4 with the perfect
    // star instead of 3.
    if (LevelManager.levelLives >= 3)
    {
      starPerfect.GetComponent<Renderer>().enabled = true;
      endPerfect.GetComponent<Renderer>().enabled = true;
      starsWon = 4;
    }
    else
    {
      star2.GetComponent<Renderer>().enabled = true;
      endAwesome.GetComponent<Renderer>().enabled = true;
      starsWon = 3;
    }
  }
  // sort out score sprites
  for (int i = 0; i < 6; i++)
  {
    int digitAdd = i + 1;
    string digitString = digitAdd.ToString();
    // Digit objects are found by the names s1 to s6, and their current UVs are copied as the
    // defaults.
    digitObjects[i] = transform.Find("s" + digitString).gameObject;
    MeshFilter filter = (MeshFilter)digitObjects[i].GetComponent(typeof(MeshFilter));
    meshs[i] = filter.mesh;
    uvss[i] = meshs[i].uv;
    defaultUVs[i] = new Vector2[uvss[i].Length];
    for (int j = 0; j < uvss[i].Length; j++)
    {
      defaultUVs[i][j] = new Vector2(uvss[i][j].x, uvss[i][j].y);
    }
  }
  ShowScore(LevelManager.levelScore);
  // saves stars and highscore
  int currentLevelAdjusted = (((GameManager.instance.currentBox - 1) * 10) + GameManager.instance.currentLevel);
  // Stars are stored when equal or better, but the score only when strictly higher, and only a new
  // high score spawns the high-score object at the origin.
  if (starsWon >= GameManager.instance.LevelStars[currentLevelAdjusted])
  {
    GameManager.instance.LevelStars[currentLevelAdjusted] = starsWon;
  }
  if (LevelManager.levelScore > GameManager.instance.PlayerScores[currentLevelAdjusted])
  {
    GameManager.instance.PlayerScores[currentLevelAdjusted] = LevelManager.levelScore;
    // show new high
    Vector3 CSpawnPos = new Vector3(0, 0, 0);
    GameObject cGO3 = (GameObject)Instantiate(cubeHighScoreParent, CSpawnPos, Quaternion.identity);
  }
  // achievement 100000 points
  if (LevelManager.levelScore >= 100000)
  {
    AC.showAchievement(40);
  }
  // adjust money points
  GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints + LevelManager.levelScore;
  // 1000000 total points. Only check if achievement hasn't been won
  if (GameManager.instance.Achievements[39] != 1)
  {
    // Sums every saved level score, including the best just stored for this level, against the
    // 1000000 threshold.
    for (int i = 0; i < GameManager.instance.PlayerScores.Length; i++)
    {
      totalTotalPoints = totalTotalPoints + GameManager.instance.PlayerScores[i];
    }
    if (totalTotalPoints >= 1000000)
    {
      AC.showAchievement(39);
    }
  }
  // count up golds and len to achievement func
  for (int y = 1; y < 31; y++)
  {
    // Only levels 1 to 30 are counted. A perfect level (4) adds 3 gold and 1 perfect, and other
    // levels add their star count, so stars {4, 2, 3} give 8 gold and 1 perfect.
    if (GameManager.instance.LevelStars[y] < 4)
    {
      totalgoldStars = totalgoldStars + GameManager.instance.LevelStars[y];
    }
    if (GameManager.instance.LevelStars[y] == 4)
    {
      totalgoldStars = totalgoldStars + 3;
      totalPerfectStars = totalPerfectStars + 1;
    }
  }
  // boss win achievements
  if (starsWon >= 4)
  {
    // The else-if chain matches at most one adjusted level, awarding the achievement for a 4-star
    // result on level 3, 5, 8, 10, 11, 20, 21 or 25.
    if (currentLevelAdjusted == 3 && GameManager.instance.Achievements[31] != 1)
    {
      AC.showAchievement(31);
    }
    else if (currentLevelAdjusted == 5 && GameManager.instance.Achievements[32] != 1)
    {
      AC.showAchievement(32);
    }
    else if (currentLevelAdjusted == 8 && GameManager.instance.Achievements[33] != 1)
    {
      AC.showAchievement(33);
    }
    else if (currentLevelAdjusted == 10 && GameManager.instance.Achievements[34] != 1)
    {
      AC.showAchievement(34);
    }
    else if (currentLevelAdjusted == 11 && GameManager.instance.Achievements[35] != 1)
    {
      AC.showAchievement(35);
    }
    else if (currentLevelAdjusted == 20 && GameManager.instance.Achievements[36] != 1)
    {
      AC.showAchievement(36);
    }
    else if (currentLevelAdjusted == 21 && GameManager.instance.Achievements[37] != 1)
    {
      AC.showAchievement(37);
    }
    else if (currentLevelAdjusted == 25 && GameManager.instance.Achievements[38] != 1)
    {
      AC.showAchievement(38);
    }
  }
  // Gold totals of 10, 30, 60 and 90 unlock 7 to 10, and perfect totals of 1, 4, 10 and 30 unlock
  // 11 to 14. Each is skipped once its flag is 1.
  if (totalgoldStars >= 10 && GameManager.instance.Achievements[7] != 1)
  {
    AC.showAchievement(7);
  }
  if (totalgoldStars >= 30 && GameManager.instance.Achievements[8] != 1)
  {
    AC.showAchievement(8);
  }
  if (totalgoldStars >= 60 && GameManager.instance.Achievements[9] != 1)
  {
    AC.showAchievement(9);
  }
  if (totalgoldStars >= 90 && GameManager.instance.Achievements[10] != 1)
  {
    AC.showAchievement(10);
  }
  if (totalPerfectStars >= 1 && GameManager.instance.Achievements[11] != 1)
  {
    AC.showAchievement(11);
  }
  if (totalPerfectStars >= 4 && GameManager.instance.Achievements[12] != 1)
  {
    AC.showAchievement(12);
  }
  if (totalPerfectStars >= 10 && GameManager.instance.Achievements[13] != 1)
  {
    AC.showAchievement(13);
  }
  if (totalPerfectStars >= 30 && GameManager.instance.Achievements[14] != 1)
  {
    AC.showAchievement(14);
  }
  // total spheres used
  int totalUsed = LevelManager.sphereNormalUsed + LevelManager.sphereBoomUsed + LevelManager.sphereDecoyUsed + LevelManager.sphereHomingUsed + LevelManager.sphereHeavyUsed + LevelManager.sphereIceUsed;

  // min spheres used
  int superUsed = LevelManager.sphereBoomUsed + LevelManager.sphereDecoyUsed + LevelManager.sphereHomingUsed + LevelManager.sphereHeavyUsed + LevelManager.sphereIceUsed;
  int specialUsed = LevelManager.sphereNormalUsed + LevelManager.sphereBoomUsed + LevelManager.sphereHomingUsed + LevelManager.sphereHeavyUsed + LevelManager.sphereIceUsed;
  // superUsed leaves out normal spheres and specialUsed leaves out decoys. Achievement 24 needs at
  // most one sphere of any type, 26 needs level 17 with nothing but normal spheres, and 30 needs
  // nothing but decoys, with zero spheres also qualifying for each.
  if (totalUsed <= 1 && GameManager.instance.Achievements[24] != 1)
  {
    AC.showAchievement(24);
  }
  if (currentLevelAdjusted == 17 && superUsed == 0 && GameManager.instance.Achievements[26] != 1)
  {
    AC.showAchievement(26);
  }
  if (specialUsed == 0 && GameManager.instance.Achievements[30] != 1)
  {
    AC.showAchievement(30);
  }
  // money pointes
  if (GameManager.instance.totalMoneyPoints >= 100000 && GameManager.instance.Achievements[27] != 1)
  {
    AC.showAchievement(27);
  }
  // lives left
  if (LevelManager.levelLives == 1 && GameManager.instance.Achievements[28] != 1)
  {
    AC.showAchievement(28);
  }
  // totals of spheres used
  GameManager.instance.sphereBoomCount = LevelManager.sphereBoomCount;
  GameManager.instance.sphereDecoyCount = LevelManager.sphereDecoyCount;
  GameManager.instance.sphereIceCount = LevelManager.sphereIceCount;
  GameManager.instance.sphereHeavyCount = LevelManager.sphereHeavyCount;
  GameManager.instance.sphereHomingCount = LevelManager.sphereHomingCount;
  // save data
  GameManager.instance.SaveGame();
}
void levelFail()
{
  // A failed level only shows the failed sign and hides the next button, and nothing is saved.
  endFailed.GetComponent<Renderer>().enabled = true;
  GameObject buttonNext = gameObject.transform.Find("buttonNext").gameObject;
  buttonNext.SetActive(false);
}

void OnCollisionEnter(Collision otherObject)
{
  if (otherObject.gameObject.tag == "floor")
  {
    // A floor impact plays the large-cube sound at 0.4, and soundEcho repeats it at 0.2 one second
    // later.
    AudioManager.instance.playCubeLargeSound(0.4f);
    StartCoroutine(soundEcho());
  }
}
IEnumerator soundEcho()
{
  yield return new WaitForSeconds(1f);
  AudioManager.instance.playCubeLargeSound(0.2f);
}
}
