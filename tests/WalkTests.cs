/*
 * Tests movement and its visuals. Axis input sets the Rigidbody2D velocity and one walk bool on
 * the Animator, and input is ignored while the dialogue box is open or PauseMenu.isPaused is set.
 * It also checks CameraFollow closing in on its target and ChangeLayerOfPlayer sorting the player
 * against a prop.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WalkTests
{
    [Theory]
    [InlineData(1, 0, "walkR")]
    [InlineData(1, 1, "walkRback")]
    [InlineData(1, -1, "walkR")]
    [InlineData(-1, 0, "walkLfront")]
    [InlineData(-1, 1, "walkL")]
    [InlineData(-1, -1, "walkLfront")]
    [InlineData(0, 1, "walkBack")]
    [InlineData(0, -1, "walkFront")]
    [InlineData(0, 0, "")]
    public void TheAxesWalkAt1Point3WithTheirAnimation(float h, float v, string walk)
    {
        GameObject player = World.Room3();
        Host.SetAxis("Horizontal", h);
        Host.SetAxis("Vertical", v);
        Host.Frame();
        // Velocity is 1.3 times each raw axis with no normalising, so input (1, 1) gives (1.3,
        // 1.3).
        Assert.Equal(new Vector2(1.3f * h, 1.3f * v), player.GetComponent<Rigidbody2D>().velocity);
        // Exactly one walk bool may be set and diagonals pick by direction: (1, 1) sets walkRback,
        // (-1, -1) sets walkLfront, and no input sets none.
        foreach (string b in new[] { "walkL", "walkLfront", "walkR", "walkRback", "walkBack", "walkFront" })
            Assert.Equal(b == walk, player.GetComponent<Animator>().GetBool(b));
    }

    [Fact]
    public void NothingMovesWhileTheBoxIsOpenOrTheGameIsPaused()
    {
        GameObject player = World.Room3();
        Host.SetAxis("Horizontal", 1);
        GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas/thething").gameObject.SetActive(true);
        Host.Frame();
        Assert.Equal(Vector2.zero, player.GetComponent<Rigidbody2D>().velocity);
        Assert.False(player.GetComponent<Animator>().GetBool("walkR"));
        GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas/thething").gameObject.SetActive(false);
        // isPaused is static, so it stays set after this test.
        PauseMenu.isPaused = true;
        Host.Frame();
        Assert.Equal(Vector2.zero, player.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void TheCameraClosesInOnItsTargetAtItsOwnDepth()
    {
        World.Fresh();
        var target = new GameObject("target");
        target.transform.position = new Vector3(1, 0, 0);
        var follow = Scenes.Make("Camera", "Untagged", null, typeof(CameraFollow)).GetComponent<CameraFollow>();
        follow.transform.position = new Vector3(5, 5, -10);
        follow.target = target;
        Host.Frame();
        // From (5, 5) toward (1, 0), one frame moves x by 0.1 of a 4 gap and y by 0.125 of a 5
        // gap, 2.5% of each, while z stays at -10.
        Assert.Equal((4.9f, 4.875f, -10f), (follow.transform.position.x, follow.transform.position.y, follow.transform.position.z));
        Host.Run(10);
        Assert.Equal(1f, follow.transform.position.x, 2);
        Assert.Equal(0f, follow.transform.position.y, 2);
        Assert.Equal(-10f, follow.transform.position.z);
        follow.offset = new Vector3(0.2f, 0, 0);
        Host.Frame();
        // A nonzero offset shifts where the camera settles, past the target.
        Assert.Equal(1.05f, follow.transform.position.x, 2);
    }

    [Fact]
    public void ThePlayerSortsInFrontOfOrBehindAProp()
    {
        GameObject player = World.Room3();
        var prop = Scenes.Make("plant", "Untagged", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ChangeLayerOfPlayer));
        prop.GetComponent<SpriteRenderer>().sortingOrder = 10;
        player.transform.position = new Vector3(0, 1, 0);
        Host.Trigger("Stay", player, prop);
        // Above the prop (y 1) the player sorts one below the prop's order of 10, so it draws
        // behind; below it (y -1) the player sorts one above, at 11.
        Assert.Equal(9, player.GetComponent<SpriteRenderer>().sortingOrder);
        player.transform.position = new Vector3(0, -1, 0);
        Host.Trigger("Stay", player, prop);
        Assert.Equal(11, player.GetComponent<SpriteRenderer>().sortingOrder);
        Host.Trigger("Exit", player, prop);
        // Leaving the prop sets the order to 15, whatever it was before.
        Assert.Equal(15, player.GetComponent<SpriteRenderer>().sortingOrder);
    }
}
