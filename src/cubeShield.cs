/*
 * Runs a temporary barrier that rises from where it spawned, holds, sinks back and then removes
 * itself, while blocking launched spheres and decoys. Update moves it according to shieldDir and
 * hands off to the decay coroutine once it reaches the top.
 */
using UnityEngine;
using System.Collections;

public class cubeShield : MonoBehaviour
{

Vector3 downPos;
float newY;
int shieldDir = 1;
float liftRate = 2f;
float liftMax = 2.2f;
// Use this for initialization
void Start()
{
  downPos = transform.position;
}

// Update is called once per frame
void Update()
{
  if (shieldDir == 1)
  {
    newY = transform.position.y + liftRate * Time.deltaTime;
    // At 2 units per second, the 2.2-unit climb from downPos takes 1.1 s, and the clamp keeps it
    // from overshooting the top.
    if (newY >= downPos.y + liftMax)
    {
      newY = downPos.y + liftMax;
      shieldDir = 0;
      StartCoroutine(decay());
    }
    transform.position = new Vector3(transform.position.x, newY, transform.position.z);
  }
  else if (shieldDir == -1)
  {
    newY = transform.position.y - liftRate * Time.deltaTime;
    if (newY <= downPos.y)
    {
      newY = downPos.y;
      shieldDir = 0;
    }
    transform.position = new Vector3(transform.position.x, newY, transform.position.z);
  }
}
void OnTriggerEnter (Collider otherObject)
{
  playerSphere PS = (playerSphere)otherObject.gameObject.GetComponent("playerSphere");
  if (otherObject.tag == "playerSphere" || otherObject.tag == "decoy")
  {
    // A heavy sphere breaks the barrier, while any other sphere or decoy that enters is destroyed
    // in its place.
    if (PS.playerType == playerSphere.PlayerType.heavy)
    {
      AudioManager.instance.playCubeExplosionSound();
      Destroy(this.gameObject);
    }
    else
    {
      SplosionManager.spawnSplosion(otherObject.gameObject.transform.position, 1f);
      AudioManager.instance.playCubeExplosionSound();
      Destroy(otherObject.gameObject);
    }
  }
}
IEnumerator decay()
{
  // The barrier holds for 3 s at the top, then sinks, and is destroyed 3 s later, so the 1.1 s
  // sink finishes before the object goes.
  yield return new WaitForSeconds(3f);
  shieldDir = -1;
  yield return new WaitForSeconds(3f);
  Destroy(this.gameObject);
}
}
