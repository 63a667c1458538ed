/*
 * Holds an enemy cube on the launcher and then throws it back into play. loadLauncher sets
 * launcherState to 1 and runs Launch. Launch parks the cube above the launcher with its shadow
 * hidden and its state set to still, then waits 2–6 s. It then throws the cube with force and spin
 * and restores its shadow, layer and movement. After a further 2–6 s it clears launcherState.
 */
using UnityEngine;
using System.Collections;

public class launcher : MonoBehaviour {

	public GameObject poofParticle;
	public int launcherState;
	
	GameObject shadowCube;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void loadLauncher(GameObject go)
	{
		launcherState = 1;
		StartCoroutine(Launch(go));
	}
	
	IEnumerator Launch (GameObject go)
	{
		
		
		cubeEnemy CE = (cubeEnemy) go.GetComponent("cubeEnemy");
		Vector3 launchPos = new Vector3 (transform.position.x, transform.position.y+2.2f, transform.position.z+1.2f);
		
		if(CE.cubeSize == cubeEnemy.CubeSize.large)
		{
			shadowCube = go.transform.Find("shadowLarge").gameObject;
			shadowCube.GetComponent<Renderer>().enabled = false;
		}
		else if (CE.cubeSize == cubeEnemy.CubeSize.small || CE.cubeSize == cubeEnemy.CubeSize.shielder || CE.cubeSize == cubeEnemy.CubeSize.fire)
		{
			shadowCube = go.transform.Find("shadowCube").gameObject;
			shadowCube.GetComponent<Renderer>().enabled = false;
		}

		CE.cubeState = cubeEnemy.CubeState.still;
		
		go.transform.rotation = Quaternion.identity;
		go.transform.position = launchPos;
		
		float ranWait = Random.Range(2.0f,6.0f);

		yield return new WaitForSeconds (ranWait);
		
		float ranX = Random.Range(-1.0f, 1.0f);
		Vector3 launchVect = new Vector3(ranX, 0.0f, -1.0f);
		Vector3 launchVectNorm = launchVect.normalized;
		
		
		// Example: ranX 0.5 gives (0.5, 1.25, −1) × 150 = (75, 187.5, −150), a throw upward and
		// toward negative z with a sideways part set by ranX.
		Vector3 jumpVector = new Vector3(launchVect.x, 1.25f, launchVect.z)*150.0f;
		

		go.GetComponent<Rigidbody>().AddForce(jumpVector, ForceMode.Acceleration);
		
		Vector3 torqueVector = new Vector3(launchVect.x, 1.25f, launchVect.z)*10.0f;
		go.GetComponent<Rigidbody>().AddTorque(torqueVector);
		
		shadowCube.GetComponent<Renderer>().enabled = true;
		
		go.layer = 0;
		
		CE.cubeState = cubeEnemy.CubeState.move;		 
		
		ranWait = Random.Range(2.0f,6.0f);	
		yield return new WaitForSeconds (ranWait);
		// launcherState stays 1 for the whole cycle, 4–12 s in total.
		launcherState = 0;
		
	}
}
