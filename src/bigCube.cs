/*
 * Breaks a large cube into its children as soon as it starts. Each child gets half of
 * explosionForce (2000 by default) from hittingGO's position and is detached. Enemy children are
 * put in the sploding state, and other children are handled as cubeEnemyMini; isIced passes ice on
 * to both. hittingGO and isIced must be set before Start runs.
 */
using UnityEngine;

public class bigCube : MonoBehaviour {
    public GameObject hittingGO;
    public float explosionForce = 4000;
    public float explosionRadius = 5.0f;
    public float explosionUpBoost = 3.0f;
    public bool isIced;

    private float physicsMultiplier = .5f;
    private GameObject[] subCubes;

    private int i;

	// Use this for initialization
	void Start () {
		subCubes = new GameObject[transform.childCount];
		foreach (Transform subCube in transform){
			subCubes[i] = subCube.gameObject;
			i++;
		}
		 Splode();
	}
	
	void Splode () {
		foreach (GameObject subCube in subCubes){
            subCube.GetComponent<Rigidbody>().AddExplosionForce(explosionForce * physicsMultiplier, hittingGO.transform.position, explosionRadius, explosionUpBoost);
			subCube.transform.parent = null;
			if (subCube.tag == "enemy"){
				cubeEnemy script = (cubeEnemy) subCube.gameObject.GetComponent("cubeEnemy");
				script.cubeState = cubeEnemy.CubeState.sploding;
				if (isIced){
					script.iceCube(true);
				}
			}else{
				cubeEnemyMini script = (cubeEnemyMini) subCube.gameObject.GetComponent("cubeEnemyMini");
				if (isIced){
					script.iceCube(true);
				}
			}
		}
		// The children were detached above, so destroying the parent leaves them in the scene.
		Destroy(gameObject);
	}
}
