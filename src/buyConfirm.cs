/*
 * Completes a shop purchase when touched, using pushedButton's name to pick the sphere type. Each
 * branch raises that type's count or level in GameManager, deducts its price and refreshes the
 * button's buySphere display. It also shows the linked achievement unless that achievement's flag
 * is already 1. Every release, matched or not, then plays the buy sound, clears the prompt text,
 * saves through GameManager.SaveGame and moves this box to posOff. Gaze on and off switch the tint
 * between 0.7 and 0.5 grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class buyConfirm : MonoBehaviour {
	
	/// <summary>
	/// Must be set before a touch; its name is compared against six exact button names, and its
	/// buySphere component receives the display updates.
	/// </summary>
	public GameObject pushedButton;
	
	GameObject confirmBoxesTextGO;
	
	GameObject achievementGO;
	achieve AC;
	
	/// <summary>
	/// The local position this box is moved to after each confirmation.
	/// </summary>
	Vector3 posOff = new Vector3(-0.223f,-1.0f,-6.0f);
	
	void Start () {
		// Both tagged objects must exist when Start runs; otherwise AC stays unset and the first
		// matched purchase throws.
		confirmBoxesTextGO = GameObject.FindGameObjectWithTag("confirmBoxesText");
		achievementGO = GameObject.FindGameObjectWithTag("achievement");
		
		AC = (achieve)achievementGO.GetComponent("achieve");
	}
	
	void OnTouchStart() {
	}
	
	void OnTouchEnd() {
		
		if(pushedButton.name == "buttonNormal") {
			GameManager.instance.sphereNormalLevel++;
			
			// The level is raised before the price check. The purchase that makes the level 2
			// costs 15000, and every later one costs 40000; for example, going from level 2 to 3
			// deducts 40000.
			if(GameManager.instance.sphereNormalLevel == 2)
				GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints - 15000;
			else
				GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints - 40000;
			
			buySphere buyS = (buySphere)pushedButton.GetComponent("buySphere");
			buyS.changeNormalButton(GameManager.instance.sphereNormalLevel);
			buyS.UpdateMoney();
			
			// Each sphere type has its own achievement index: normal 6, splode 1, heavy 2, homing
			// 3, slow 4, decoy 5.
			if(GameManager.instance.Achievements[6] != 1)
				AC.showAchievement(6);
		}
		else if(pushedButton.name == "buttonHeavy") {
			GameManager.instance.sphereHeavyCount++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints - 9000;
			
			buySphere buyS = (buySphere)pushedButton.GetComponent("buySphere");
			// The other sphere types pass their new count both to changeButton and to updateCount,
			// while the normal sphere passes its level to changeNormalButton.
			buyS.changeButton(GameManager.instance.sphereHeavyCount);
			buyS.updateCount(GameManager.instance.sphereHeavyCount);
			buyS.UpdateMoney();
			
			if(GameManager.instance.Achievements[2] != 1)
				AC.showAchievement(2);
		}
		else if(pushedButton.name == "buttonSplode") {
			GameManager.instance.sphereBoomCount++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints - 8000;
			
			buySphere buyS = (buySphere)pushedButton.GetComponent("buySphere");
			buyS.changeButton(GameManager.instance.sphereBoomCount);
			buyS.updateCount(GameManager.instance.sphereBoomCount);
			buyS.UpdateMoney();
			
			if(GameManager.instance.Achievements[1] != 1)
				AC.showAchievement(1);
		}
		else if(pushedButton.name == "buttonHoming") {
			GameManager.instance.sphereHomingCount++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints - 18000;
			
			buySphere buyS = (buySphere)pushedButton.GetComponent("buySphere");
			buyS.changeButton(GameManager.instance.sphereHomingCount);
			buyS.updateCount(GameManager.instance.sphereHomingCount);
			buyS.UpdateMoney();
			
			if(GameManager.instance.Achievements[3] != 1)
				AC.showAchievement(3);
		}
		else if(pushedButton.name == "buttonSlow") {
			GameManager.instance.sphereIceCount++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints - 21000;
			
			buySphere buyS = (buySphere)pushedButton.GetComponent("buySphere");
			buyS.changeButton(GameManager.instance.sphereIceCount);
			buyS.updateCount(GameManager.instance.sphereIceCount);
			buyS.UpdateMoney();
			
			if(GameManager.instance.Achievements[4] != 1)
				AC.showAchievement(4);
		}
		else if(pushedButton.name == "buttonDecoy") {
			GameManager.instance.sphereDecoyCount++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints - 50000;
			
			buySphere buyS = (buySphere)pushedButton.GetComponent("buySphere");
			buyS.changeButton(GameManager.instance.sphereDecoyCount);
			buyS.updateCount(GameManager.instance.sphereDecoyCount);
			buyS.UpdateMoney();
			
			if(GameManager.instance.Achievements[5] != 1)
				AC.showAchievement(5);
		}
		
		AudioManager.instance.playBuySound();
		GameObject textPrompt = GameObject.Find("textPrompt");
		textPrompt.GetComponent<Text>().text = string.Empty;
		// Saving follows every change made above, so the count, money and any achievement shown
		// are written together.
		GameManager.instance.SaveGame();
		this.transform.localPosition = posOff;
	}
	
	void OnTouchDrag() {
		
	}
	
	void GazeOn() {
		// material, unlike sharedMaterial, tints only this renderer's own copy.
		gameObject.GetComponent<Renderer>().material.SetColor("_TintColor",new Color(0.7f,0.7f,0.7f));
	}
	
	void GazeOff() {
		gameObject.GetComponent<Renderer>().material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f));
	}
}
