/*
 * Loads the "Intro" scene on the first frame any key is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class StartGame : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        if(Input.anyKeyDown){
            SceneManager.LoadScene("Intro");
        }
    }
}
