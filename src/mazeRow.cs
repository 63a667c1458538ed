/*
 * Slides the object back and forth along x between leftLimit and rightLimit at 2 units per second,
 * snapping to each limit before reversing.
 */
using UnityEngine;

public class mazeRow : MonoBehaviour {
	public float leftLimit = 0.0f;
	public float rightLimit = 0.0f;
	private float newX;
	/// <summary>
	/// 1 moves right and -1 moves left; any other value leaves the row still.
	/// </summary>
	public int shieldDir = 1;
	private float moveRate = 2.0f;
	
	void Start () {
	
	}
	
	void Update () {
		if(shieldDir == 1){
			newX = this.transform.position.x + moveRate * Time.deltaTime;
			if(newX >= rightLimit){
				newX = rightLimit;
				shieldDir = -1;
			}
			this.transform.position = new Vector3(newX, this.transform.position.y, this.transform.position.z);
		}
		else if(shieldDir == -1){
			newX = this.transform.position.x - moveRate * Time.deltaTime;
			if(newX <= leftLimit){
				newX = leftLimit;
				shieldDir = 1;
			}
			this.transform.position = new Vector3(newX, this.transform.position.y, this.transform.position.z);
		}
	}
}
