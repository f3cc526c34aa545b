/*
 * Sets up the garden copy of the second NPC from the Player's interact fields: a progressT of 5 or
 * more enables taylor, 7 or more enables the child named by headwear, and a cane other than
 * "default" enables the child named by it. A name with no matching child makes Find return null
 * and SetActive throw.
 */
using UnityEngine;

public class taylor_garden : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressT >= 5)
        {
            // Makes Taylor appear in Garden
            this.gameObject.transform.Find("taylor").gameObject.SetActive(true);
        }
        if (GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressT >= 7)
        {
            this.gameObject.transform.Find(GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().headwear).gameObject.SetActive(true);
        }
        if (GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().cane != "default")
        {
            this.gameObject.transform.Find(GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().cane).gameObject.SetActive(true);
        }


    }

    // Update is called once per frame
    void Update()
    {
        // While progressT is exactly 7, every frame re-enables the child named by
        // TailorQuest.headwear, so headwear accepted in this scene appears without a reload.
        if (GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressT == 7)
        {
            // Makes the right headwear appear
            this.gameObject.transform.Find(this.gameObject.transform.Find("taylor").GetComponent<TailorQuest>().headwear).gameObject.SetActive(true);
        }
    }

}
