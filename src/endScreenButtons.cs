using UnityEngine;
using UnityEngine.UI;

public class endScreenButtons : MonoBehaviour
{
    public GameObject Buttons;
    public Button newGame;
    public bool diaryGone;
    // Start is called before the first frame update
    void Start()
    {
        diaryGone = false;
        Buttons.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The first key press only marks the diary gone. A later press shows the buttons once and
        // gives New Game the focus, so keyboard navigation works.
        if (Input.anyKeyDown)
        {
            if (!diaryGone)
            {
                diaryGone = true;
            }
            else if (!Buttons.active)
            {
                activateButtons();
            }
            
        }
    }
    public void activateButtons()
    {
        Buttons.SetActive(true);
        newGame.Select();
    }
}
