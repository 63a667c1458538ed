/*
 * Fixed launch pad that flings entering enemies like popPad's trigger, but with power and lift
 * tunable in the inspector and no repositioning; enemies that are already bouncing are skipped.
 */
using UnityEngine;

public class popPadVolcano : MonoBehaviour {

	public float popPower = 250;
	public float poplift = 1.25f;

	void OnTriggerEnter(Collider otherObject){
		if(otherObject.tag == "enemy"){
			cubeEnemy cubeEnemyScript = (cubeEnemy)otherObject.gameObject.GetComponent("cubeEnemy");
			if (!cubeEnemyScript.isBouncing) {
				// With popPower 250 and poplift 1.25, a pad facing (0, 0, 1) adds a velocity
				// change of (0, 312.5, 250).
				Vector3 forceVector = new Vector3 (transform.forward.x, poplift, transform.forward.z) * popPower;
				otherObject.GetComponent<Rigidbody>().AddForce (forceVector, ForceMode.VelocityChange);
				Vector3 torqueVector = new Vector3 (-10.0f, transform.forward.y * -10.0f, transform.forward.y * -10.0f);
				otherObject.GetComponent<Rigidbody> ().AddTorque (torqueVector);
				cubeEnemyScript.bounce ();
			}
		}
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Vector3 direction = transform.TransformDirection(Vector3.forward) * 3;
		Gizmos.DrawRay(transform.position, direction);
		Gizmos.DrawWireSphere (transform.position, 0.2f);
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube (transform.position, new Vector3(2,2,2));
	}
}
