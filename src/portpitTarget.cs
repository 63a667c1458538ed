/*
 * Marks a teleport destination and only draws a blue 5 by 1 by 5 box in the editor.
 */
using UnityEngine;

public class portpitTarget : MonoBehaviour {

	void OnDrawGizmos(){
		Gizmos.color = Color.blue;
		Gizmos.DrawWireCube (gameObject.transform.position, new Vector3(5f, 1f, 5f));
	}
}
