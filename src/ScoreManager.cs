/*
 * Keeps the level's score with a combo multiplier, shows floating score popups and spawns the
 * end-of-level screen. Each kill calls ShowScore, which updates the combo from the time since the
 * previous kill, unlocks combo achievements, adds the multiplied value to LevelManager's static
 * totals and reuses the next popup child. Start must run first: it fills the popup pool from this
 * object's children, finds the scoreLives display and sums baselineScore from the enemies present.
 */
using UnityEngine;




using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
    public float timeSinceLastScore;
    public int multiplier;
    public int multCount;
    public int scoreToAdd;
    public GameObject scoreLives;
    public scoreLives SL;
    public GameObject cubeEndParent;
    public GameObject cubeEndParentEndless;
    public GameObject theEndParent;
    private bool endGameSpawned;
    public int baselineScore;
    private bool theEndSpawned;
    public GameObject[] scores = new GameObject[20];

    private static ScoreManager s_Instance = null;
    /// <summary>
    /// Finds and caches the scene's ScoreManager; if none exists it adds one to a new GameObject,
    /// whose prefab and pool fields are then empty.
    /// </summary>
    public static ScoreManager instance {
        get {
            if (s_Instance == null) {
                s_Instance = FindObjectOfType(typeof (ScoreManager)) as ScoreManager;
                if (s_Instance == null) {
                    if (Application.isEditor && !Application.isPlaying) {
                        Debug.LogError("Could not locate a ScoreMaster object.");
                    }

                    s_Instance = new GameObject("Score Manager").AddComponent(typeof (ScoreManager)) as ScoreManager;
                }
            }
            return s_Instance;
        }
    }

    private int i;
    private int j;

    void Start() {
        timeSinceLastScore = Time.fixedTime;

        foreach (Transform scoreMP in transform) {
            scores[i] = scoreMP.gameObject;
            i++;
        }

        scoreLives = GameObject.FindGameObjectWithTag("scoreLives");
        SL = (scoreLives) scoreLives.GetComponent("scoreLives");

        multiplier = 1;
        multCount = 0;
        baselineScore = 0;
        endGameSpawned = false;
        countCubes();
    }

    /// <summary>
    /// Shows the score.
    /// </summary>
    public void ShowScore(Vector3 spawnPos, int scoreAdd) {
        // A kill under one second (fixed time) after the last extends the combo; otherwise the
        // combo restarts at 1 and the popup pool goes back to slot 0. E.g. kills at 11.5, 12.2 and
        // 12.9, with none since 10.0, give multCount 1, 2 and 3.
        if (Time.fixedTime - timeSinceLastScore < 1) {
            multCount++;
        } else {
            multCount = 1;
            j = 0;
        }

        // A multCount of 5 or more gives a multiplier of 5, so the fifth and later kills of a
        // combo all score five times their value.
        if (multCount < 6) {
            multiplier = multCount;
        } else {
            multiplier = 5;
        }

        // Achievements 21, 22 and 23 are requested at combos of 20, 40 and 60, on every such kill
        // until GameManager records them as 1.
        if (multCount >= 20 && GameManager.instance.Achievements[21] != 1) {
            GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
            achieve thisAchieve = (achieve) achieveparent.GetComponent("achieve");
            thisAchieve.showAchievement(21);
        }

        if (multCount >= 40 && GameManager.instance.Achievements[22] != 1) {
            GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
            achieve thisAchieve = (achieve) achieveparent.GetComponent("achieve");
            thisAchieve.showAchievement(22);
        }

        if (multCount >= 60 && GameManager.instance.Achievements[23] != 1) {
            GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
            achieve thisAchieve = (achieve) achieveparent.GetComponent("achieve");
            thisAchieve.showAchievement(23);
        }

        timeSinceLastScore = Time.fixedTime;

        // E.g. a 10-point cube as the third kill of a combo adds 30.
        scoreToAdd = scoreAdd * multiplier;
        LevelManager.levelKillCount++;
        LevelManager.levelScore = LevelManager.levelScore + scoreToAdd;
        // A positive boxSelected shows the running score and a negative one the kill count; zero
        // updates neither.
        if (GameManager.instance.boxSelected > 0) {
            SL.ShowScore(LevelManager.levelScore);
        } else if (GameManager.instance.boxSelected < 0) {
            SL.ShowScore(LevelManager.levelKillCount);
        }
        scores[j].transform.position = spawnPos;
        scoreFloatParent script = (scoreFloatParent) scores[j].GetComponent("scoreFloatParent");
        script.ShowScores();
        j++;
        // Past slot 19 the pool wraps to slot 0, or to slot 5 while the multiplier is at 5.
        if (j > 19) {
            if (multiplier == 5) {
                j = 5;
            } else {
                j = 0;
            }
        }
    }

    public void EndGame() {
        if (!endGameSpawned) {
            LevelManager.hasEnded = true;
            if (GameManager.instance.boxSelected > 0) {
                string levelTag = "Level" + GameManager.instance.currentBox.ToString() + "_" + GameManager.instance.currentLevel.ToString();
                // Level3_10 spawns theEndParent at z 26 once but leaves endGameSpawned false, so a
                // second call on that level goes to the else branch and spawns cubeEndParent.
                if (levelTag == "Level3_10" && theEndSpawned == false) {
                    theEndSpawned = true;
                    Vector3 spawnPos = new Vector3(0, 0, 26f);
                    GameObject level1display = (GameObject) Instantiate(theEndParent, spawnPos, Quaternion.identity);
                } else {
                    Vector3 spawnPos = new Vector3(0, 0, 0);
                    if (levelTag == "Level3_9") {
                        spawnPos = new Vector3(0, 0, -1f);
                    }
                    GameObject level1display = (GameObject) Instantiate(cubeEndParent, spawnPos, Quaternion.identity);

                    endGameSpawned = true;
                }
            } else if (GameManager.instance.boxSelected < 0) {
                Vector3 spawnPos = new Vector3(0, 0, 0);
                GameObject level1display = (GameObject) Instantiate(cubeEndParentEndless, spawnPos, Quaternion.identity);
                endGameSpawned = true;
            }
        }
    }

    /// <summary>
    /// Sums points for the enemies present at Start: a large cube counts its value plus five
    /// smalls, and a huge one counts its value plus five larges with their smalls. With small 10,
    /// large 50 and giant 200 that is 10, 100 and 700. Every enemy-tagged object must have
    /// cubeEnemy.
    /// </summary>
    private void countCubes() {
        GameObject[] cubeCubes = GameObject.FindGameObjectsWithTag("enemy");

        foreach (GameObject cube in cubeCubes) {
            cubeEnemy script = (cubeEnemy) cube.GetComponent("cubeEnemy");
            if (script.cubeSize == cubeEnemy.CubeSize.small || script.cubeSize == cubeEnemy.CubeSize.fire || script.cubeSize == cubeEnemy.CubeSize.shielder){
                baselineScore = baselineScore + GameManager.instance.smallValue;
            }else if (script.cubeSize == cubeEnemy.CubeSize.large){
                baselineScore = baselineScore + GameManager.instance.largeValue + (GameManager.instance.smallValue * 5);
            }else if(script.cubeSize == cubeEnemy.CubeSize.huge){
                baselineScore = baselineScore + GameManager.instance.giantValue + ((GameManager.instance.largeValue + (GameManager.instance.smallValue * 5)) * 5);
            }
        }
    }
}
