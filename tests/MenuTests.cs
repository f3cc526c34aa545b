/*
 * Covers the main menu, the intro's name entry, the fader and the pause menu. Much of the state
 * checked is static (MenuAnimation flags and triggers, Fader.anim, PauseMenu.isPaused,
 * PauseMenuAnimation.anim). Each test therefore starts from World.Fresh or World.Room3 and asserts
 * the order of animation triggers as well as the outcome. Requested scene loads happen on the
 * following Host.Frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static void Menu()
    {
        World.Fresh();
        Scenes.Menu();
        Host.Frame();
    }

    [Fact]
    public void NewGameShowsTheControlsThenAKeyStartsANewGame()
    {
        Menu();
        // A stale progress of 7 shows that the key dismissing the controls screen resets
        // GameData.progress to 1; the Intro loads on the frame after.
        GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>().progress = 7;
        World.Click("New Game");
        Host.Frame();
        Assert.Contains("buttonsMoveOut", MenuAnimation.anim.triggers);
        Assert.True(MenuAnimation.controlScreenactive);
        Host.Frame("x");
        Assert.Equal(1, GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>().progress);
        Host.Frame();
        Assert.Equal("Intro", World.Scene);
    }

    [Fact]
    public void CreditsComeAndGoAndBlockedInputDoesNothing()
    {
        Menu();
        World.Click("Credits");
        Host.Frame();
        Assert.True(MenuAnimation.creditsActive);
        Host.Frame("x");
        Assert.Contains("creditsFadeOut", MenuAnimation.anim.triggers);
        Host.Frame();
        Assert.False(MenuAnimation.creditsActive);

        // With inputActive off, clicks and keys start neither the button animation nor a fade.
        MenuAnimation.inputActive = false;
        World.Click("New Game");
        World.Click("Load");
        Host.Frame("x");
        Assert.DoesNotContain("buttonsMoveOut", MenuAnimation.anim.triggers);
        Assert.DoesNotContain("fadeOut", Fader.anim.triggers);
    }

    [Fact]
    public void AClearedSelectionIsRestored()
    {
        Menu();
        Host.Frame();
        // One frame after the selection is cleared, New Game is selected again.
        EventSystem.current.SetSelectedGameObject(null);
        Host.Frame();
        Assert.Equal("New Game", EventSystem.current.currentSelectedGameObject.name);
    }

    [Fact]
    public void QuitQuits()
    {
        Menu();
        World.Click("Quit");
        Assert.True(Host.quitting);
    }

    [Fact]
    public void FaderBlocksInputUntilBlackThenLoadsAndTransistHidesAScreen()
    {
        Menu();
        // FadeToLevel pauses and blocks menu input immediately. One frame later the scene has
        // loaded, fadeOut and fadeIn have run in that order, and both flags are restored.
        Fader.FadeToLevel("Room1");
        Assert.True(PauseMenu.isPaused);
        Assert.False(MenuAnimation.inputActive);
        Host.Frame();
        Assert.Equal("Room1", World.Scene);
        Assert.Equal(new[] { "fadeOut", "fadeIn" }, Fader.anim.triggers);
        Assert.False(PauseMenu.isPaused);
        Assert.True(MenuAnimation.inputActive);

        var screen = new GameObject("screen");
        // transist shows the screen at once and hides it a frame later.
        Fader.transist(screen);
        Assert.True(screen.active);
        Host.Frame();
        Assert.False(screen.active);
    }

    [Fact]
    public void IntroStoresTheTypedNameAndFadesToRoom3()
    {
        World.Fresh();
        World.Load("Intro");
        // Return with the field still empty starts no fade; only after typing does return store
        // the name.
        Host.Frame("return");
        Assert.DoesNotContain("fadeOut", Fader.anim.triggers);
        ((InputField)EventSystem.current.currentSelectedGameObject.GetComponent<InputField>()).text = "Kim";
        Host.Frame("return");
        Assert.Equal("Kim", GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName);
        Host.Frame();
        Assert.Equal("Room3", World.Scene);
    }

    [Fact]
    public void EscapePausesAndResumesAndResumeWaitsATenth()
    {
        World.Room3();
        Host.Frame("escape");
        Host.Frame();
        Assert.True(PauseMenu.isPaused);
        Assert.Equal("Resume", EventSystem.current.currentSelectedGameObject.name);
        Host.Frame("escape");
        Assert.False(PauseMenu.isPaused);

        Host.Frame("escape");
        // The Resume button keeps the game paused for 0.1 seconds of run time, whereas escape
        // resumes at once. The trigger list records both pairs in order.
        World.Click("Resume");
        Host.Frame();
        Assert.True(PauseMenu.isPaused);
        Host.Run(0.1f);
        Assert.False(PauseMenu.isPaused);
        Assert.Equal(new[] { "pause", "resume", "pause", "resume" }, PauseMenuAnimation.anim.triggers);
    }

    [Fact]
    public void PauseControlsGoBackOnAKey()
    {
        World.Room3();
        Host.Frame("escape");
        World.Click("Controls");
        Host.Run(0.1f);
        Assert.Contains("controls", PauseMenuAnimation.anim.triggers);
        Host.Frame("x");
        // [^1] is the most recent trigger.
        Assert.Equal("noControls", PauseMenuAnimation.anim.triggers[^1]);
    }

    [Fact]
    public void SaveAndQuitWritesTheSaveAndQuits()
    {
        World.Room3();
        World.Click("Save and Quit");
        // The one click both writes saveFile.dat under persistentDataPath and sets Host.quitting.
        Assert.True(System.IO.File.Exists(Application.persistentDataPath + "/saveFile.dat"));
        Assert.True(Host.quitting);
    }

    [Fact]
    public void PauseMenuStaysSingleAndBackToMenuLoadsMenu()
    {
        World.Room3();
        GameObject first = GameObject.Find("PauseMenuAnimation");
        // Reloading Room3 must not add a second PauseMenuAnimation; the one from the first load is
        // the only one left.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Room3");
        Host.Run(0.1f);
        Assert.True(World.Only(first));
        World.Room3();
        World.Click("Menu");
        Host.Frame();
        Assert.Equal("Menu", World.Scene);
    }
}
