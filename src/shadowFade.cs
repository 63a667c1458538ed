/*
 * Fades this object's tint in from transparent. Start sets alpha to 0, and Update adds alphaRate
 * each frame until alpha reaches 0.5, which takes 25 frames at the default 0.02.
 */
using UnityEngine;

public class shadowFade : MonoBehaviour {

	private float alphaFade;
	public float alphaRate = .02f;

	// Use this for initialization
	void Start () {
		// Uses the same level 30 stars condition that box applies to cubeInsane.
		if ((this.transform).name == "shadowInsane" && GameManager.instance.LevelStars[30] == 0){
			Destroy(gameObject);
		}
		GetComponent<Renderer>().material.SetColor("_TintColor",new Color(1f,1f,1f,0f));
	}
	
	// Update is called once per frame
	void Update () {

		if (alphaFade < 0.5f){
			alphaFade = alphaFade + alphaRate;
		}
		GetComponent<Renderer>().material.SetColor("_TintColor",new Color(1f,1f,1f,alphaFade));	
	}
}
