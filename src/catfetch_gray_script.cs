/*
 * Tags this object "interactable" when something enters while the held item's name contains
 * "_food", and "notPickable" whenever anything leaves.
 */
using UnityEngine;

public class catfetch_gray_script : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D other){
        string objectname = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;
        if (objectname.Contains("_food")){
            gameObject.tag = "interactable";
        }
    }

    private void OnTriggerExit2D(Collider2D other){
        gameObject.tag = "notPickable";
    }
}
