/*
 * Spins the object about its local y axis at 30 degrees per second.
 */
using UnityEngine;

public class spinHeart : MonoBehaviour {
	
	void Start () {
	
	} // end Start
	
	void Update () {
		transform.Rotate(new Vector3(0f,30f,0f) * Time.deltaTime);
	} // end Update

} // end Class
