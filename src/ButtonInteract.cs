using UnityEngine;
using UnityEngine.UI;

public class ButtonInteract : MonoBehaviour
{
    /// <summary>
    /// These are static so any script can relabel the prompts without a reference. They are set
    /// only in Start, so the setters must not be called before that.
    /// </summary>
    public static GameObject PButton;
    public static GameObject IButton;
    // Start is called before the first frame update
    void Start()
    {
        // The children must be named exactly PocketButton and InteractButton. Otherwise Find
        // returns null and the .gameObject access throws.
        PButton = gameObject.transform.Find("PocketButton").gameObject;
        IButton = gameObject.transform.Find("InteractButton").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static void setPocketButton(string button)
    {
        PButton.gameObject.GetComponent<Text>().text = button;
    }

    public static void setInteractButton(string button)
    {
        IButton.gameObject.GetComponent<Text>().text = button;
    }
}
