/*
 * Shows a number of up to six digits on the digit meshes s1 to s6 by sliding each mesh's UVs along
 * a digit strip, and places either the score label or the cubes-score label depending on
 * boxSelected. Awake hides s2 to s6, picks the label and caches each mesh's starting UVs.
 * ShowScore rebuilds the UVs from that cache on every call, so shifts never build up.
 */
using UnityEngine;

public class scoreLives : MonoBehaviour
{

	private GameObject scoreText;
	private GameObject scoreCubeText;

	private float scorePosition;
	/// <summary>
	/// UV x distance between neighbouring digits on the texture; digit d shifts by d times this
	/// value.
	/// </summary>
	private float OFFSET = .029296875f;
	private GameObject[] digitObjects = new GameObject[6];
	private Mesh[] meshs = new Mesh[6];
	private Vector2[][] uvss = new Vector2[6][]; // active uvs 
	private Vector2[][] defaultUVs = new Vector2[6][]; // default starting uvs of the display's digits

	void Awake()
	{
		for (int digit = 2; digit <= 6; digit++) {

			string digitIndex = digit.ToString ();

			GameObject digitGO = transform.Find ("s" + digitIndex).gameObject;
			digitGO.GetComponent<Renderer> ().enabled = false;
		}

		scoreText = transform.Find ("score").gameObject;

		scoreCubeText = transform.Find ("cubes score").gameObject;

		// With boxSelected at 0 neither branch runs, and both labels keep their scene state.
		if (GameManager.instance.boxSelected > 0) {
			scoreText.GetComponent<Renderer> ().enabled = true;
			scoreCubeText.GetComponent<Renderer> ().enabled = false;
		} else if (GameManager.instance.boxSelected < 0) {
			scoreText.GetComponent<Renderer> ().enabled = false;
			scoreCubeText.GetComponent<Renderer> ().enabled = true;
		}

		for (int digit = 0; digit < 6; digit ++) {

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

		// The label moves down one step of 0.02624314 per extra digit: a three-digit score puts it
		// at y -0.1265028 - 0.05248628 = -0.17898908.
		scorePosition = scoreString.Length - 1;

		scorePosition = scorePosition * 0.02624314f;

		scoreText.transform.localPosition = new Vector3 (0.04f, -0.1265028f - scorePosition, 0.0f);
		scoreCubeText.transform.localPosition = new Vector3 (0.04f, -0.1265028f - scorePosition, 0.0f);

		// Digit i is shown on mesh s(i+1), so s1 holds the rightmost digit; for 407, s1 shifts by
		// 7 times OFFSET, s2 by 0 and s3 by 4 times OFFSET. Meshes beyond the score's length keep
		// whatever they showed before.
		for (int i = 0; i < scoreString.Length; i++) {
			digitObjects [i].GetComponent<Renderer> ().enabled = true;

			int digitIndex = intArray [i];
			float shift = OFFSET * digitIndex;

			//shift the uvs for this digit mesh
			for (int offset = 0; offset < uvss[i].Length; offset++) {

				uvss [i] [offset] = new Vector2 (defaultUVs [i] [offset].x, defaultUVs [i] [offset].y);
				uvss [i] [offset] = new Vector2 (uvss [i] [offset].x + shift, uvss [i] [offset].y);
			}

			// Assigning the array back is what updates the mesh; editing uvss alone changes
			// nothing on screen.
			meshs [i].uv = uvss [i];
		}
	}

	void shiftMeshDigit(float offsetX){
	}
}
