/*
 * Pulses the red channel of the material's emission between 0.2 and 0.7. It rises by 0.005 per
 * frame until it reaches 0.7, then falls until it reaches 0.2, so one full cycle takes about 200
 * frames.
 */
using UnityEngine;

public class sphereSplode : MonoBehaviour {
	
	private int colorStep;
	private float colorFade = 0.2f;
	private float colorRate = 0.005f;
	
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.SetColor("_Emission",new Color (0.5f, 0.1f, 0f, 1f));
	}
	
	// Update is called once per frame
	void Update () {
		if (colorStep == 0) {
			colorFade = colorFade + colorRate;
			GetComponent<Renderer>().material.SetColor("_Emission",new Color (colorFade, 0.1f, 0f, 1f));
			if (colorFade >= 0.7f) {
				colorStep = 1;
			} // end if
		} else if (colorStep == 1) {
			colorFade = colorFade - colorRate;
			GetComponent<Renderer>().material.SetColor("_Emission",new Color (colorFade, 0.1f, 0f, 1f));
			if (colorFade <= 0.2f) {
				colorStep = 0;
			} // end if
		} // end if
	} // end Update
} // end Class
