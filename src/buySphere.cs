/*
 * Drives one shop button, configured entirely by its GameObject name. Start reads that sphere's
 * saved count or level from GameManager, sets the costs and text, and picks the button's icon by
 * shifting its mesh UVs. Touching a locked button fills the shared confirmation panel and, when
 * points suffice, hands this button to buyConfirm on the confirm button. Touching an unlocked
 * button buys one sphere on the spot. updateCount saves counts to GameManager and redraws the
 * count quad, and UpdateMoney refreshes the points display. Start must run first, because every
 * other method uses the references and UV copies it caches.
 */
using UnityEngine;
using UnityEngine.UI;

public class buySphere : MonoBehaviour {

	/// <summary>
	/// For buttonNormal this holds the splitter level (1, 2 or 3); for the other buttons it holds
	/// the owned count, and a negative value sends touches to the unlock prompt.
	/// </summary>
	private int sphereCount; 

	private Mesh mesh1; 
	private Vector2[] uvs1; 
	/// <summary>
	/// An untouched copy of mesh1's UVs; updateCount always offsets from it, so repeated calls
	/// never accumulate.
	/// </summary>
	private Vector2[] defaultUVs1; 

	private Mesh mesh2; 
	private Vector2[] uvs2; 
	/// <summary>
	/// An untouched copy of this button's UVs, which ShiftMesh rebuilds from in the same way.
	/// </summary>
	private Vector2[] defaultUVs2; 

	/// <summary>
	/// Step sizes for UV shifts: updateCount moves the count quad in steps of OFFSET, and ShiftMesh
	/// moves the button's own icon in steps of OFFSET2.
	/// </summary>
	private float OFFSET = 29.296875f / 1000; 
	private float OFFSET2 = 99.609375f / 1000;

	private Vector3 offScreen = new Vector3(50f, 50f, -2.5f);
	private Vector3 confirmBoxesPos = new Vector3(0f, 0f, -2.5f);
	private Vector3 posOn = new Vector3 (-0.223f, 0.302f, -1.94f);
	private Vector3 posOff = new Vector3 (-0.223f, -1f, -6f);

	private GameObject confirmBox;
	private GameObject confirmBoxes;
	private GameObject confirmBoxesTextGO; 
	private GameObject[] sphereIcons; 
	/// <summary>
	/// Index into sphereIcons for the icon shown in the confirmation panel; buttonNormal leaves it
	/// at 0.
	/// </summary>
	private int thisIndex; 
	private GameObject buttonConfirmGO;
	private GameObject buttonCancelGO;

	private GameObject textHeaderGO;
	private GameObject textBodyGO;
	private GameObject textPromptGO;
	private string headerText;
	private string bodyText;

	private GameObject moneyPointsGO;
	private moneyPoints MP;

	/// <summary>
	/// confirmBoxMove compares the points total against unlockCost, while OnTouchEnd deducts
	/// buyCost for each sphere bought.
	/// </summary>
	private int unlockCost; 
	private int buyCost; 

	private Vector3 leftPos;
	private Vector3 rightPos;

