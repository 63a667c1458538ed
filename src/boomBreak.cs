/*
 * Breaks an eight-piece cube apart, driven by the static LevelManager.boomPreplay. With any value
 * other than 1 or 2, the object shrinks to 0.1, moves to a fixed spot and sets 1. On the next
 * frame, 1 becomes 2 and this object is destroyed without exploding. Only instances that find 2
 * explode, on their first Update.
 */
using UnityEngine;

public class boomBreak : MonoBehaviour {
    public bool isDecoy;

    private GameObject[] subCubes = new GameObject[8];
    private float physicsMultiplier = .5f;
    private Vector3 explosionPoint;
    private float explosionPointX;

    private int i;

	// Use this for initialization
	void Start () {
		foreach (Transform subCube in transform){
			subCubes[i] = subCube.gameObject;
			i++;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (LevelManager.boomPreplay == 2){
			Splode();
		}else if (LevelManager.boomPreplay == 1){
			LevelManager.boomPreplay = 2;
			Destroy(gameObject);
		}else{
			transform.localScale = new Vector3(.1f,.1f,.1f);
			transform.position = new Vector3(0,-.25f,-.35f);
			LevelManager.boomPreplay = 1;
		}
	}
	
	void Splode () {
		foreach (GameObject subCube in subCubes){
			// The horizontal offset opposes the cube's x and is clamped to ±0.8: x of 5 gives
			// -0.4, and x of -20 gives 0.8. Decoys explode from their centre instead.
			explosionPointX = transform.position.x * -.08f;
			
			if (explosionPointX > .8f){
				explosionPointX = .8f;
			}else if(explosionPointX < -.8f){
				explosionPointX = -.8f;
			}
			if (isDecoy){
				explosionPoint = new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}else{
				explosionPoint = new Vector3(transform.position.x+explosionPointX,transform.position.y-.8f,transform.position.z-.8f);
			}
			// Slots beyond the child count stay null.
			if (subCube != null){
                subCube.GetComponent<Rigidbody>().AddExplosionForce(500 * physicsMultiplier, explosionPoint, 10, .2f);
				subCube.transform.parent = null;
			}
		}
		Destroy(gameObject);
	}
}
