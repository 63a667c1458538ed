/*
 * Slides the level-pack carousel 8.1 units per step along x and blends the floor and wall
 * materials toward each pack's colors. Start places the carousel from GameManager.boxSelected and
 * sets the scroll limits. Drag records the start and end values and resets p to 0, and Update then
 * advances p by 2 per second, so each slide takes half a second. The dir field works as a lock:
 * Drag is ignored until Update marks the slide finished.
 */
using UnityEngine;

public class boxSlider : MonoBehaviour {

	private string dir = "static";
	/// <summary>
	/// Interpolation progress from 0 to 1. Starting at 1 keeps Update idle until the first Drag.
	/// </summary>
	private float p = 1f;
	private Vector3 startPos;
	private Vector3 endPos;

	private GameObject floorCube;
	private GameObject wallCube;

	private Color startFloorColor;
	private Color endFloorColor;
	private Color startWallColor;
	private Color endWallColor;
	private Color startFloorSpec;
	private Color endFloorSpec;
	private Color startWallSpec;
	private Color endWallSpec;
	private Color setFloorSpec;
	private Color setWallSpec;

	private float maxScroll;
	private float minScroll;

	// Use this for initialization
	void Start () {
		// Update scales its step by Time.deltaTime, which a time scale of 0 would freeze, so the
		// scale is set to normal here.
		Time.timeScale = 1f;
		
		// Box 1 sits at x 0 and each later box 8.1 units further left. The endless box (-1) sits
		// at 8.1 to the right. Any other value, including 1, lands on box 1.
		if(GameManager.instance.boxSelected == 2){
			transform.position = new Vector3(-8.1f,0f,transform.position.z);
		}else if(GameManager.instance.boxSelected == 3){
			transform.position = new Vector3(-16.2f,0f,transform.position.z);
		}else if(GameManager.instance.boxSelected == 4){
			transform.position = new Vector3(-24.3f,0f,transform.position.z);
		}else if(GameManager.instance.boxSelected == -1){
			transform.position = new Vector3(8.1f,0f,transform.position.z);
		}else{
			transform.position = new Vector3(0f,0f,transform.position.z);
		}

		floorCube = this.transform.Find("floorCube").gameObject;
		wallCube = this.transform.Find("wallCube").gameObject;

		// Leftward scrolling stops at box 3 (x -16.2) until level 30 has stars, and at box 4 (x
		// -24.3) after that.
		if (GameManager.instance.LevelStars[30] == 0){
			maxScroll = -16.2f;
		}else{
			maxScroll = -24.3f;
		}
		if (GameManager.instance.LevelStars[20] == 0){
			minScroll = 8.1f;
		}else{
			minScroll = 8.1f;
		}
	}

	void Update () {
		if (p < 1f){

			p += 2f * Time.deltaTime;
			// On the final step the position snaps to endPos, so repeated 8.1 steps stay exact.
			// dir returns to static so Drag accepts input again.
			if (p >= 1f) {
				p = 1;

				dir = "static";
				transform.position = endPos;
				floorCube.GetComponent<Renderer>().sharedMaterial.color = endFloorColor;
				wallCube.GetComponent<Renderer>().sharedMaterial.color = endWallColor;
				floorCube.GetComponent<Renderer>().sharedMaterial.SetColor ("_SpecColor",endFloorSpec);
				wallCube.GetComponent<Renderer>().sharedMaterial.SetColor ("_SpecColor",endWallSpec);


			}else{

				transform.position = p * (endPos-startPos) + startPos;

				// sharedMaterial changes the material asset itself, so every renderer that uses it
				// takes the new color.
				floorCube.GetComponent<Renderer>().sharedMaterial.color = p * (endFloorColor-startFloorColor) + startFloorColor;
				wallCube.GetComponent<Renderer>().sharedMaterial.color = p * (endWallColor-startWallColor) + startWallColor;

				setFloorSpec = p * (endFloorSpec-startFloorSpec) + startFloorSpec;
				setWallSpec = p * (endWallSpec-startWallSpec) + startWallSpec;
				floorCube.GetComponent<Renderer>().sharedMaterial.SetColor ("_SpecColor",setFloorSpec);
				wallCube.GetComponent<Renderer>().sharedMaterial.SetColor ("_SpecColor",setWallSpec);
			}
		}
	}

