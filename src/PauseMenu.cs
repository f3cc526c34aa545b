/*
 * Handles both the main menu and the in-game pause menu, telling them apart by the GameObject's
 * name ("MainMenu" or "PauseMenu"). Menu screens change by setting triggers on the static
 * animators exposed by MenuAnimation and PauseMenuAnimation. Most handlers act only while
 * MenuAnimation.inputActive is true. The public methods are entry points for UI buttons. Scene
 * changes go through Fader.FadeToLevel, and GameData is asked to save, start fresh or load first.
 * isPaused is static, so Escape toggles one global pause state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PauseMenu : MonoBehaviour
{

    public static bool isPaused;
    public GameObject pauseMenu;
	public Button resumeButton;
	public GameObject player;
	private bool start;
	private bool pauseCtrl;

	public GameObject Buttons;
	public GameObject controls;

	void Start ()
	{
	pauseCtrl = false;
	start = false;
		Cursor.visible = false;
		// Gives the main menu's first button keyboard or controller focus at startup.
		if(gameObject.name == "MainMenu")
		{
			resumeButton.Select();			
		}
		player = GameObject.FindGameObjectWithTag("Player");
	}

	void Update ()
	{
		// While the pause menu's controls screen is up, any key returns to the pause screen.
		if(gameObject.name == "PauseMenu" && pauseCtrl && Input.anyKeyDown){
			backToPause();
		}
		// On the main menu, any key while the controls screen is shown starts a new game. While
		// the credits are shown, any key fades them out instead.
		if(gameObject.name == "MainMenu" && MenuAnimation.controlScreenactive && Input.anyKeyDown && MenuAnimation.inputActive){
			startGame();
		}
		else if(gameObject.name == "MainMenu" && MenuAnimation.creditsActive && Input.anyKeyDown && MenuAnimation.inputActive){
			MenuAnimation.anim.SetTrigger("creditsFadeOut");
		}

		// Escape flips between pause and resume, and is ignored while menu input is disabled.
		if(Input.GetKeyDown(KeyCode.Escape) && MenuAnimation.inputActive){
			
			if(isPaused)
			{
				resume();
			}
			else
			{
				pause();
			}
		}
	}

	public void pause ()
	{
		PauseMenuAnimation.anim.SetTrigger("pause");
		isPaused = true;
	}

	public void invokeResume(){
		// Defers resume by 0.1 s, so the pause animator gets its "resume" trigger only after the
		// current frame.
		Invoke("resume", 0.1f);
	}

	public void resume ()
	{
		PauseMenuAnimation.anim.SetTrigger("resume");
		isPaused = false;
	}

	public void saveAndQuit ()
	{		
		// Writes the game data before the application quits.
		GameObject.FindGameObjectWithTag("GameData").gameObject.GetComponent<GameData>().Save();
		Debug.Log("Quitting..");
		Application.Quit();
	}

	public void startGame ()
	{
		// GameData is reset with New before the Intro scene fades in, so a new run starts from
		// fresh data.
		GameObject.FindGameObjectWithTag("GameData").gameObject.GetComponent<GameData>().New();
		Fader.FadeToLevel("Intro");
	}

	public void showControlsStart ()
	{
		if(MenuAnimation.inputActive){
		start = true;
		showControls();
		}
	}

	public void loadGame ()
	{
		if(MenuAnimation.inputActive){
		// Loads the saved data before fading to "Room3".
		GameObject.FindGameObjectWithTag("GameData").gameObject.GetComponent<GameData>().Load();
		Fader.FadeToLevel("Room3");
		}
	}

	public void quitGame ()
	{
		Debug.Log("Quitting..");
		Application.Quit();
	}

	public void toMenu()
	{
		Fader.FadeToLevel("Menu");
	}

	public void showControls()
	{
		if(MenuAnimation.inputActive){
			MenuAnimation.anim.SetTrigger("buttonsMoveOut");
		}
	}

	public void showCredits (){
		if(MenuAnimation.inputActive){
		MenuAnimation.anim.SetTrigger("creditsFadeIn");
		}
	}

	public void hideControls()
	{
		if(MenuAnimation.inputActive){
			MenuAnimation.anim.SetTrigger("buttonsMoveIn");
		}
	}

	public void backToPause()
	{
		pauseCtrl = false;
		PauseMenuAnimation.anim.SetTrigger("noControls");
	}

	public void showPauseControls()
	{
		// The 0.1 s delay means pauseCtrl turns true only after the frame in which the triggering
		// press happened. Update then waits for a later key before calling backToPause.
		Invoke("invokeControls", 0.1f);
	}

	void invokeControls()
	{
		pauseCtrl = true;
		PauseMenuAnimation.anim.SetTrigger("controls");
	}

	public void backToMenu()
	{
		Fader.FadeToLevel("Menu");
	}
}
