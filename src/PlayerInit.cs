using UnityEngine;



public class PlayerInit : MonoBehaviour {
    GameObject player;
    GameObject canvas;
    GameObject playerName;
    // Use this for initialization
    void Awake(){
        //spawn playerName if null
        if (GameObject.FindGameObjectWithTag("playerName") == null){
            playerName = (GameObject)Instantiate(Resources.Load("PlayerName"));
        }
        //spawn the player if null
        if (GameObject.FindGameObjectWithTag("Player") == null){
            player = (GameObject)Instantiate(Resources.Load("Player"));
            // Position only for a newly spawned player; an existing player keeps its place.
            player.transform.position = new Vector2(0.4f, -0.4f);
        }
        //spawn the canvas if null
        if (GameObject.FindGameObjectWithTag("Canvas") == null){
            canvas = (GameObject)Instantiate(Resources.Load("Canvas"));
        }
        DontDestroyOnLoad(GameObject.FindGameObjectWithTag("Player"));
        DontDestroyOnLoad(GameObject.FindGameObjectWithTag("Canvas"));
    }

	// Update is called once per frame
	void Update () {
		
	}
}
