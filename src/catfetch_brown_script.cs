using UnityEngine;
public class catfetch_brown_script : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Lowercase name, so Unity never calls this as a trigger callback.
    /// </summary>
    void onTriggerEnter2D(Collider2D other){
        
    }
}
