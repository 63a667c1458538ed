/*
 * Shows a number of up to six digits by sliding each digit mesh's UVs across a texture strip.
 * Awake hides children s1 to s6 and keeps a copy of each mesh's original UVs. ShowScore then shows
 * one child per digit, with s1 as the ones place, and offsets that child's UVs from the saved
 * originals by OFFSET per unit of digit value.
 */
using UnityEngine;

public class boxScore : MonoBehaviour {
	private float OFFSET = 0.051757812f;
	private GameObject[] digitObjects = new GameObject[6];
	private Mesh[] meshs = new Mesh[6];
	private Vector2[][] uvss = new Vector2[6][];
	private Vector2[][] defaultUVs = new Vector2[6][];

	void Awake () {
		//blank out all digits
		for (int i=1; i <= 6; i++){
			string intString = i.ToString ();
			GameObject theDigit = this.transform.Find("s"+intString).gameObject;
			theDigit.GetComponent<Renderer>().enabled = false;
		}
		for (int i = 0; i < 6; i++) {
			int objectNum = i + 1;
			string intString = objectNum.ToString();
			digitObjects[i] = this.transform.Find("s"+intString).gameObject;
			MeshFilter mf3 = (MeshFilter)digitObjects[i].GetComponent(typeof(MeshFilter));
			// MeshFilter.mesh gives this object its own mesh copy, so the UV edits here do not
			// change other objects that use the same mesh.
			meshs[i] = mf3.mesh;
			
			uvss[i] = meshs[i].uv;
			
			defaultUVs[i] = new Vector2[uvss[i].Length];
			for (int n = 0; n < uvss[i].Length; n++) {
				defaultUVs[i][n] = new Vector2 (uvss[i][n].x,uvss[i][n].y);
			}
		}	
	}

	public void ShowScore (int theScore) {
		string strScore = theScore.ToString();

		//update digits

		//split into digits
		int[] splitDigits = new int[strScore.Length];
		// Digits are stored least significant first: 305 gives {5, 0, 3}, so s1 shows 5 and s3
		// shows 3.
		for (int i = 0; i < strScore.Length; i++) {
			//do backwards
			string theDigit = strScore.Substring(strScore.Length-i-1,1);
			splitDigits[i] = int.Parse(theDigit); 
		}
		
		for (int i = 0; i < strScore.Length; i++) {
			//show score digits
			digitObjects[i].GetComponent<Renderer>().enabled = true;
			//shift uvs for numbers
			int numHere = splitDigits[i];
			float offsetX = OFFSET*numHere;
			
			for (int n = 0; n < uvss[i].Length; n++) {
				// Starting from defaultUVs on every call keeps offsets from adding up. Digit 5
				// shifts x by 5 × OFFSET whatever was shown before.
				uvss[i][n] = new Vector2 (defaultUVs[i][n].x,defaultUVs[i][n].y);
				uvss[i][n] = new Vector2 (uvss[i][n].x+offsetX,uvss[i][n].y);
			}
			
			meshs[i].uv = uvss[i];
		}
	}

	void shiftMeshDigit (float offsetX) {

	}
}
