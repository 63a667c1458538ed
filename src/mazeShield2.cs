/*
 * A stationary wall with the same collision rule as the moving one: a heavy player or decoy
 * destroys it, any other is exploded and destroyed, and an editor outline marks its size.
 */
using UnityEngine;

public class mazeShield2 : MonoBehaviour {
	
	void OnTriggerEnter(Collider otherObject){
		if(otherObject.tag == "playerSphere" || otherObject.tag == "decoy"){
			playerSphere playerSphereScript = (playerSphere)otherObject.gameObject.GetComponent("playerSphere");
			if(playerSphereScript.playerType == playerSphere.PlayerType.heavy){
				//Destroy Wall
				AudioManager.instance.playCubeExplosionSound();
				Destroy(this.gameObject);
			}
			else{
				//Destroy player
				SplosionManager.spawnSplosion(otherObject.gameObject.transform.position, 1);
				AudioManager.instance.playCubeExplosionSound();
				Destroy(otherObject.gameObject);
			}
		}
	}

	void OnDrawGizmos(){		
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(transform.position, new Vector3(3.0f, 2.0f, 0.2f));
	}
}
