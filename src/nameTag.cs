/*
 * Holds a nametag string set in the inspector; the component has no runtime behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class nameTag : MonoBehaviour
{
    public string nametag;
    void Start()
    {
    
    }

    void Update()
    {
    
    }
}
