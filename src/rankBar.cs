/*
 * Grows this object's y scale toward 1 minus the rank passed to startBar, never below 0.05, by
 * 0.01 per frame. For cRank 0.3 the bar reaches 0.7 after about 70 frames, and a target below the
 * current scale snaps down at once.
 */
using UnityEngine;

public class rankBar : MonoBehaviour {

	private bool rankStarted;
	private float currentRank;
	private float rankScale;
	private float rankRate = 0.01f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (rankStarted){
			if (rankScale > currentRank){
				rankScale = currentRank;
				transform.localScale = new Vector3 (1f, rankScale, 1f);
			}else if (rankScale < currentRank){
				rankScale += rankRate;
				transform.localScale = new Vector3 (1f, rankScale, 1f);
			}
		}
	}

	public void startBar(float cRank){
		currentRank = (1f-cRank);
		if (currentRank <= .05f){
			currentRank = .05f;
		}
		rankStarted = true;
	}
}
