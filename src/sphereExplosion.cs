/*
 * Grows a blast sphere by 30 scale units per second. Once its x scale passes 4 it fades from alpha
 * 0.5 at 3 per second, which takes about a sixth of a second, and it is destroyed when alpha
 * reaches zero.
 */
using UnityEngine;

public class sphereExplosion : MonoBehaviour {

	private float alphaRate;
	private float alphaFade = 0.5f;

	// Use this for initialization
	void Start () {
		// This applies to every object on layers 8 and 13, not just this one.
		Physics.IgnoreLayerCollision (8, 13);
	}
	
	// Update is called once per frame
	void Update () {
	

		if(alphaFade <= 0.0f){
			Destroy(gameObject);
		}
		else if(transform.localScale.x > 4.0f){

			alphaRate = 3.0f * Time.deltaTime;
			alphaFade -= alphaRate;
			GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1.0f, 0.3f, 0.0f, alphaFade));
		}
		
			transform.localScale += new Vector3 (1, 1, 1) * 30 * Time.deltaTime;
		
	}
}
