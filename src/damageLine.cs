/*
 * Handles an enemy cube reaching the defended line: it destroys the cube, plays the damage sound,
 * flashes the shield sphere toward the hit, may shake the camera and removes one life icon. Lives
 * live in the shared LevelManager.levelLives, and losing the last one ends the game through
 * ScoreManager. Otherwise a delayed check ends the game once no enemy-tagged object is left. Start
 * must have cached the icons, shield and managers before any hit arrives.
 */
using UnityEngine;
using System.Collections;

public class damageLine : MonoBehaviour
{
private GameObject scoreLives;
private GameObject lives1;
private GameObject lives2;
private GameObject lives3;
private GameObject shield;
private GameObject ScoreManagerGO;
public GameObject livesShatterGO;
private GameObject mainCameraParent;
// Use this for initialization
void Start()
{
  scoreLives = GameObject.FindGameObjectWithTag("scoreLives");
  lives1 = scoreLives.transform.Find("lives1").gameObject;
  lives2 = scoreLives.transform.Find("lives2").gameObject;
  lives3 = scoreLives.transform.Find("lives3").gameObject;
  shield = transform.parent.Find("damageSphere").gameObject;
  ScoreManagerGO = GameObject.FindGameObjectWithTag("ScoreManager");
  mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
}
// when enemy enter damage line
void OnTriggerEnter (Collider otherObject)
{
  if (otherObject.tag == "enemy")
  {
    // break the enemy that damaged player
    Destroy(otherObject.gameObject);
    // play damage sound
    AudioManager.instance.playDamageSound();
    // start flash shield
    StopCoroutine("FlashShield");
    // The enemy's transform can still be passed here because Destroy only takes effect at the end
    // of the frame, and the coroutine runs its LookAt immediately.
    StartCoroutine("FlashShield", otherObject.transform);
    // shake camera
    if (this.transform.parent.localScale.x == 1f)
    {
      mainCamera MC = (mainCamera)mainCameraParent.GetComponent("mainCamera");
      MC.shakeCam();
    }
    // splode 1 life
    if (LevelManager.levelLives == 3)
    {
      GameObject shatterClone = (GameObject)Instantiate(livesShatterGO, lives3.transform.position, Quaternion.identity);
      lives3.GetComponent<Renderer>().enabled = false;
    }
    else if (LevelManager.levelLives == 2)
    {
      GameObject shatterClone = (GameObject)Instantiate(livesShatterGO, lives2.transform.position, Quaternion.identity);
      lives2.GetComponent<Renderer>().enabled = false;
    }
    else if (LevelManager.levelLives == 1)
    {
      GameObject shatterClone = (GameObject)Instantiate(livesShatterGO, lives1.transform.position, Quaternion.identity);
      lives1.GetComponent<Renderer>().enabled = false;
    }
    LevelManager.levelLives--;
    // end game if no life
    if (LevelManager.levelLives <= 0)
    {
      ScoreManager SM = (ScoreManager)ScoreManagerGO.GetComponent("ScoreManager");
      SM.EndGame();
    }
    // otherwise, check for cubes
    else
    {
      StartCoroutine(CheckForCubes());
    }
  }
}
IEnumerator FlashShield(Transform enemy)
{
  // Turns the shield toward the enemy, then fades its tint alpha from 1 to 0.2 in steps of 0.2
  // every 0.03 s before hiding it, about 0.15 s in all.
  shield.transform.LookAt(enemy);
  shield.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 1));
  shield.GetComponent<Renderer>().enabled = true;
  yield return new WaitForSeconds(0.03f);
  shield.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.8f));
  yield return new WaitForSeconds(0.03f);
  shield.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.6f));
  yield return new WaitForSeconds(0.03f);
  shield.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.4f));
  yield return new WaitForSeconds(0.03f);
  shield.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.2f));
  yield return new WaitForSeconds(0.03f);
  shield.GetComponent<Renderer>().enabled = false;
}
IEnumerator CheckForCubes()
{
  // Waiting one second lets the destroyed enemy, and any others removed in the meantime, leave the
  // scene before the search for survivors.
  yield return new WaitForSeconds(1f);
  GameObject remainingCube = GameObject.FindGameObjectWithTag("enemy");
  if (remainingCube == null)
  {
    ScoreManager SM = (ScoreManager)ScoreManagerGO.GetComponent("ScoreManager");
    SM.EndGame();
  }
}
}
