/*
 * Makes sure a persistent game manager and an audio manager exist. It instantiates each prefab
 * only when no object of that name is found, then removes itself.
 */
using UnityEngine;

public class bootstrap : MonoBehaviour {
	
	public GameObject GameManager ;
    public GameObject AudioManagerz ;
	// Use this for initialization
	void Awake () {
		
		GameObject gmInstance = GameObject.Find("GameManager");
		
		
		if (gmInstance == null)
		{
			
			GameObject GMGO = Instantiate(GameManager) as GameObject ;
			
			// Renamed because Instantiate appends "(Clone)"; the fixed name is what the Find above
			// matches when a later scene runs this again.
			GMGO.name = "GameManager";
			
			DontDestroyOnLoad(GMGO);

		}


        GameObject amInstance = GameObject.Find("AudioManager");


        if (amInstance == null)
        {

            GameObject AMGO = Instantiate(AudioManagerz) as GameObject ;

            AMGO.name = "AudioManager";

        }
		
		Destroy(gameObject) ;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
