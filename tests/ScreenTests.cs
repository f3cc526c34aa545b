/*
 * Checks that the title screen loads Intro only on a key press. It also checks that canvas_scale
 * gives the CanvasScaler a whole scale factor from the current screen size every frame: 2 at 1366
 * by 768 and 4 at 2560 by 1080.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void TitleLoadsIntroOnAnyKeyOnly()
    {
        World.Fresh();
        Scenes.Make("Title", "Untagged", null, typeof(StartGame));
        Host.Frame();
        // A frame with no key must leave the active scene unchanged.
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Host.Frame("x");
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CanvasScalesByWholeMultiplesAndFollowsTheScreen()
    {
        World.Fresh();
        var canvas = Scenes.Make("Canvas", "Canvas", null, typeof(CanvasScaler), typeof(canvas_scale));
        Assert.Equal(4, canvas.GetComponent<CanvasScaler>().scaleFactor);
        Screen.width = 1366;
        Screen.height = 768;
        Host.Frame();
        Assert.Equal(2, canvas.GetComponent<CanvasScaler>().scaleFactor);
        Screen.width = 2560;
        Screen.height = 1080;
        Host.Frame();
        Assert.Equal(4, canvas.GetComponent<CanvasScaler>().scaleFactor);
    }
}