	public void Drag(string indir){
		// Moving right raises x, so a right move is allowed only while x is below minScroll, that
		// is, while the carousel is not already on the endless box.
		if (indir == "right" && dir == "static"){
			if (transform.position.x < minScroll){
				p = 0f;
				dir = "right";
				startPos = transform.position;
				endPos = new Vector3 (transform.position.x+8.1f,transform.position.y,transform.position.z);

				startFloorColor = floorCube.GetComponent<Renderer>().sharedMaterial.color;
				startWallColor = wallCube.GetComponent<Renderer>().sharedMaterial.color;

				startFloorSpec = floorCube.GetComponent<Renderer>().sharedMaterial.GetColor("_SpecColor");
				startWallSpec = wallCube.GetComponent<Renderer>().sharedMaterial.GetColor("_SpecColor");

				// End colors are keyed by the rounded start x. Round(-8.1) is -8, so a right move
				// from box 2 ends on box 1's colors. A right move from x 0 ends on the endless
				// box, which uses the same colors. A start x that matches no case keeps the
				// previous end colors.
				if (Mathf.Round(startPos.x) == -8f){
					endFloorColor = new Color (0.7451f, 0.72941f, 0.8f);
					endWallColor = new Color (0.55f, 0.5294f, 0.62f);
					endFloorSpec = new Color (255f/255, 255f/255, 255f/255);
					endWallSpec = new Color (255f/255, 255f/255, 255f/255);
				}else if (Mathf.Round(startPos.x) == -16f){
					endFloorColor = new Color (0.157f, 0.149f, 0.162f);
					endWallColor = new Color (0.125f, 0.114f, 0.126f);
					endFloorSpec = new Color (0.407f, 0.4f, 0.407f);
					endWallSpec = new Color (0.265f, 0.256f, 0.265f);
				}else if (Mathf.Round(startPos.x) == -24f){
					endFloorColor = new Color (0.78431f, 0.592157f, 0.2f);
					endWallColor = new Color (0.78431f, 0.580392f, 0.1686274f);
					endFloorSpec = new Color (0.78431f, 0.619608f, 0.294117f);
					endWallSpec = new Color (0.78431f, 0.619608f, 0.294117f);
				}else if (Mathf.Round(startPos.x) == 0f){
					endFloorColor = new Color (0.7451f, 0.72941f, 0.8f);
					endWallColor = new Color (0.55f, 0.5294f, 0.62f);
					endFloorSpec = new Color (255f/255, 255f/255, 255f/255);
					endWallSpec = new Color (255f/255, 255f/255, 255f/255);
				}
			}
		}
		if (indir == "left" && dir == "static"){
			// Moving left lowers x, so a left move is allowed only while x is above maxScroll.
			if (transform.position.x > maxScroll){
				p = 0f;
				dir = "left";
				startPos = transform.position;
				endPos = new Vector3 (transform.position.x-8.1f,transform.position.y,transform.position.z);

				startFloorColor = floorCube.GetComponent<Renderer>().sharedMaterial.color;
				startWallColor = wallCube.GetComponent<Renderer>().sharedMaterial.color;

				startFloorSpec = floorCube.GetComponent<Renderer>().sharedMaterial.GetColor("_SpecColor");
				startWallSpec = wallCube.GetComponent<Renderer>().sharedMaterial.GetColor("_SpecColor");

				// Leftward moves use the same keying: from 0 the target is box 2, from -8 box 3,
				// from -16 box 4, and from 8 box 1.
				if (Mathf.Round(startPos.x) == 0f){
					endFloorColor = new Color (0.157f, 0.149f, 0.162f);
					endWallColor = new Color (0.125f, 0.114f, 0.126f);
					endFloorSpec = new Color (0.407f, 0.4f, 0.407f);
					endWallSpec = new Color (0.265f, 0.256f, 0.265f);
				}else if (Mathf.Round(startPos.x) == -8f){
					endFloorColor = new Color (0.78431f, 0.592157f, 0.2f);
					endWallColor = new Color (0.78431f, 0.580392f, 0.1686274f);
					endFloorSpec = new Color (0.78431f, 0.619608f, 0.294117f);
					endWallSpec = new Color (0.78431f, 0.619608f, 0.294117f);
				}else if (Mathf.Round(startPos.x) == -16f){
					endFloorColor = new Color (0.349f, 0.0392f, 0.0392f);
					endWallColor = new Color (0.349f, 0.0392f, 0.0392f);
					endFloorSpec = new Color (0.5f, 0.1098f, 0.1098f);
					endWallSpec = new Color (0.5f, 0.1098f, 0.1098f);
				}else if (Mathf.Round(startPos.x) == 8f){
					endFloorColor = new Color (0.7451f, 0.72941f, 0.8f);
					endWallColor = new Color (0.55f, 0.5294f, 0.62f);
					endFloorSpec = new Color (255f/255, 255f/255, 255f/255);
					endWallSpec = new Color (255f/255, 255f/255, 255f/255);
				}
			}
		}
	}
}