	// Use this for initialization
	void Start () {

		// The order here fixes the thisIndex values: 2 Splode, 3 Heavy, 4 Homing, 5 Slow, 6 Decoy.
		// If a child is missing, Find returns null and .gameObject throws.
		sphereIcons = new GameObject[7]; 

		sphereIcons[0] = transform.parent.parent.Find ("confirmBoxes").Find ("confirmBoxSplitter3").gameObject; 
		sphereIcons[1] = transform.parent.parent.Find ("confirmBoxes").Find ("confirmBoxSplitter5").gameObject;
		sphereIcons[2] = transform.parent.parent.Find ("confirmBoxes").Find ("confirmBoxSplode").gameObject;
		sphereIcons[3] = transform.parent.parent.Find ("confirmBoxes").Find ("confirmBoxHeavy").gameObject;
		sphereIcons[4] = transform.parent.parent.Find ("confirmBoxes").Find ("confirmBoxHoming").gameObject;
		sphereIcons[5] = transform.parent.parent.Find ("confirmBoxes").Find ("confirmBoxSlow").gameObject;
		sphereIcons[6] = transform.parent.parent.Find ("confirmBoxes").Find ("confirmBoxDecoy").gameObject;

		// turn them all off 
		foreach( GameObject go in sphereIcons){
			go.SetActive (false); 
		}

		// Both buttons start parked at posOff, out of view, until confirmBoxMove brings the
		// confirm button to posOn.
		buttonConfirmGO = transform.parent.parent.Find ("buttonConfirm").gameObject; 
		buttonCancelGO = transform.parent.parent.Find ("buttonCancel").gameObject; 

		buttonConfirmGO.transform.localPosition = posOff; 
		buttonCancelGO.transform.localPosition = posOff; 

		textHeaderGO = GameObject.Find ("textHeader_a");
		textBodyGO = GameObject.Find ("textBody_a");
		textPromptGO = GameObject.Find ("textPrompt");

		textHeaderGO.GetComponent <Text> ().text = string.Empty; 
		textBodyGO.GetComponent <Text> ().text = string.Empty; 
		textPromptGO.GetComponent <Text> ().text = string.Empty; 

		// UV stuff 
		
		MeshFilter meshFilter2 = (MeshFilter)gameObject.GetComponent(typeof(MeshFilter));
		// MeshFilter.mesh gives this button its own mesh instance, so UV edits stay local to it;
		// Mesh.uv returns a copy, so changes only take effect when assigned back.
		mesh2 = meshFilter2.mesh;
		uvs2 = mesh2.uv;
		
		// This copy must exist before the name branches below, because ShiftMesh reads
		// defaultUVs2.
		defaultUVs2 = new Vector2[uvs2.Length];
		for (var i = 0; i < uvs2.Length; i++) {
			defaultUVs2[i] = new Vector2(uvs2[i].x, uvs2[i].y);
		}

		
		//Normal
		if(gameObject.name == "buttonNormal"){

			// For Normal, the values set here cover level 1; OnTouchEnd swaps in the level-2 text
			// and cost.
			sphereCount = GameManager.instance.sphereNormalLevel; 
			changeNormalButton(sphereCount); 

			unlockCost = 15000; 

			headerText = "The Splitter";
			bodyText = "Hit 'A' WHEN IN FLIGHT TO SPLIT INTO 3 NORMAL " +
				"SPHERES."; 


			// Example: 9 * OFFSET2 ≈ 0.896 across and -1 * OFFSET2 ≈ -0.0996 down selects this
			// button's icon.
			ShiftMesh((9 * OFFSET2), ( -1 * OFFSET2));
		}

		//Heavy
		else if(gameObject.name == "buttonHeavy"){

			sphereCount = GameManager.instance.sphereHeavyCount; 

			unlockCost = 9000; 
			buyCost = 900;
			
			thisIndex = 3; 
			headerText = "The Heavy Sphere";
			bodyText = "TWICE THE DAMAGE AND BOWLS THROUGH MULTIPLE ENEMIES.";

			ShiftMesh(7 * OFFSET2, (-3 * OFFSET2));
		}

		//Boom
		else if(gameObject.name == "buttonSplode"){
			
			sphereCount = GameManager.instance.sphereBoomCount; 
			
			unlockCost = 8000; 
			buyCost = 800;

			thisIndex = 2; 
			headerText = "The Boom Sphere";
			bodyText = "EXPLODES ON CONTACT OR Hit 'A' IN FLIGHT TO DETONATE.";

			ShiftMesh(8 * OFFSET2, (-2 * OFFSET2));
		}

		//Homing
		else if(gameObject.name == "buttonHoming"){

			sphereCount = GameManager.instance.sphereHomingCount; 

			unlockCost = 18000; 
			buyCost = 1800; 
			
			thisIndex = 4; 
			headerText = "The Homing Sphere";
			bodyText = "LOCKS ON TO THE NEAREST ENEMY AND EXPLODES ON CONTACT.";

			ShiftMesh(6 * OFFSET2, (-4 * OFFSET2));
		}

		//Ice
		else if(gameObject.name == "buttonSlow"){
			
			sphereCount = GameManager.instance.sphereIceCount; 
			unlockCost = 21000; 
			buyCost = 2100; 

			thisIndex = 5; 
			headerText = "The Ice Sphere";
			bodyText = "CREATES AN ICY PATCH TO SLOW CUBES, " +
				"PUT OUT FIRES AND SHOW GHOSTS.";

			ShiftMesh(5 * OFFSET2, (-5 * OFFSET2));
		}
		
		//Decoy
		else if(gameObject.name == "buttonDecoy"){
						
			sphereCount = GameManager.instance.sphereDecoyCount; 
			unlockCost = 50000; 
			buyCost = 5000; 

			thisIndex = 6; 
			headerText = "The Decoy";
			bodyText = "ENEMIES ARE ATTRACTED TO THE DECOY . . . " +
				"UNTIL SHE EXPLODES."; 

			ShiftMesh(4 * OFFSET2, (-6 * OFFSET2));
		}

		// The count quad's UVs are cached only here, so updateCount cannot run any earlier in
		// Start.
		GameObject scoreQuad = transform.Find ("sphereCount").gameObject; 

		MeshFilter meshFilter = (MeshFilter)scoreQuad.GetComponent(typeof(MeshFilter));
		mesh1 = meshFilter.mesh;
		uvs1 = mesh1.uv;

		defaultUVs1 = new Vector2[uvs1.Length];
		for (var i = 0; i < uvs1.Length; i++) {
			defaultUVs1[i] = new Vector2(uvs1[i].x, uvs1[i].y);
		}

		// Normal already set its look through changeNormalButton and has no count display.
		if(gameObject.name != "buttonNormal"){
			changeButton(sphereCount); 
		}

		// Locked buttons are skipped. For the rest, updateCount writes the value back to
		// GameManager, which here is the same value just read.
		if(sphereCount >= 0 && gameObject.name != "buttonNormal"){
			// update the count 
			updateCount(sphereCount); 
		}

		confirmBoxes = transform.parent.parent.Find ("confirmBoxes").gameObject; 
		confirmBoxesTextGO = GameObject.FindGameObjectWithTag ("confirmBoxesText");

		Vector3 tmpPos = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, 0.5f));
		leftPos = new Vector3(tmpPos.x, 1.085f, -2.5f); 

		Vector3 tmpPos2 = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, 0.5f));
		rightPos = new Vector3(tmpPos2.x, 1.085f, -2.5f); 

		moneyPointsGO = transform.parent.Find ("moneyPoints").gameObject; 
		// MP must be set before any purchase calls UpdateMoney.
		MP = (moneyPoints)moneyPointsGO.GetComponent("moneyPoints"); 

	}

	/// <summary>
	/// Each UV is rebuilt from defaultUVs2 plus the offset, so the result depends only on the
	/// latest call, not on earlier shifts.
	/// </summary>
	void ShiftMesh(float xOffset, float yOffset){
		
		for (var i = 0; i < uvs2.Length; i++) {
			uvs2[i] = new Vector2(defaultUVs2[i].x, defaultUVs2[i].y);
			uvs2[i] = new Vector2(uvs2[i].x  + xOffset, uvs2[i].y  + yOffset);
		}
		mesh2.uv = uvs2; 
	}
	
	void OnTouchStart () {
		// press animation 
		GetComponent <Animation> ().Rewind(); 
		GetComponent <Animation> ().Play(); 
	}

	void OnTouchEnd () {

		//Normal
		if(gameObject.name == "buttonNormal"){

			// Level 3 or above is fully upgraded and only plays the cancel sound. The check uses
			// the cached level, while the switch below uses a fresh read from GameManager.
			if(sphereCount < 3){ 
				AudioManager.instance.playButtonSound(); 
				sphereCount = GameManager.instance.sphereNormalLevel; 


				switch(sphereCount){
				
				// Level 1 offers the upgrade at the cost and text set in Start: 15000 points,
				// three spheres.
				case 1: 
					confirmBoxMove(1); 
					break; 
					
				// Level 2 swaps in the five-sphere text and icon and a 40000 cost before opening the
				// panel; any other level falls through with no action.
				case 2:
					headerText = "The Splitter";
					bodyText = "Hit 'A' WHEN IN FLIGHT TO SPLIT INTO 5 NORMAL " +
						"SPHERES."; 
					unlockCost = 40000; 
					thisIndex = 1; 
					confirmBoxMove(1); 
					break; 
					
				}
			}

			else{

				AudioManager.instance.playButtonCancelSound(); 
			}


		}

		//the other 5 buttons
		else if (sphereCount < 0){
			
			// purchase the sphere  
			AudioManager.instance.playButtonSound(); 
			confirmBoxMove(1); 
		}

		else{

			// For an owned sphere, one is bought at once if affordable. Example: Heavy with 1000
			// points and buyCost 900 leaves 100 points and raises the count by one, which
			// updateCount saves.
			int tmpCost = buyCost; 
			if(GameManager.instance.totalMoneyPoints >= tmpCost){ 
				AudioManager.instance.playBuySound(); 
				GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints - tmpCost; 
				sphereCount+= 1; 
				updateCount(sphereCount); 
				UpdateMoney(); 
			}
			
			else{
				
				AudioManager.instance.playButtonCancelSound(); 
			}
		}

		// This is set after every branch, the cancel-sound ones included; closeConfirm clears it.
		mainCamera.isBuyOn = true; 
	}
	
	void OnTouchDrag () {

	}

	void GazeOn(){

		// Renderer.material makes a per-renderer copy, so the tint affects only this button: 0.75
		// grey while gazed at, 0.5 in GazeOff.
		GetComponent <Renderer> ().material.SetColor ("_TintColor", new Color (0.75f, 0.75f, 0.75f));

		// buttonNormal also has two splitter children, which are tinted to match.
		if(transform.name == "buttonNormal"){

			GameObject splitter = transform.Find ("buttonNormalSplitter").gameObject; 
			GameObject splitter2 = transform.Find ("buttonNormalSplitter2").gameObject; 

			splitter.GetComponent <Renderer> ().material.SetColor ("_TintColor", new Color (0.75f, 0.75f, 0.75f));
			splitter2.GetComponent <Renderer> ().material.SetColor ("_TintColor", new Color (0.75f, 0.75f, 0.75f));
		} 
	}

	void GazeOff(){
		
		GetComponent <Renderer> ().material.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f));

		if(transform.name == "buttonNormal"){
			
			GameObject splitter = transform.Find ("buttonNormalSplitter").gameObject; 
			GameObject splitter2 = transform.Find ("buttonNormalSplitter2").gameObject; 
			
			splitter.GetComponent <Renderer> ().material.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f));
			splitter2.GetComponent <Renderer> ().material.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f));
		} 
	}
	
	/// <summary>
	/// Level 1 shows one splitter and the first padlock. Level 2 shows both splitters and the
	/// second padlock. Level 3 shows the count and price and moves the padlock to y -50. Other
	/// values change nothing. Parts are hidden by moving them to y -50 rather than by disabling
	/// them.
	/// </summary>
	public void changeNormalButton(int theCount){ 


		if(theCount == 1){
			// turn off the splitter2 & position
			transform.Find ("buttonNormalSplitter").gameObject.GetComponent <Renderer> ().enabled = true; 
			transform.Find ("buttonNormalSplitter2").gameObject.GetComponent <Renderer> ().enabled = false; 
			transform.Find ("sphereCount").gameObject.GetComponent <Renderer> ().enabled = false; 

			Transform t1 = transform.Find ("buyPrice"); 
			t1.localPosition = new Vector3(t1.localPosition.x, -50f, 0f);

			// draw the padlock
			transform.Find("unlock/unlockBlue").gameObject.GetComponent <Renderer>().enabled = true; 	
			transform.Find("unlock/unlockBlue2").gameObject.GetComponent <Renderer>().enabled = false;
		}

		else if (theCount == 2){

			// turn on the splitter2 & position
			transform.Find ("buttonNormalSplitter").gameObject.GetComponent <Renderer> ().enabled = true; 
			transform.Find ("buttonNormalSplitter2").gameObject.GetComponent <Renderer> ().enabled = true; 
			transform.Find ("sphereCount").gameObject.GetComponent <Renderer> ().enabled = false; 

			Transform t2 = transform.Find ("buyPrice"); 
			t2.localPosition = new Vector3(t2.localPosition.x, -50f, 0f);
			
			// draw the padlock
			transform.Find("unlock/unlockBlue").gameObject.GetComponent <Renderer>().enabled = false; 	
			transform.Find("unlock/unlockBlue2").gameObject.GetComponent <Renderer>().enabled = true;
		}

		else if (theCount == 3){

			// turn on the splitter2 & position
			transform.Find ("buttonNormalSplitter").gameObject.GetComponent <Renderer> ().enabled = true; 
			transform.Find ("buttonNormalSplitter2").gameObject.GetComponent <Renderer> ().enabled = true; 
			transform.Find ("sphereCount").gameObject.GetComponent <Renderer> ().enabled = true; 
			
			Transform t3 = transform.Find ("buyPrice"); 
			t3.localPosition = new Vector3(0f, 0f, 0f);
			
			// lower the padlock
			Transform t4 = transform.Find ("unlock"); 
			t4.localPosition = new Vector3(t4.localPosition.x, -50f, 0f);
		}
	}

	/// <summary>
	/// -1 lowers the price out of view and raises the unlock graphic. 0 or more shows the count and
	/// price and drops the unlock graphic. Values below -1 leave the button unchanged.
	/// </summary>
	public void changeButton(int theCount){ 

		if(theCount == -1){
			// hide count 
			transform.Find ("sphereCount").gameObject.GetComponent <Renderer> ().enabled = false; 
			
			Transform t1 = transform.Find ("buyPrice"); 
			t1.localPosition = new Vector3(t1.localPosition.x, -50f, 0f) ;
			
			// show the unlocker & position
			Transform t2 = transform.Find ("unlock"); 
			t2.localPosition = new Vector3(t2.localPosition.x, 0f, 0f);
		}

		else if (theCount >= 0){
			// show count 
			transform.Find ("sphereCount").gameObject.GetComponent <Renderer> ().enabled = true; 
			
			// raise the price
			Transform t3 = transform.Find ("buyPrice"); 
			t3.localPosition = new Vector3(t3.localPosition.x, 0f, 0f);
			
			// drop the unlockb 
			Transform t4 = transform.Find ("unlock"); 
			t4.localPosition = new Vector3(t4.localPosition.x, -50f, 0f);
		}
	}

	/// <summary>
	/// yOffset picks a step per sphere type, from Heavy at -3 to Decoy at -6, but a count of 0 uses
	/// 0. xOffset moves theCount steps, capped at 10. Example: Homing with 4 gives (4 * OFFSET, -4
	/// * OFFSET); with 12 it gives (10 * OFFSET, -4 * OFFSET).
	/// </summary>
	public void updateCount(int theCount){

		float xOffset = 0; 
		float yOffset = 0; 

		sphereCount = theCount; 

		if(gameObject.name == "buttonHeavy"){
			GameManager.instance.sphereHeavyCount = sphereCount; 
			yOffset = OFFSET * -3; 
		}

		else if(gameObject.name == "buttonSplode"){
			GameManager.instance.sphereBoomCount = sphereCount; 
			yOffset = OFFSET * -2; 
		}
		
		else if(gameObject.name == "buttonHoming"){
			GameManager.instance.sphereHomingCount = sphereCount; 
			yOffset = OFFSET * -4; 
		}
		
		else if(gameObject.name == "buttonSlow"){
			GameManager.instance.sphereIceCount = sphereCount; 
			yOffset = OFFSET * -5; 
		}

		else if(gameObject.name == "buttonDecoy"){
			GameManager.instance.sphereDecoyCount = sphereCount; 
			yOffset = OFFSET * -6; 
		}


		if(sphereCount == 0){
			yOffset = 0; 
		}

		if(theCount < 10){
			xOffset = OFFSET * theCount; 
		}
		
		else {
			xOffset = OFFSET * 10; 
		}
				
		for (var i = 0; i < uvs1.Length; i++) {
			uvs1[i] = new Vector2(defaultUVs1[i].x, defaultUVs1[i].y);
			uvs1[i] = new Vector2(uvs1[i].x  + xOffset, uvs1[i].y  + yOffset);
		}
		mesh1.uv = uvs1; 
	}

	/// <summary>
	/// 0 does nothing. 1 fills the shared panel with this button's text and icon. The confirm
	/// button is first reset off screen, so an earlier button's state doesn't linger. It comes back
	/// on screen only when totalMoneyPoints ≥ unlockCost, with pushedButton pointing at this
	/// button.
	/// </summary>
	public void confirmBoxMove (int onScreen){

		if(onScreen == 0){

		}

		else if(onScreen == 1){

		
			foreach( GameObject go in sphereIcons){
				
				go.SetActive (false); 
				

			}

			buttonConfirmGO.transform.localPosition = posOff; 

			textHeaderGO.GetComponent <Text> ().text = headerText; 
			textBodyGO.GetComponent <Text> ().text = bodyText; 
			
			sphereIcons[thisIndex].SetActive (true); 

			if (GameManager.instance.totalMoneyPoints >= unlockCost) {
				textPromptGO.GetComponent <Text> ().text = "Buy?"; 
				buttonConfirmGO.transform.localPosition = posOn; 

				buyConfirm thisBB = (buyConfirm)buttonConfirmGO.GetComponent ("buyConfirm"); 
				thisBB.pushedButton = gameObject;
			}

			else {
				
				textPromptGO.GetComponent <Text> ().text = "Can't AfforD"; 

			}

		}

	}

	public void UpdateMoney () {

		// Redraws the points display from GameManager's total, which OnTouchEnd has already
		// reduced.
		MP.ShowScore (GameManager.instance.totalMoneyPoints);
	}
}
