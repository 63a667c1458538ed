/*
 * Places one randomly chosen enemy cube at this spawner when the scene wakes and sets it to wait a
 * random delay before acting. The editor gizmo marks the spawn spot as a red 5-unit wire box.
 */
using UnityEngine;

public class cubeSpawner : MonoBehaviour
{
public GameObject cubeSmall;
public GameObject cubeFire;
public GameObject cubeGhost;
public GameObject cubeHeavyLarge;
public GameObject cubeHeavySmall;
public GameObject cubeLarge;
public GameObject cubeShielder;
public GameObject cubeGiant;

GameObject clone;
void Awake()
{
  SpawnCube();
}

void OnDrawGizmos()
{
  Gizmos.color = Color.red;
  Gizmos.DrawWireCube(transform.position, new Vector3(5f, 5f, 5f));
}

void SpawnCube()
{
  int randomMax = 100;
  // Integer Random.Range excludes the maximum, so randomCube runs from 0 to 99. That gives 0-20
  // small (21%), 21-40 heavy small, 41-55 large, 56-70 heavy large and 71-80 ghost, while 81-99
  // yields cubeFire through the last three branches.
  int randomCube = Random.Range(0, randomMax);
  if (randomCube <= 20)
  {
    clone = (GameObject)Instantiate(cubeSmall, transform.position, Quaternion.identity);
  }
  else if (randomCube > 20 && randomCube <= 40)
  {
    clone = (GameObject)Instantiate(cubeHeavySmall, transform.position, Quaternion.identity);
  }
  else if (randomCube > 40 && randomCube <= 55)
  {
    clone = (GameObject)Instantiate(cubeLarge, transform.position, Quaternion.identity);
  }
  else if (randomCube > 55 && randomCube <= 70)
  {
    clone = (GameObject)Instantiate(cubeHeavyLarge, transform.position, Quaternion.identity);
  }
  else if (randomCube > 70 && randomCube <= 80)
  {
    clone = (GameObject)Instantiate(cubeGhost, transform.position, Quaternion.identity);
  }
  else if (randomCube > 80 && randomCube <= 90)
  {
    clone = (GameObject)Instantiate(cubeFire, transform.position, Quaternion.identity);
  }
  else if (randomCube > 90 && randomCube <= 95)
  {
    clone = (GameObject)Instantiate(cubeFire, transform.position, Quaternion.identity);
  }
  else if (randomCube > 95 && randomCube <= 100)
  {
    clone = (GameObject)Instantiate(cubeFire, transform.position, Quaternion.identity);
  }
  cubeEnemy CE = (cubeEnemy)clone.gameObject.GetComponent("cubeEnemy");
  // The spawned cube is left in the delayed state with a delay of anywhere from 3 to 60 seconds.
  float delay = Random.Range(3f, 60f);
  CE.delayedTime = delay;
  CE.cubeState = cubeEnemy.CubeState.delayed;
}
}
