/*
 * Tints colour cubes to the music: every fourth frame it reads 128 spectrum bins from the audio
 * listener.
 */
using UnityEngine;

public class audioVisualization : MonoBehaviour {
	float[] samples = new float[128];
	GameObject[] colorCubes = new GameObject[12];
	float hold;
	int audioVizStep;

	void Start () {
		for(int i=0;i<12;i++) {
			string j = i.ToString();
			colorCubes[i] = GameObject.Find("colorCube"+j);		
		}
	}
	
	void Update () {
		audioVizStep++;
		if(audioVizStep>=4){audioVizStep=0;}
		if(audioVizStep == 0){
			int divider = 0;
			float scaleOut = 0;
			AudioListener.GetSpectrumData( samples, 0, FFTWindow.Triangle);
			
			// Bands 0 to 5 take 2, 4, 8, 16, 32 and 64 consecutive bins (126 in all). Each bin is
			// weighted by its index plus one, the band is averaged, and only the red channel is
			// raised above 0.68. Only colorCube0 to colorCube5 are tinted, and setting
			// sharedMaterial changes every renderer that uses that material.
			for(int i=0;i<6;i++) {				
				float newSample = 0;
				int increment = (int)Mathf.Pow(2,(float)i) * 2;
				for (int j = 0; j < increment; j++) {
					newSample += samples[divider]*(divider+1);
					divider++;
				}
				newSample = newSample/increment;
				colorCubes[i].GetComponent<Renderer>().sharedMaterial.color= new Color(newSample*2.5f+.68f,.68f,.68f);
				hold = newSample;
			}
		}
	}
}
