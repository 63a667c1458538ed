/*
 * Draws a red wire sphere of radius one at this position in the editor.
 */
using UnityEngine;

public class endlessSP : MonoBehaviour {
	
	void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, 1);
	}
}
