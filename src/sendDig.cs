using UnityEngine;

public class sendDig : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Digging only happens with the shovel held and no interactable in range, so Q is not also
        // a pickup.
        if (UIManager.Instance.transform.Find("Image").transform.GetComponent<pick>().objectname == "shovel" && 
            !GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().incollider && Input.GetKeyDown(KeyCode.Q))
        {
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<dig>().dodig();
        }

	}
}
