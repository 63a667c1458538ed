/*
 * Floats a score display upward and spins it, then parks it far away. Once it is parked, it ends
 * the game through the parent's ScoreManager if no enemy remains and boxSelected is positive.
 * ShowScores starts the sequence.
 */
using UnityEngine;

public class scoreFloatParent : MonoBehaviour {

	private GameObject scoreManager;
	private int floatState;
	private float startY;
	private Vector3 cameraVector = new Vector3(0, 1.2f, -3);
	public float timeScoreStart;
	
	// Use this for initialization
	void Start () {
		scoreManager = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(floatState == 1){
			
			// At 0.5 units per second the 0.8 rise takes about 1.6 seconds, and the spin at 720
			// degrees per second starts after 1.4 seconds.
			if(transform.position.y - startY < 0.8f){
				transform.Translate(new Vector3(0, 0.5f, 0) * Time.deltaTime);
				
				if(Time.fixedTime - timeScoreStart > 1.4f){
					transform.Rotate(new Vector3(0, -720, 0) * Time.deltaTime);
				}
				
				
			}
			else{
				transform.position = new Vector3(0, 450, -500);
				transform.localEulerAngles = new Vector3(0, 0, 0);	
				floatState = 0;
				
				GameObject cubeEnemy = GameObject.FindGameObjectWithTag ("enemy");
				
				if(cubeEnemy == null && GameManager.instance.boxSelected > 0)
				{
					ScoreManager scoreManagerScript = (ScoreManager)scoreManager.GetComponent ("ScoreManager");
					scoreManagerScript.EndGame ();
				}
			}
		}
		
	}
	
	public void ShowScores(){
		floatState = 1;
		startY = transform.position.y;
		timeScoreStart = Time.fixedTime;
		transform.LookAt(cameraVector);	
		
	}
}
