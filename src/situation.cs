using UnityEngine;

public class situation : MonoBehaviour
{
    //long line of numbers to store situations, according to index on 'start' scene
    //Starting Line, Day 2's Line, is the Day 4's line. 
    //From there isn't given an index because it's so niche
    public int[] lvl;
    // Use this for initialization
    void Awake ()
    {
        // Three slots sized to the indices the 'start' scene uses; Awake replaces any array set in
        // the inspector.
        lvl = new int[3];
	}

    private void Start()
    {

    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
