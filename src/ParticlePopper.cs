/*
 * Sets off repeating decorative explosions around this object. In each cycle, five clone slots
 * fill at 5, 10, 15, 20 and 25 seconds of fixed time after startTime, each with an explosion
 * prefab placed at a random point up to 5 units away on every axis. A slot spawns again only after
 * its previous clone is gone, so an explosion that lingers keeps its slot occupied.
 */
using UnityEngine;

public class ParticlePopper : MonoBehaviour {

	//the prefabs for the explosions
	public GameObject boom1;
	public GameObject boom2;
	public GameObject boom3;
	public GameObject boom4;
	public GameObject boom5;

	private float startTime;

	private GameObject clone1;
	private GameObject clone2;
	private GameObject clone3;
	private GameObject clone4;
	private GameObject clone5;


	// Use this for initialization
	void Start () 
	{
		startTime = Time.fixedTime;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if((Time.fixedTime - startTime) >= 5)
		{
			float rand1 = Random.Range(-5f, 5f);
			float rand2 = Random.Range(-5f, 5f);
			float rand3 = Random.Range(-5f, 5f);
			Vector3 pos1 = new Vector3(transform.position.x + rand1, transform.position.y + rand2, transform.position.z + rand3);
			// A destroyed GameObject tests as false here, so the slot refills only after the clone
			// is destroyed; while the clone exists, this check stops a new clone from spawning on
			// every frame past the threshold.
			if(!clone1)
			{
				clone1 = Instantiate(boom1, pos1, Quaternion.identity) as GameObject;
			}
		}

		if((Time.fixedTime - startTime) >= 10)
		{
			float rand1 = Random.Range(-5f, 5f);
			float rand2 = Random.Range(-5f, 5f);
			float rand3 = Random.Range(-5f, 5f);
			Vector3 pos1 = new Vector3(transform.position.x + rand1, transform.position.y + rand2, transform.position.z + rand3);
			if(!clone2)
			{
				clone2 = Instantiate(boom2, pos1, Quaternion.identity) as GameObject;
			}
		}

		if((Time.fixedTime - startTime) >= 15)
		{
			float rand1 = Random.Range(-5f, 5f);
			float rand2 = Random.Range(-5f, 5f);
			float rand3 = Random.Range(-5f, 5f);
			Vector3 pos1 = new Vector3(transform.position.x + rand1, transform.position.y + rand2, transform.position.z + rand3);
			if(!clone3)
			{
				clone3 = Instantiate(boom3, pos1, Quaternion.identity) as GameObject;
			}
		}

		if((Time.fixedTime - startTime) >= 20)
		{
			float rand1 = Random.Range(-5f, 5f);
			float rand2 = Random.Range(-5f, 5f);
			float rand3 = Random.Range(-5f, 5f);
			Vector3 pos1 = new Vector3(transform.position.x + rand1, transform.position.y + rand2, transform.position.z + rand3);
			if(!clone4)
			{
				clone4 = Instantiate(boom4, pos1, Quaternion.identity) as GameObject;
			}
		}

		if((Time.fixedTime - startTime) >= 25)
		{
			float rand1 = Random.Range(-5f, 5f);
			float rand2 = Random.Range(-5f, 5f);
			float rand3 = Random.Range(-5f, 5f);
			Vector3 pos1 = new Vector3(transform.position.x + rand1, transform.position.y + rand2, transform.position.z + rand3);
			if(!clone5)
			{
				clone5 = Instantiate(boom5, pos1, Quaternion.identity) as GameObject;
			}

			// Resetting here restarts the cycle, so slot 1 can spawn again 5 seconds later. The
			// random positions above are rolled every frame, even when no clone is made.
			startTime = Time.fixedTime;
		}
	}
}
