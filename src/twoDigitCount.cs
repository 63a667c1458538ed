/*
 * Two-digit form of the boxScore display, used by box for the gold and perfect totals. Awake hides
 * s1 and s2 and saves their original UVs. ShowScore then reveals one child per digit, with s1 as
 * the ones place, and shifts its UVs by OFFSET times the digit.
 */
using UnityEngine;

public class twoDigitCount : MonoBehaviour {
	private float OFFSET = 0.051757812f;
	private GameObject[] digitObjects = new GameObject[2];
	private Mesh[] meshs = new Mesh[2];
	private Vector2[][] uvss = new Vector2[2][];
	private Vector2[][] defaultUVs = new Vector2[2][];

	// Use this for initialization
	void Awake () {
		//blank out all digits
		for (int i=1; i <= 2; i++){
			string intString = i.ToString ();
			GameObject theDigit = this.transform.Find("s"+intString).gameObject;
			theDigit.GetComponent<Renderer>().enabled = false;
		}
		for (int i = 0; i < 2; i++) {
			int objectNum = i + 1;
			string intString = objectNum.ToString();
			digitObjects[i] = this.transform.Find("s"+intString).gameObject;
			MeshFilter mf3 = (MeshFilter)digitObjects[i].GetComponent(typeof(MeshFilter));
			// mesh returns a per-object copy, so shifting UVs here leaves other users of the same
			// mesh unchanged.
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
		// Reads the string from its end, so 27 becomes {7, 2}: s1 shows 7 and s2 shows 2.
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
				// Resetting to defaultUVs before adding the offset keeps the shift absolute.
				// Showing 3 after 7 moves the UVs by 3 × OFFSET, not 10 × OFFSET.
				uvss[i][n] = new Vector2 (defaultUVs[i][n].x,defaultUVs[i][n].y);
				uvss[i][n] = new Vector2 (uvss[i][n].x+offsetX,uvss[i][n].y);
			}
			
			meshs[i].uv = uvss[i];
		}
	}
}
