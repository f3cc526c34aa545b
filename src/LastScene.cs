/*
 * Holds the name of the last door used; Awake resets it to "start".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastScene : MonoBehaviour{

    public string SceneName = "start";
    

    private void Awake(){
        SceneName = "start";
    }
}
