/*
 * Plays a landing sound when a large or giant cube's trigger touches the floor, and the sound is
 * louder the closer the cube lands to the world origin.
 */
using UnityEngine;

public class cubeSound : MonoBehaviour
{
private bool isStarted;
private float soundDistance;
private float soundVolume;
// Use this for initialization
void Start()
{

}

void OnTriggerEnter (Collider otherObject)
{
  // isStarted only becomes true after the first trigger contact of any kind, so that first contact
  // never plays a sound.
  if (otherObject.gameObject.tag == "floor" && isStarted == true)
  {
    soundDistance = Vector3.Distance(transform.position, new Vector3(0, 0, 0));
    // Volume falls linearly to zero at 40 units and is floored at 0.1. At 20 units it is 0.5,
    // which is halved to 0.25 for cubeLarge or doubled to 1.0 for the giant types.
    soundVolume = soundDistance / 40;
    soundVolume = 1f - soundVolume;
    if (soundVolume < 0.1f)
    {
      soundVolume = 0.1f;
    }
    if (transform.parent.name == "cubeLarge")
    {
      soundVolume = soundVolume * 0.5f;
      AudioManager.instance.playCubeLargeSound(soundVolume);
    }
    else if (transform.parent.name == "cubeGiant" ||
             transform.parent.name == "cubeGianormous" ||
             transform.parent.name == "boss")
    {
      soundVolume = soundVolume * 2f;
      AudioManager.instance.playCubeGiantSound(soundVolume, true);
    }
  }
  isStarted = true;
}
}
