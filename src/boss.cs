/*
 * Animates a boss face from the weighted count of enemy cubes and feeds launchers. Start records
 * the starting count (small, fire and shielder 1, large 5, huge 25), keeps a snapshot of the
 * enemies as launcher ammo, finds the eight face parts and starts a five-second delay. Once a
 * second, Update recounts and moves the parts by the ratio of current to starting count. After the
 * delay has set launching, it also makes one launcher step each second.
 */
using UnityEngine;
using System.Collections;

public class boss : MonoBehaviour {
	GameObject[] bossCubes;
	GameObject[] tankCubes;
	float countTime;
	int cubeCountStart;
	int cubeCount;
	GameObject M1;
	GameObject M2;
	GameObject M3;
	GameObject M4;
	GameObject R1;
	GameObject R3;
	GameObject L1;
	GameObject L3;
	int launching;
	float eyebrowTopY = .225f;
	float eyebrowBotY = .162f;
	float outerMouthTopY = -.054f;
	float outerMouthBotY = -.144f;
	float innerMouthTopY = -.077f;
	float innerMouthBotY = -.117f;
	int activeLauncherNum = 1;
	
	void Start () {
		countTime = Time.fixedTime;
		tankCubes = GameObject.FindGameObjectsWithTag("enemy");
		countCubes();
		cubeCountStart = cubeCount;
		M1 = transform.Find("M1").gameObject;
		M2 = transform.Find("M2").gameObject;
		M3 = transform.Find("M3").gameObject;
		M4 = transform.Find("M4").gameObject;
		R1 = transform.Find("R1").gameObject;
		R3 = transform.Find("R3").gameObject;
		L1 = transform.Find("L1").gameObject;
		L3 = transform.Find("L3").gameObject;
		StartCoroutine(LaunchDelay());
	}
	
	void Update () {
		// The face parts move linearly between their two heights. L1 and R1 sit at 0.162 while
		// every cube is alive and rise toward 0.225 as cubes die, while L3, R3 and the mouth move
		// the other way. At half the count, L1 is at 0.1935 and M1 at -0.099.
		if (Time.fixedTime-countTime >= 1){
			countCubes();
			float newEyebrowY = eyebrowTopY-(((float)cubeCount/(float)cubeCountStart)*(eyebrowTopY-eyebrowBotY));
			L1.transform.localPosition = new Vector3(L1.transform.localPosition.x,newEyebrowY,L1.transform.localPosition.z);
			R1.transform.localPosition = new Vector3(R1.transform.localPosition.x,newEyebrowY,R1.transform.localPosition.z);	
			float newEyebrowY2 = eyebrowBotY+(((float)cubeCount/(float)cubeCountStart)*(eyebrowTopY-eyebrowBotY));
			L3.transform.localPosition = new Vector3(L3.transform.localPosition.x,newEyebrowY2,L3.transform.localPosition.z);
			R3.transform.localPosition = new Vector3(R3.transform.localPosition.x,newEyebrowY2,R3.transform.localPosition.z);	
			
			float newMouthY = outerMouthBotY+(((float)cubeCount/(float)cubeCountStart)*(outerMouthTopY-outerMouthBotY));
			M1.transform.localPosition = new Vector3(M1.transform.localPosition.x,newMouthY,M1.transform.localPosition.z);
			M4.transform.localPosition = new Vector3(M4.transform.localPosition.x,newMouthY,M4.transform.localPosition.z);

			float newMouthY2 = innerMouthBotY+(((float)cubeCount/(float)cubeCountStart)*(innerMouthTopY-innerMouthBotY));
			M2.transform.localPosition = new Vector3(M2.transform.localPosition.x,newMouthY2,M2.transform.localPosition.z);
			M3.transform.localPosition = new Vector3(M3.transform.localPosition.x,newMouthY2,M3.transform.localPosition.z);

			if (launching == 1){
				lookForEmptyLauncher();
			}
			countTime = Time.fixedTime;
		}
	}
	
	void countCubes(){		
		bossCubes = GameObject.FindGameObjectsWithTag("enemy");
		cubeCount = 0;
		foreach (GameObject cube in bossCubes){
			cubeEnemy script = (cubeEnemy) cube.GetComponent("cubeEnemy");
			if (script.cubeSize == cubeEnemy.CubeSize.small || script.cubeSize == cubeEnemy.CubeSize.fire || script.cubeSize == cubeEnemy.CubeSize.shielder){
				cubeCount = cubeCount + 1;
			}else if (script.cubeSize == cubeEnemy.CubeSize.large){
				cubeCount = cubeCount + 5;
			}else if(script.cubeSize == cubeEnemy.CubeSize.huge){
				cubeCount = cubeCount + 25;
			}
		}
	}
	
	/// <summary>
	/// Checks one launcher, named launcher1 to launcher4. If its state is 0, it is loaded with the
	/// first snapshot cube still present, that slot is cleared, and the same launcher is checked
	/// again next second. Otherwise the next number is tried, wrapping 4 back to 1. Destroyed cubes
	/// compare equal to null in Unity, so they are skipped.
	/// </summary>
	void lookForEmptyLauncher(){
		GameObject launcherGO = GameObject.Find("launcher"+activeLauncherNum).gameObject;
		launcher script = (launcher)launcherGO.GetComponent("launcher");
		if (script.launcherState == 0){
			for (int i = 0; i < tankCubes.Length; i++){
				if (tankCubes[i] != null){
					script.loadLauncher(tankCubes[i]);
					tankCubes[i]=null;
					break;
				}
			}
		}else{
			activeLauncherNum = activeLauncherNum+1;
			if(activeLauncherNum>4){
				activeLauncherNum = 1;
			}
		}
	}

	/// <summary>
	/// launching stays 0 until this fires, so no launcher is loaded in the first five seconds.
	/// </summary>
	IEnumerator LaunchDelay() {
		yield return new WaitForSeconds(5);
		launching = 1;
	}
}
