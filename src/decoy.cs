/*
 * Turns a launched decoy sphere into the enemies' target once it has come to rest. Update samples
 * its position about once a second, and if it has not moved since the last sample, activateDecoy
 * spawns a heart that Update lifts above it. The decoy then holds LevelManager.enemyTarget for 20
 * s before blowing up.
 */
using UnityEngine;
using System.Collections;

public class decoy : MonoBehaviour
{
private playerSphere PS;
private Vector3 holdPos;
private int stationaryCount;
private bool isStationary;
public GameObject heart;
public GameObject decoyBreak;
public GameObject explosion;
private GameObject clone;
private bool liftHeart;
private float timeHold;
// Use this for initialization
void Start()
{
  PS = (playerSphere)gameObject.GetComponent("playerSphere");
  holdPos = this.transform.position;
  timeHold = Time.fixedTime;
}

// Update is called once per frame
void Update()
{
  // Samples are taken on Time.fixedTime, so a decoy counts as resting only if its position is
  // exactly equal across an interval of at least 1 s. isStationary is never cleared, so activation
  // happens only once.
  if ((Time.fixedTime - timeHold) >= 1f)
  {
    if (PS.sphereState == playerSphere.SphereState.launched && this.transform.position == holdPos && !isStationary)
    {
      isStationary = true;
      AudioManager.instance.playDecoyHeartSound();
      StartCoroutine(activateDecoy());
    }
    timeHold = Time.fixedTime;
    holdPos = this.transform.position;
  }
  if (liftHeart)
  {
    float newY = clone.transform.position.y + 8 * Time.deltaTime;
    // The heart rises at 8 units per second, and once it reaches 0.9 above the decoy it is clamped
    // and parented so it follows the decoy.
    if (newY > transform.position.y + 0.9f)
    {
      newY = transform.position.y + 0.9f;
      liftHeart = false;
      clone.transform.position = new Vector3(clone.transform.position.x, newY, clone.transform.position.z);
      clone.transform.parent = this.transform;
    }
    else
    {
      clone.transform.position = new Vector3(clone.transform.position.x, newY, clone.transform.position.z);
    }
  }
}

IEnumerator activateDecoy()
{
  clone = (GameObject)Instantiate(heart, transform.position, Quaternion.identity);
  liftHeart = true;
  LevelManager.enemyTarget = this.gameObject;
  yield return new WaitForSeconds(20f);
  // The target goes back to the camera parent only if no other object claimed it during the 20
  // seconds.
  if (LevelManager.enemyTarget == this.gameObject)
  {
    LevelManager.enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
  }
  AudioManager.instance.playBoomExplosionSound();
  GameObject breakClone = (GameObject)Instantiate(decoyBreak, transform.position, Quaternion.identity);
  breakClone.transform.rotation = this.transform.rotation;
  SplosionManager.spawnSplosion(transform.position, 1f);
  Destroy(this.gameObject);
}

}
