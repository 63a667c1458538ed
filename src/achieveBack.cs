/*
 * Close button of the achievements screen. On release it plays the cancel sound, moves the
 * screen (this button's parent) away and clears mainCamera.isAchieveOn.
 */
using UnityEngine;

public class achieveBack : MonoBehaviour {

	void OnTouchStart () {

	}

	public void OnTouchEnd () {

		AudioManager.instance.playButtonCancelSound();

		transform.parent.localPosition = new Vector3(50f, 50f, -2.5f);

		mainCamera.isAchieveOn = false;

	}

	void OnTouchDrag () {

	}
}
