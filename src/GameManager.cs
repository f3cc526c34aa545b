/*
 * Keeps the first GameManager as a singleton and keeps it and the Player-tagged object alive
 * across scene loads, exposing both through read-only properties.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager instance;
    private string playerName;
    private GameObject player;

    public static GameManager Instance { get { return instance; } }
    public string PlayerName { get { return playerName; } }
public GameObject Player { get { return player; } }
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            // A second instance only logs a warning; it still stays in place and runs the player
            // lookup below.
            Debug.LogWarning("There is already a GameManager in this scene!");
        }
        
        // This runs for every instance, so a Player-tagged object must exist when Awake runs.
        player = GameObject.FindGameObjectWithTag("Player");
        DontDestroyOnLoad(player);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
