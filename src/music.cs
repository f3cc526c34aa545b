using UnityEngine;

public class music : MonoBehaviour {
    public bool musicOn = true;
    //background music for now 

    // Use this for initialization
    void Start () {
        // Keeps this component's object alive across scene loads.
        DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
       
       
	}

  


}
