/*
 * Exposes the first UIManager to wake through Instance. Later ones only log a warning and stay
 * alive.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    private static UIManager instance;

    public static UIManager Instance 
    {
        get {return instance;}
    }

    private void Awake() 
    {
        if (instance == null)
        {
            instance = this;
        }

        else
        {
            Debug.LogWarning("There is already a UI in this scene!");
        }
    }
}
