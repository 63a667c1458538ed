/*
 * Each frame, places this shadow just above the floor under the sibling cubeEnd, copying only its
 * x and z and keeping a fixed rotation.
 */
using UnityEngine;

public class endShadow : MonoBehaviour {

	Vector3 shadowPos;
	GameObject endParent;
	
	// Use this for initialization
	void Start () {
		endParent = transform.parent.Find("cubeEnd").gameObject;

	}
	
	// Update is called once per frame
	void Update () {
	
		shadowPos = endParent.transform.position;
		transform.position = new Vector3(shadowPos.x, 0.004f, shadowPos.z);
		transform.rotation = Quaternion.Euler(90, 180, 0);


	}
}
