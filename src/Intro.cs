/*
 * Handles name entry. It focuses the input field, and on Return with a non-empty name while not
 * paused, it stores the name on the playerName object and fades to the configured level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    public InputField myfield;
    GameObject player;
    [SerializeField, Tooltip("The level to load after entering the name.")]
    private string levelToLoad = "Room3";
    // Start is called before the first frame update
    void Start()
    {
        myfield.Select();
    }

    // Update is called once per frame
    void Update()
    {
        // The pause check also blocks repeat presses during the fade, since FadeToLevel keeps
        // PauseMenu.isPaused set until the new scene loads.
        if (Input.GetKeyDown(KeyCode.Return) && !string.IsNullOrEmpty(myfield.text) && PauseMenu.isPaused == false)
        {
            GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName = myfield.text;
            Fader.FadeToLevel(levelToLoad);
            player = GameObject.FindGameObjectWithTag("Player");
        }
    }
}
