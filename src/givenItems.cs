using System.Collections.Generic;
using UnityEngine;

public class givenItems : MonoBehaviour {

    //a string list or array of item names
    public static List<string> given = new List<string>();
    //amount of things given
    public static int givenCount;


    // Use this for initialization
    void Awake(){
        //Yields the same tag across all scenes after destroying the previous one on load on PlayerInit.cs.
        given = GameObject.FindGameObjectWithTag("GameData").gameObject.GetComponent<GameData>().given;
    }

	void Update () {
		
	}
}
