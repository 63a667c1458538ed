/*
 * Shows a number on however many child digit meshes are tagged digit, using the same UV-shifting
 * scheme as scoreLives with a wider digit step. Awake counts the tagged children, hides them all
 * and caches their starting UVs. ShowScore rebuilds the UVs from the cache and reveals only as
 * many digits as the number has.
 */
using UnityEngine;

public class scoreParent : MonoBehaviour
{
	private GameObject[] digitObjects;
	private Mesh[] meshs;
	private Vector2[][] uvss; // active uvs 
	private Vector2[][] defaultUVs; // default starting uvs of the display's digits
	private int digitCount;
	private float OFFSET = .051757812f;

	void Awake()
	{
		// Calculate how many digits by counting these type of tags. 
		foreach (Transform child in transform) {
			// The count relies on the tagged children being named s1 to sN, because the loops
			// below find them by those names.
			if(child.gameObject.tag == "digit"){
				digitCount ++;
			}
		}
		
		digitObjects = new GameObject[digitCount];
		meshs = new Mesh[digitCount];
		uvss = new Vector2[digitCount][];
		defaultUVs = new Vector2[digitCount][];



		for (int digit = 1; digit <= digitCount; digit++) {

			string digitIndex = digit.ToString ();

			GameObject digitGO = transform.Find ("s" + digitIndex).gameObject;
			digitGO.GetComponent<Renderer> ().enabled = false;
		}

		for (int digit = 0; digit < digitCount; digit ++) {
		
			//get the digit name (note: digit is 1 index based off the model)
			int digitNumber = digit + 1;
			string digitIndex = digitNumber.ToString ();

			digitObjects [digit] = transform.Find ("s" + digitIndex).gameObject;
			
			MeshFilter meshFilter = (MeshFilter)digitObjects [digit].GetComponent (typeof(MeshFilter));
			
			meshs [digit] = meshFilter.mesh;
			uvss [digit] = meshs [digit].uv;

			//cache them off since unity copies every time.
			defaultUVs [digit] = new Vector2[uvss [digit].Length];
			for (int offset = 0; offset < uvss[digit].Length; offset++) {
				defaultUVs [digit] [offset] = new Vector2 (uvss [digit] [offset].x, uvss [digit] [offset].y);
			}
		}
	}

	public void ShowScore(int theScore){

		string scoreString = theScore.ToString ();
		int[] intArray = new int[scoreString.Length];
		
		//parse all the digits out and store them in int array with the zero element being 
		// the right most number.
		for (int i = 0; i < scoreString.Length; i++) {
			string subString = scoreString.Substring (scoreString.Length-i-1, 1);
			intArray [i] = int.Parse(subString);
			
		}

		// Index 0 is the rightmost digit and goes on s1: for 58, s1 shifts by 8 times 0.051757812
		// = 0.414062496, and s2 shifts by 5 times that step.
		for (int i = 0; i < scoreString.Length; i++) {
			digitObjects [i].GetComponent<Renderer> ().enabled = true;
			
			int digitIndex = intArray [i];
			float shift = OFFSET * digitIndex;
			
			//shift the uvs for this digit mesh
			for (int offset = 0; offset < uvss[i].Length; offset++) {
				
				uvss [i] [offset] = new Vector2 (defaultUVs [i] [offset].x, defaultUVs [i] [offset].y);
				uvss [i] [offset] = new Vector2 (uvss [i] [offset].x + shift, uvss [i] [offset].y);
			}

			// Writing the rebuilt array back to the mesh applies the shift.
			meshs [i].uv = uvss [i];
		}
		// Digits above the number's length are hidden, so a shorter number leaves none behind.
		for (int i = scoreString.Length; i < digitCount; i++) {
			digitObjects [i].GetComponent<Renderer> ().enabled = false;
		}
	}
}
