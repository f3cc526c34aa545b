/*
 * Keeps a single pause menu alive across scene loads. The first instance stores itself statically,
 * survives loads, and publishes its Animator as anim for PauseMenu to trigger; later copies
 * destroy themselves. Its public methods adjust UI selection and input gating.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PauseMenuAnimation : MonoBehaviour
{
	private static GameObject singleMenu;
	public static Animator anim;
	public Button resumeButton;
	// Use this for initialization
	void Start () {
		if(singleMenu == null){
			singleMenu = this.gameObject;
			DontDestroyOnLoad (this.gameObject);
			anim = gameObject.GetComponent<Animator>();
		} else if (singleMenu != this.gameObject) {
			Destroy(this.gameObject);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void deselect(){
		  EventSystem.current.SetSelectedGameObject(null);
	}

	public void selectResume(){
		resumeButton.Select();
	}
	
	public void flipInput(){
		// Toggles the shared gate that PauseMenu and the menu handlers check before reacting to
		// input.
		MenuAnimation.inputActive = !MenuAnimation.inputActive;
	}

}
