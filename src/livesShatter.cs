/*
 * Blows its child pieces apart once on start with an explosion force from its own centre, then
 * destroys itself three seconds later.
 */
using UnityEngine;
using System.Collections;

public class livesShatter : MonoBehaviour {
	
	int i = 0;
	GameObject[] subCubes = new GameObject[8];
	
	// Use this for initialization
	void Start () {
		
		// Stores each child in an eight-slot array. Splode skips any slots left null when there
		// are fewer children.
		foreach(Transform child in transform)
		{
			subCubes[i] = child.gameObject;
			i ++;
		}
		
		Splode();
	}
	
	void Splode()
	{
		foreach(GameObject go in subCubes)
		{
			if(go != null)
			{
				go.GetComponent<Rigidbody>().AddExplosionForce(2.0f, transform.position, 15f,0f);
			}
		}
		StartCoroutine("Fade");
	}
	
	IEnumerator Fade ()
	{
		yield return new WaitForSeconds (3.0f);
		Destroy (gameObject);
	}
}
