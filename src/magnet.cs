/*
 * Spins its parent 35 degrees per second about y. Any player sphere or decoy that touches it is
 * destroyed with an explosion and sound; heavy spheres are ignored.
 */
using UnityEngine;

public class magnet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.parent.Rotate(new Vector3(0,35,0) * Time.deltaTime);

	}

	void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.tag == "playerSphere" || otherObject.tag == "decoy") {
	
			playerSphere PS = (playerSphere) otherObject.gameObject.GetComponent("playerSphere");
			if(PS.playerType == playerSphere.PlayerType.heavy)
			{
				return;
			}

			SplosionManager.spawnSplosion(otherObject.gameObject.transform.position, 1.0f);
			AudioManager.instance.playCubeExplosionSound();
			
			Destroy (otherObject.gameObject);
		} 
	}
}
