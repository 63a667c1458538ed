/*
 * Pulses the alpha of a GUIText forever, stepping 0.01 per frame between about 0.2 and 1.1. There
 * is no deltaTime, so the speed follows the frame rate.
 */
using UnityEngine;

public class playFade : MonoBehaviour {
	
	public int fadeStep ;		// 0 = fade in. 1 = fade out
	/// <summary>
	/// Starting at -0.5 delays the first fade-in: about 50 frames pass before alpha rises above 0
	/// and about 160 before it reaches 1.1. Later cycles take about 90 frames each way.
	/// </summary>
	private float alphaFade = -0.5f ;
	private float alphaRate = 0.01f ;
	
	// Use this for initialization
	void Start () {
		
		GetComponent<GUIText>().material.color = new Color(GetComponent<GUIText>().material.color.r, GetComponent<GUIText>().material.color.g, GetComponent<GUIText>().material.color.b, 0) ;
		
	}
	
	// Update is called once per frame
	void Update () {

		if(fadeStep == 0) {
			
			alphaFade = alphaFade + alphaRate ;

			GetComponent<GUIText>().material.color = new Color(GetComponent<GUIText>().material.color.r, GetComponent<GUIText>().material.color.g, GetComponent<GUIText>().material.color.b, alphaFade) ;

			if(alphaFade >= 1.1f) {
				
				fadeStep = 1 ; 
				
			}
			
		}
		else if(fadeStep == 1){

			
			alphaFade = alphaFade - alphaRate ;

			GetComponent<GUIText>().material.color = new Color(GetComponent<GUIText>().material.color.r, GetComponent<GUIText>().material.color.g, GetComponent<GUIText>().material.color.b, alphaFade) ;

			if(alphaFade <= 0.2f) {
				
				fadeStep = 0 ; 
				
			}	
			
		}
	}
}
