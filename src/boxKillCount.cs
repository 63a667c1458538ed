/*
 * Shows a non-negative number of up to six digits on six child meshes named s1 to s6. Each digit
 * is drawn by sliding that mesh's UVs sideways by the digit's value times a fixed step.
 */
using UnityEngine;

public class boxKillCount : MonoBehaviour {
	/// <summary>
	/// UV step per digit value; for example, a 4 shifts by 4 × 0.051757812 = 0.207031248.
	/// </summary>
	private float OFFSET = 0.051757812f;
	
	GameObject[] digitObjects = new GameObject[6];
	Mesh[] meshs = new Mesh[6];
	Vector2[][] uvss = new Vector2[6][];
	Vector2[][] defaultUVs = new Vector2[6][];

	void Awake () {
		for(int i=1; i<7;i++) {
			string number = i.ToString();
			// Every digit starts hidden; ShowScore enables only the slots it writes to.
			GameObject grabable = this.transform.Find("s"+number).gameObject;
			grabable.GetComponent<Renderer>().enabled = false;
		}
		
		for(int i=0; i<6;i++) {
			int num = i+1;
			string number = num.ToString();
			digitObjects[i] = this.transform.Find("s"+number).gameObject;
			
			MeshFilter mf = (MeshFilter)digitObjects[i].GetComponent(typeof(MeshFilter));
			
			// MeshFilter.mesh hands back an instance owned by this filter, so later UV edits
			// change only this digit.
			meshs[i] = mf.mesh;
			uvss[i] = meshs[i].uv;
			
			// The untouched UVs are copied here so ShowScore can rebuild each offset from the
			// originals, without piling shifts on top of each other.
			defaultUVs[i] = new Vector2[uvss[i].Length];
			
			for(int g=0;g<uvss[i].Length;g++) {
				defaultUVs[i][g] = new Vector2(uvss[i][g].x,uvss[i][g].y);
			}
		}
	}
	
	/// <summary>
	/// The input must be between 0 and 999999: a minus sign fails int.Parse, and more than six
	/// digits overruns the six slots.
	/// </summary>
	public void ShowScore(int theScore) {
		string aString = theScore.ToString();
		int[] digits = new int[aString.Length];
		
		for(int i=0; i<aString.Length; i++)
		{
			// Digits are stored least significant first. For 407, digits becomes {7, 0, 4}, so s1
			// shows 7, s2 shows 0 and s3 shows 4.
			string temp = aString.Substring(aString.Length-i-1,1);
			digits[i] = int.Parse(temp);
		}
		
		for(int i=0; i<aString.Length; i++)
		{
			digitObjects[i].GetComponent<Renderer>().enabled = true;
			int curr_max = digits[i];
			
			float offsetX = OFFSET * curr_max;
			
			for(int g=0;g<uvss[i].Length;g++) {
				// Resetting from defaultUVs first makes repeated calls land on the same UVs for
				// the same digit.
				uvss[i][g] = new Vector2(defaultUVs[i][g].x,defaultUVs[i][g].y);
				uvss[i][g] = new Vector2(uvss[i][g].x+offsetX,uvss[i][g].y);
			}
			
			// The uv array must be assigned back to the mesh; editing uvss alone does not change
			// what is drawn.
			meshs[i].uv = uvss[i];
		}
	}
	
	private void shiftMeshDigit(float offsetX) {
		
	}
}
