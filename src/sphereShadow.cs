/*
 * Keeps a flat shadow under its parent sphere, reading the parent's playerSphere every frame.
 * Nothing moves while that sphere is waiting. After that, the shadow follows the sphere's x and z
 * at a fixed height and rotation.
 */
using UnityEngine;

public class sphereShadow : MonoBehaviour {
	
	private Vector3 shadowPos;
	private float alphaFade;

	public float alphaRate = 0.02f;

	void Start () {
		playerSphere PS = (playerSphere)transform.parent.gameObject.GetComponent("playerSphere");
		if (PS.playerType == playerSphere.PlayerType.heavy) {
			GetComponent<Renderer>().material.SetColor("_TintColor", new Color (1f, 1f, 1f, 0f));
		} // end if
	}
	void Update () {
		playerSphere PS = (playerSphere)transform.parent.gameObject.GetComponent("playerSphere");
		if (PS.sphereState != playerSphere.SphereState.readyToLaunch) {
			// Heavy shadows start fully transparent from Start. Alpha then climbs by alphaRate
			// each frame up to 0.5, so at 0.02 it takes about 25 frames.
			if (PS.playerType == playerSphere.PlayerType.heavy && alphaFade < 0.5f) {
				alphaFade = alphaFade + alphaRate;
				GetComponent<Renderer>().material.SetColor("_TintColor", new Color (1f, 1f, 1f, alphaFade));
			}
			shadowPos = transform.parent.position;
			transform.position = new Vector3 (shadowPos.x, 0.004f, shadowPos.z);
			transform.rotation = Quaternion.Euler (-90f, 180f, 0f);
		} // end if
	}
	
} // end class
