/*
 * Awake copies playerName from the GameData-tagged object and keeps this object across scene
 * loads.
 */
using UnityEngine;

public class nameselect : MonoBehaviour {
    public string playerName;
	// Use this for initialization

    private void Awake()
    {
        playerName = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>().playerName;
        DontDestroyOnLoad(gameObject);
    }
    void Start () {
		
	}
}
