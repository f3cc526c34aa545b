/*
 * Keeps something selected in the main menu, or in the pause menu while paused, so keyboard and
 * controller navigation always has a focused element.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Initialize_Button : MonoBehaviour
{
    GameObject lastselect;
    public Button firstSelect;

    // Start is called before the first frame update
    void Start()
    {
        // Starts as a new empty object, which is what gets reselected if no real selection has
        // been seen yet.
        lastselect = new GameObject();
    }

    // Update is called once per frame
    void Update()
    {
        // && binds tighter than ||, so this holds for MainMenu at all times and for PauseMenu only
        // while paused.
        if(gameObject.name == "MainMenu" || gameObject.name == "PauseMenu" && PauseMenu.isPaused)
        {
             if (EventSystem.current.currentSelectedGameObject == null)
            {
                EventSystem.current.SetSelectedGameObject(lastselect);
            }
            else
            {
                lastselect = EventSystem.current.currentSelectedGameObject;
            }
        }

        
    }
}
