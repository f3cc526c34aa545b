/*
 * Re-sorts the sprite of anything inside this trigger against this object's own sprite, and puts
 * it behind or in front depending on where the Player-tagged object stands.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeLayerOfPlayer : MonoBehaviour
{
	public int layerpush = 1;
	public int layerpull = 1;
    
    void OnTriggerEnter2D(Collider2D other)
    {
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // ab unten: oberhalb
		Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.position;
        // The height test uses the Player's position, not other's. For example, with an own
        // sortingOrder of 10, layerpull 1 gives other 9 (behind), and layerpush 1 gives 11 (in
        // front).
        if (player.y > gameObject.transform.position.y)
        {
			other.gameObject.GetComponent<SpriteRenderer>().sortingOrder =  gameObject.GetComponent<SpriteRenderer>().sortingOrder - layerpull;
        }
        // ab oben: unterhalb
        else
        {
			other.gameObject.GetComponent<SpriteRenderer>().sortingOrder =  gameObject.GetComponent<SpriteRenderer>().sortingOrder + layerpush;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // On leaving, the order goes to a fixed 15, whatever it was before entering.
        other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 15;
    }
}
