/*
 * At start, moves every launched sphere tagged playerSphere onto layer 10 and turns off collisions
 * between layers 9 and 10 for those spheres.
 */
using UnityEngine;

public class theEndParent : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GameObject[] sphereList;
		sphereList = GameObject.FindGameObjectsWithTag("playerSphere");
		foreach(GameObject sphereGO in sphereList) {
			playerSphere sphereTT = (playerSphere)sphereGO.GetComponent("playerSphere");
			if (sphereTT != null && sphereTT.sphereState == playerSphere.SphereState.launched) {
				sphereGO.layer = 10;
				Physics.IgnoreLayerCollision(9, 10);
			} // end if
		} // end foreach
	} // end function
	
} // end class
