/*
 * Displays GameManager.instance.totalMoneyPoints using up to six digit meshes named s1 to s6, each
 * showing one digit by sliding its UV coordinates across a texture strip. Awake caches each mesh
 * with a copy of its starting UVs and clamps the total to 999999. ShowScore hides every digit,
 * reveals and shifts only as many as the number needs, and then saves the game.
 */
using UnityEngine;

public class moneyPoints : MonoBehaviour
{
	private GameObject comma1;
	
	private float OFFSET = 0.029296875f;
	private GameObject[] digitObjects = new GameObject[6];
	private Mesh[] meshs = new Mesh[6];
	private Vector2[][] uvss = new Vector2[6][];
	/// <summary>
	/// Untouched copies of each mesh's UVs; every shift starts from these, so offsets never add up
	/// across calls.
	/// </summary>
	private Vector2[][] defaultUVs = new Vector2[6][];

	void Awake()
	{			
		//make all the segSets disappear
		for(int i=1; i<=6; i++)
		{
			string newnum = i.ToString();
			GameObject obby = base.transform.Find("s"+newnum).gameObject;
			obby.GetComponent<Renderer>().enabled = false;	
		}
		
		//get the references
		for(int i=0; i<6; i++)
		{
			int newi = i+1;
			string newnum = newi.ToString();
			digitObjects[i] = base.transform.Find("s"+newnum).gameObject;

			MeshFilter meshy = (MeshFilter)digitObjects[i].GetComponent(typeof(MeshFilter));
			meshs[i] = meshy.mesh;
			uvss[i] = meshs[i].uv;
			defaultUVs[i] = new Vector2[uvss[i].Length];
			for (int k=0; k<uvss[i].Length; k++)
			{
				defaultUVs[i][k] = new Vector2(uvss[i][k].x, uvss[i][k].y);
			}
		}


		//cap all the money to 6 digits max
		if(GameManager.instance.totalMoneyPoints > 999999)
		{
			GameManager.instance.totalMoneyPoints = 999999;
		}

	}


	void Start()
	{
		ShowScore(GameManager.instance.totalMoneyPoints);
	}


	/// <summary>
	/// Expects a non-negative score of at most six digits. Digits are stored ones-first, so 4072
	/// becomes [2,7,0,4]: s1 shows 2 shifted by 2*OFFSET, s4 shows 4, and s5 and s6 stay hidden.
	/// </summary>
	public void ShowScore(int theScore)
	{
		//make all the segSets disappear
		for(int i=1; i<=6; i++)
		{
			string newnum = i.ToString();
			GameObject obby = base.transform.Find("s"+newnum).gameObject;
			obby.GetComponent<Renderer>().enabled = false;	
		}

		// convert the string to an array of single integers.
		string theString = theScore.ToString();
		int[] theIntDigits = new int[theString.Length];
		for (int i=0; i<theString.Length; i++)
		{
			string letter = theString.Substring (theString.Length - i - 1, 1);
			theIntDigits [i] = int.Parse (letter);
		}
		
		for (int j=0; j<theString.Length; j++)
		{
			digitObjects[j].GetComponent<Renderer>().enabled = true;
			
			//find the int value of the digit
			int inty = theIntDigits[j];
			//find how much to shift uv map
			float mod = OFFSET*inty;
			//shift uv map
			for (int k=0; k<uvss[j].Length; k++)
			{
				uvss[j][k] = new Vector2(defaultUVs[j][k].x, defaultUVs[j][k].y);
				uvss[j][k] = new Vector2(uvss[j][k].x+mod, uvss[j][k].y);
			}
			// Writing the array back is what changes the mesh; editing uvss alone has no visible
			// effect.
			meshs[j].uv = uvss[j];
		}

		//store in simple storage
		GameManager.instance.SaveGame();
		
		}

	void shiftMeshDigit(float offsetX)
	{
	}



}
