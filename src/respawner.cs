/*
 * Sends every enemy that enters this trigger to spawnPoint's position.
 */
using UnityEngine;

public class respawner : MonoBehaviour
{
	public GameObject spawnPoint;

	void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.tag == "enemy") {
			otherObject.transform.position = spawnPoint.transform.position;
		}
	}
}
