/*
 * Spreads an ice patch that freezes enemies and counts freezes toward achievements. It grows from
 * scale 0.1 toward 10, and Fade ends it on a timer. After 18 s the emitter stops; two seconds
 * later isEnding shrinks the patch, and it is destroyed one second after that.
 */
using UnityEngine;
using System.Collections;

public class icePatch : MonoBehaviour {

	int freezeCount;
	int freezeFireCount;

	public GameObject particleIcedPrefab;

	bool isEnding;

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		StartCoroutine(Fade(18f));

	}
	
	// Update is called once per frame
	void Update () {

		
		if(isEnding)
		{	
			if(transform.localScale.x > 2.0f)
			{
				// Shrinks by 2 per frame rather than per second, so it collapses within a few
				// frames and is then flattened to almost nothing.
				transform.localScale = transform.localScale - new Vector3(2f,2f,0)*1f;
			}
			else
			{
				transform.localScale = new Vector3(0.001f,0.001f,0.1f);
			}
		}
		else
		{		
			if(transform.localScale.x < 10.0f)
			{
				// Grows 12 units per second in x and y. Starting from 0.1 it reaches 10 in about
				// 0.83 s and can overshoot by one frame's step.
				transform.localScale = transform.localScale + new Vector3(1.0f,1.0f,0)*12.0f*Time.deltaTime;
			}
		}

	}

	void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.tag == "enemy" || otherObject.tag == "enemyMini") {

			if(otherObject.tag == "enemy")
			{
				cubeEnemy CE = (cubeEnemy) otherObject.gameObject.GetComponent("cubeEnemy");


				Instantiate(particleIcedPrefab, CE.transform.position, Quaternion.identity);
				
				// Counts belong to this patch alone. Achievement 29 needs 30 full-size enemies
				// frozen by one patch, and achievement 41 needs 10 fire cubes. Mini cubes are
				// frozen but not counted.
				freezeCount ++;
				CE.iceCube(true);
				if(CE.cubeSize == cubeEnemy.CubeSize.fire)
				{
					freezeFireCount ++;
				}
			}
			else
			{
				cubeEnemyMini CE = (cubeEnemyMini) otherObject.gameObject.GetComponent("cubeEnemyMini");
				CE.iceCube(true);
			}



			if(otherObject.tag == "enemy" && freezeCount >= 30 && GameManager.instance.Achievements[29] != 1)
			{
				GameObject achievementGO = GameObject.FindGameObjectWithTag("achievement");
				achieve AC = (achieve)achievementGO.GetComponent("achieve");
				AC.showAchievement(29);
			}
			
			if(otherObject.tag == "enemy" && freezeFireCount >= 10 && GameManager.instance.Achievements[41] != 1)
			{
				GameObject achievementGO = GameObject.FindGameObjectWithTag("achievement");
				achieve AC = (achieve)achievementGO.GetComponent("achieve");
				AC.showAchievement(41);
			}

		} 
	}

	IEnumerator Fade (float lifeSpan) {

		yield return new WaitForSeconds (lifeSpan);
		ParticleEmitter particleEmit = gameObject.GetComponentInChildren <ParticleEmitter>();
		particleEmit.emit = false;
		yield return new WaitForSeconds (2f);
		isEnding = true;
		yield return new WaitForSeconds (1f);
		Destroy (gameObject);
	}
}
