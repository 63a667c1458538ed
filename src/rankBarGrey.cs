/*
 * Once another script sets rankStarted, grows the y scale from 0 by 0.1 per frame and clamps it to
 * exactly 1, about ten frames later.
 */
using UnityEngine;

public class rankBarGrey : MonoBehaviour {
	
	public bool rankStarted;
	private float rankScale;
	private float rankRate = 0.1f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (rankStarted){
			if (rankScale > 1f){
				rankScale = 1f;
				transform.localScale = new Vector3 (1f, rankScale, 1f);
			}else if (rankScale < 1f){
				rankScale += rankRate;
				transform.localScale = new Vector3 (1f, rankScale, 1f);
			}
		}
	}
}
