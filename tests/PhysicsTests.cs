/*
 * Checks the scripts against the stub physics: gravity 9.81, one 0.02-second step per frame and
 * overlapping boxes pushed apart. Press holds a button for exactly one frame, so it registers as
 * newly pressed once.
 */
using UnityEngine;
using Xunit;

public class PhysicsTests : Scene
{
    void Press(string button)
    {
        Input.SetButton(button, true);
        Run(1);
        Input.SetButton(button, false);
    }

    [Fact]
    public void PlayerJumpsTwiceAndAgainOnlyAfterLanding()
    {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Run(2);
        Press("Jump");
        // Exactly 8 means the jump is set after that frame's physics step. The third press gives
        // no reset, because gravity has taken about 1.2 off by then.
        Assert.Equal(8, body.velocity.y);
        Assert.True(playerAnimator.GetBool("Jump"));
        Run(5);
        Press("Jump");
        Assert.Equal(8, body.velocity.y);
        Run(5);
        Press("Jump");
        Assert.True(body.velocity.y < 7.5f);
        Run(40);
        Assert.True(playerAnimator.GetBool("Fall"));

        Run(200);
        Assert.Equal(0, player.transform.position.y, 3);
        Assert.False(playerAnimator.GetBool("Jump"));
        Assert.False(playerAnimator.GetBool("Fall"));
        Press("Jump");
        Assert.Equal(8, body.velocity.y);
    }

    [Fact]
    public void PlatformMovedThroughThePossessedTorchCarriesThePlayer()
    {
        Antorcha antorcha = Torch(new Vector3(1, 1.5f), -10, 10, -10, 10);
        Box(antorcha.gameObject, 2, 0.5f, false);
        player.transform.position = new Vector3(1, 3);
        Run(40);
        // The torch box's top is at 1.5 + 0.25, and the player's half height puts its centre at
        // 2.25.
        Assert.Equal(2.25f, player.transform.position.y, 3);

        Possess();
        Input.SetAxis("HorizontalR", 1);
        Run(10);
        Assert.Equal(2.2f, player.transform.position.x, 3);

        Input.ReleaseAll();
        Input.SetAxis("Horizontal", 1);
        Run(16);
        Possess();
        float x = player.transform.position.x;
        Input.SetAxis("HorizontalR", -1);
        Run(5);
        // Sixteen frames at 0.1 walk the player off the platform, after which moving the platform
        // leaves its x unchanged.
        Assert.Equal(x, player.transform.position.x, 3);
    }

    [Fact]
    public void CheckpointSavesOnceAndDeathSendsThePlayerBack()
    {
        Box(Make("CHP", new Vector3(2.05f, 0), null), 1, 2, true);
        Box(Make("Muerte", new Vector3(5.05f, 0), null), 1, 1, true);
        Input.SetAxis("Horizontal", 1);
        Run(41);
        // The player enters CHP at x 1.1 and dies on Muerte at 4.1, landing at 1.1. Thirty frames
        // later it dies and lands there again, so re-entering CHP did not move the return point.
        Assert.Equal(1.1f, player.transform.position.x, 3);
        Run(30);
        Assert.Equal(1.1f, player.transform.position.x, 3);
    }

    [Fact]
    public void PlayerInTheFlagsTriggerSetsCheck()
    {
        GameObject flag = Make("Untagged", new Vector3(2, 0), null);
        Box(flag, 1, 2, true);
        Animator flagAnimator = flag.AddComponent<Animator>();
        flag.AddComponent<comprobante>();
        Run(1);
        Assert.False(flagAnimator.GetBool("check"));
        Input.SetAxis("Horizontal", 1);
        Run(10);
        Assert.True(flagAnimator.GetBool("check"));
    }
}
