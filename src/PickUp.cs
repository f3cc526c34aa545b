/*
 * Declares an empty MonoBehaviour that adds no fields, state or behavior.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PickUp : MonoBehaviour
{
}
