/*
 * Recolours the room's floor, right wall and front wall, plus one extra prop that depends on the
 * scene, once at Start. The palette is picked from GameManager's boxSelected and currentLevel.
 * Start first finds the child objects, then walks an if/else chain where the first matching case
 * wins. Each case sets both the main colour and the shader's _SpecColor on every surface it
 * touches. The extra prop is the spherePanel base in LevelSelect and LevelSelectEndless, and the
 * achievements pad in BoxSelect; any other scene recolours only the three room surfaces.
 */
using UnityEngine;

public class wallColor : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector. When true and boxSelected is 1, the first branch applies the default
	/// palette whatever currentLevel is, so levels 3, 4, 5, 8 and 10 do not get their variant.
	/// </summary>
	public bool isDefaultColor = false;
	
	/// <summary>
	/// The three room surfaces are children of this object, found by name in Start. A missing child
	/// makes Find return null, and the .gameObject access then throws.
	/// </summary>
	GameObject floorMain;
	GameObject wallRight;
	GameObject wallFront;
	/// <summary>
	/// Assigned only in LevelSelect or LevelSelectEndless, and read only under that same scene
	/// test, so its null value in other scenes is never dereferenced.
	/// </summary>
	GameObject baseGO;
	/// <summary>
	/// Assigned only in BoxSelect and read only under the matching BoxSelect test.
	/// </summary>
	GameObject achPad;
	
	
	void Start () {
		// These lookups must finish before the colour chain, because every branch below writes to
		// these objects.
		floorMain = this.transform.Find("floorMain").gameObject;
		wallRight = this.transform.Find("wallRight").gameObject;
		wallFront = this.transform.Find("wallFront").gameObject;
		// The extra prop is looked up by the path given. These two scene tests are repeated inside
		// every branch, which keeps each branch from touching a prop that was never found.
		if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless")
			baseGO = this.transform.Find("/spherePanel/base").gameObject;
		else if(Application.loadedLevelName == "BoxSelect")
			achPad = this.transform.Find("/achievements/achPed").gameObject;

		// sharedMaterial changes the material asset itself rather than a per-renderer copy. Every
		// renderer using that material changes too, and the colour stays until something sets it
		// again.
		if(isDefaultColor && GameManager.instance.boxSelected == 1) {
			floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.7451f,0.72941f,0.8f);
			wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
			wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
			floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
				// Each branch recolours exactly one extra prop, chosen by the same scene test used
				// when it was looked up.
				baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
				baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			}
			else if(Application.loadedLevelName == "BoxSelect") {
				achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
				achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			}
		}
		else if(GameManager.instance.boxSelected == 1 || GameManager.instance.boxSelected == 0) {
			
			// Reached for box 0, or for box 1 with isDefaultColor off. Levels 3, 4, 5, 8 and 10
			// get a variant with a lower blue channel. For example, box 0 at level 8 gives the
			// floor (0.7451, 0.72941, 0.776471) and the walls (0.55, 0.5294, 0.588235).
			if(GameManager.instance.currentLevel == 3 || GameManager.instance.currentLevel == 4 || 
			   GameManager.instance.currentLevel == 5 || GameManager.instance.currentLevel == 8 || GameManager.instance.currentLevel == 10) {
				floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.7451f,0.72941f,0.776471f);
				wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.588235f);
				wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.588235f);
				floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
				// In this variant only the walls and the extra prop drop to a 0.65 grey specular;
				// the floor keeps a white specular.
				wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.65f, 0.65f, 0.65f));
				wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.65f, 0.65f, 0.65f));
				
				if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
					baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.588235f);
					baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.65f, 0.65f, 0.65f));
				}
				else if(Application.loadedLevelName == "BoxSelect") {
					achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.588235f);
					achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.65f, 0.65f, 0.65f));
				}
			}
			else {
				// Every other level for boxes 0 and 1 gets exactly the values used by the
				// isDefaultColor branch.
				floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.7451f,0.72941f,0.8f);
				wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
				wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
				floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
				wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
				wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
				
				if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
					baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
					baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
				}
				else if(Application.loadedLevelName == "BoxSelect") {
					achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
					achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
				}
			}
		}
		else if(GameManager.instance.boxSelected == 2) {
			// Box 2 uses the same values as the boxSelected -1, level 2 case further down. Floor
			// and walls differ slightly here, as they do in the lighter palettes.
			floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.157f,0.149f,0.162f);
			wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.125f,0.114f,0.126f);
			wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.125f,0.114f,0.126f);
			floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.407f,0.4f,0.407f));
			wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.265f,0.256f,0.265f));
			wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.265f,0.256f,0.265f));
			
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
				baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.125f,0.114f,0.126f);
				baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.265f,0.256f,0.265f));
			}
			else if(Application.loadedLevelName == "BoxSelect") {
				achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(0.125f,0.114f,0.126f);
				achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.265f,0.256f,0.265f));
			}
		}
		else if(GameManager.instance.boxSelected == 3) {
			// Box 3 matches the boxSelected -1, level 3 case, with one exception: the spherePanel
			// base's red channel is 0.88431 here instead of 0.78431.
			floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.78431f,0.592157f,0.2f);
			wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.78431f,0.580392f,0.1686274f);
			wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.78431f,0.580392f,0.1686274f);
			floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.78431f,0.619608f,0.294117f));
			wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.78431f,0.619608f,0.294117f));
			wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.78431f,0.619608f,0.294117f));
			
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
				baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.88431f, 0.580392f, 0.1686274f);
				baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.78431f, 0.419608f, 0.294117f));
			}
			else if(Application.loadedLevelName == "BoxSelect") {
				// The BoxSelect pad gets its own brighter colour and specular rather than the
				// room's values. The level 3 case repeats these values.
				achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(1.0f,0.7578125f, 0.296875f);
				achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1.0f,0.64453125f,0.1328125f));
			}
		}
		else if(GameManager.instance.boxSelected == 4) {
			// Box 4 gives the floor, both walls and the extra prop one identical colour and one
			// identical specular, unlike the other palettes where floor and walls differ.
			floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.349f, 0.0392f,0.0392f);
			wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.349f, 0.0392f,0.0392f);
			wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.349f, 0.0392f,0.0392f);
			floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.5f,0.1098f,0.1098f));
			wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.5f, 0.1098f, 0.1098f));
			wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.5f, 0.1098f, 0.1098f));
			
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
				baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.349f, 0.0392f, 0.0392f);
				baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.5f, 0.1098f, 0.1098f));
			}
			else if(Application.loadedLevelName == "BoxSelect") {
				achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(0.349f, 0.0392f, 0.0392f);
				achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.5f, 0.1098f, 0.1098f));
			}
		}
		else if(GameManager.instance.boxSelected == -1 && GameManager.instance.currentLevel == 1) {
			// With boxSelected -1 the palette depends on currentLevel alone, and level 1 repeats
			// the default values. Any combination that reaches no branch, such as -1 with level 4
			// or a box above 4, leaves the shared materials with whatever colour they last had.
			floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.7451f,0.72941f,0.8f);
			wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
			wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
			floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
				baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
				baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			}
			else if(Application.loadedLevelName == "BoxSelect") {
				achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(0.55f,0.5294f,0.62f);
				achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1,1,1));
			}
		}
		else if(GameManager.instance.boxSelected == -1 && GameManager.instance.currentLevel == 2) {
			// Level 2 here repeats the box 2 values exactly.
			floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.157f,0.149f,0.162f);
			wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.125f,0.114f,0.126f);
			wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.125f,0.114f,0.126f);
			floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.407f,0.4f,0.407f));
			wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.265f,0.256f,0.265f));
			wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.265f,0.256f,0.265f));
			
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
				baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.125f,0.114f,0.126f);
				baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.265f,0.256f,0.265f));
			}
			else if(Application.loadedLevelName == "BoxSelect") {
				achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(0.125f,0.114f,0.126f);
				achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.265f,0.256f,0.265f));
			}
		}
		else if(GameManager.instance.boxSelected == -1 && GameManager.instance.currentLevel == 3) {
			// Level 3 here repeats the box 3 values, except for the spherePanel base. Boxes 0 and
			// 1 at level 3 are caught by the earlier variant branch, so this case applies only
			// with -1.
			floorMain.GetComponent<Renderer>().sharedMaterial.color = new Color(0.78431f,0.592157f,0.2f);
			wallRight.GetComponent<Renderer>().sharedMaterial.color = new Color(0.78431f,0.580392f,0.1686274f);
			wallFront.GetComponent<Renderer>().sharedMaterial.color = new Color(0.78431f,0.580392f,0.1686274f);
			floorMain.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.78431f,0.619608f,0.294117f));
			wallRight.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.78431f,0.619608f,0.294117f));
			wallFront.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.78431f,0.619608f,0.294117f));
			
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
				baseGO.GetComponent<Renderer>().sharedMaterial.color = new Color(0.78431f, 0.580392f, 0.1686274f);
				baseGO.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(0.78431f, 0.419608f, 0.294117f));
			}
			else if(Application.loadedLevelName == "BoxSelect") {
				achPad.GetComponent<Renderer>().sharedMaterial.color = new Color(1.0f,0.7578125f, 0.296875f);
				achPad.GetComponent<Renderer>().sharedMaterial.SetColor("_SpecColor",new Color(1.0f,0.64453125f,0.1328125f));
			}
		}
	}
	
}
