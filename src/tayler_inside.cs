using UnityEngine;

/// <summary>
/// In the inside scene, once progressT is at least 5, the standing Taylor is swapped for the one in
/// bed.
/// </summary>
public class tayler_inside : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Makes Taylor appear in bed
        if(GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressT>=5)
        {
            this.gameObject.transform.Find("taylor").gameObject.SetActive(false);
            this.gameObject.transform.Find("taylorbed").gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
