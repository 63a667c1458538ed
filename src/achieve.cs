/*
 * The achievement display, on the object tagged achievement. showAchievement(n) awards
 * achievement n: it sets GameManager's entry to 1, saves, plays the achievement sound and shows
 * entry n on this object's mesh and on the achievementText object by sliding their UVs n steps
 * from the originals, then hides both again after showSeconds.
 */
using UnityEngine;
using System.Collections;

public class achieve : MonoBehaviour {

	/// <summary>
	/// UV step per achievement number; achievement 3 shifts by 3 steps.
	/// </summary>
	public float OFFSET = 0.0234375f;
	public float showSeconds = 3.0f;

	private GameObject[] shown = new GameObject[2];
	private Mesh[] meshs = new Mesh[2];
	private Vector2[][] defaultUVs = new Vector2[2][];

	void Awake () {
		shown[0] = this.gameObject;
		shown[1] = GameObject.FindGameObjectWithTag("achievementText");
		for (int i = 0; i < 2; i++) {
			MeshFilter mf = (MeshFilter)shown[i].GetComponent(typeof(MeshFilter));
			meshs[i] = mf.mesh;
			defaultUVs[i] = meshs[i].uv;
			shown[i].GetComponent<Renderer>().enabled = false;
		}
	}

	public void showAchievement (int n) {
		GameManager.instance.Achievements[n] = 1;
		GameManager.instance.SaveGame();
		AudioManager.instance.playAchievementSound();

		for (int i = 0; i < 2; i++) {
			Vector2[] uvs = new Vector2[defaultUVs[i].Length];
			for (int g = 0; g < uvs.Length; g++) {
				uvs[g] = new Vector2(defaultUVs[i][g].x + OFFSET * n, defaultUVs[i][g].y);
			}
			meshs[i].uv = uvs;
			shown[i].GetComponent<Renderer>().enabled = true;
		}
		StopCoroutine("hideAchievement");
		StartCoroutine("hideAchievement");
	}

	IEnumerator hideAchievement () {
		yield return new WaitForSeconds(showSeconds);
		for (int i = 0; i < 2; i++) {
			shown[i].GetComponent<Renderer>().enabled = false;
		}
	}
}
