/*
 * Shares menu state through static flags and a static Animator that other classes read. The public
 * methods flip these flags, and Start resets all of them whenever this object starts.
 */
using UnityEngine;

public class MenuAnimation : MonoBehaviour
{
    public static Animator anim;
    public static bool controlScreenactive;
    public static bool inputActive;
    public static bool creditsActive;
    
    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        controlScreenactive = false;
        creditsActive = false;
        inputActive = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void enableControlScreen()
    {
        controlScreenactive = true;
    }

    public void disableControlScreen()
    {
        controlScreenactive = false;
    }

    public void flipInput()
    {
        // This toggles rather than sets, so calls must come in pairs to return to the starting
        // state; Fader also writes inputActive directly.
        inputActive = !inputActive;
    }

    public void enableCredits()
    {
        creditsActive = true;
    }

    public void disableCredits()
    {
        creditsActive = false;
    }
}
