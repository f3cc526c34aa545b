/*
 * Drives a screen fader that survives scene loads through its Animator. FadeToLevel stores the
 * scene name, locks input and starts the fade-out, and the animation must then call onBlack to
 * load that scene and fade back in. transist plays a separate transition whose event dis hides the
 * screen passed in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour
{
    public static Animator anim;
    private static string levelToLoad;
    public static GameObject screen;
    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static void FadeToLevel (string level)
    {
        // Pausing and the input lock stay on from here until onBlack clears them.
        PauseMenu.isPaused = true;
        MenuAnimation.inputActive = false;
        levelToLoad = level;
        anim.SetTrigger("fadeOut");
    }

    public void onBlack()
    {
        SceneManager.LoadScene(levelToLoad);
        anim.SetTrigger("fadeIn");
        MenuAnimation.inputActive = true;
        PauseMenu.isPaused = false;
    }

    public static void transist(GameObject s)
    {
        screen = s;
        anim.SetTrigger("transist");
    }
    public void dis()
    {
        screen.SetActive(false);
    }
}
