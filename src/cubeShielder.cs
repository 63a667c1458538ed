/*
 * Spawns one cubeShield at this object's x and z but at y -500, so the shield rises from that
 * height.
 */
using UnityEngine;

public class cubeShielder : MonoBehaviour
{
public GameObject cubeShield;
// Use this for initialization
void Start()
{
  Vector3 toThis = new Vector3(this.transform.position.x, -500, this.transform.position.z);
  GameObject clone = (GameObject)Instantiate(cubeShield, toThis, Quaternion.identity);
}

// Update is called once per frame
void Update()
{

}
}
