/*
 * Checks the game scripts through the Scene fixture. Inputs set through Input stay held until
 * changed, Run steps whole frames, and the asserts read positions, animator flags and script
 * fields. One frame is 0.02 seconds, so most expected values are speed × frames × 0.02, and
 * Vector3 == absorbs float error within 1e-5.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class JobTests : Scene
{
    [Fact]
    public void PlayerWalksFacesAndStandsWhileTheFlameIsOut()
    {
        // Speed 5 for 10 frames walks 1 unit, so x goes from 0 to -1, and the negative scale means
        // facing left.
        Input.SetAxis("Horizontal", -1);
        Run(10);
        Assert.Equal(-1, player.transform.position.x, 3);
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.True(playerAnimator.GetBool("Run"));

        Input.SetButton("Flame", true);
        // One frame lets Flame take effect before the reference position is taken; the next five
        // frames must leave the player there.
        Run(1);
        Vector3 standing = player.transform.position;
        Run(5);
        Assert.True(standing == player.transform.position);
        Assert.True(playerAnimator.GetBool("Open"));
    }

    [Fact]
    public void FlameGoesOutIsSteeredAndReturnsToTheMochila()
    {
        Input.SetButton("Flame", true);
        Input.SetAxis("HorizontalR", 1);
        Input.SetAxis("VerticalR", 1);
        // At flame speed 6, each axis moves 10 × 0.12 = 1.2 from the Mochila point (-0.5, 0.2),
        // giving (0.7, 1.4), so the diagonal is not scaled down.
        Run(10);
        Assert.True(new Vector3(0.7f, 1.4f) == flame.transform.position);
        Assert.Equal(1, flame.GetComponent<SpriteRenderer>().color.a);

        Input.ReleaseAll();
        // With nothing held, the flame heads back toward Mochila, 0.04 along the unit diagonal in
        // one frame, which is 0.04 × 0.7071 per axis.
        Run(1);
        Assert.True(new Vector3(0.7f, 1.4f) - new Vector3(0.04f, 0.04f) * 0.7071068f == flame.transform.position);
        for (int frame = 0; frame < 100 && !movementFlame.close; frame++)
        {
            Run(1);
        }
        Assert.True(mochila.transform.position == flame.transform.position);
        Assert.Equal(0.3f, flame.GetComponent<SpriteRenderer>().color.a);
        // close stays set for 49 more frames and clears on the 50th, one second of game time.
        Run(49);
        Assert.True(movementFlame.close);
        Run(1);
        Assert.False(movementFlame.close);
    }

    [Fact]
    public void TorchIsPossessedInRangeUntilTheFlameLeaves()
    {
        Antorcha antorcha = Torch(new Vector3(1, 0.2f), 0, 0, 0, 0);
        // The second torch lies far beyond findRadius 2, while the first is 1.5 from the flame's
        // start.
        Torch(new Vector3(20, 0.2f), 0, 0, 0, 0);
        Animator torchAnimator = antorcha.GetComponent<Animator>();
        Run(1);
        Assert.False(antorcha.cuadro.activeSelf);

        Input.SetButton("Flame", true);
        Run(1);
        Assert.True(antorcha.cuadro.activeSelf);

        Input.SetButton("Atack", true);
        Run(1);
        Assert.True(torchAnimator.GetBool("poseido"));
        Assert.True(movementFlame.pose);
        Assert.True(antorcha.flamaAn.transform.position == flame.transform.position);
        // No frame runs before this check, so the flame follows the moved torch through the
        // transform hierarchy, not through a per-frame update.
        antorcha.transform.position += new Vector3(0, 1);
        Assert.True(antorcha.flamaAn.transform.position == flame.transform.position);

        flame.transform.position = new Vector3(-5, 0);
        Run(1);
        Assert.False(torchAnimator.GetBool("poseido"));
        Assert.False(antorcha.cuadro.activeSelf);

        // Atack is still held with no fresh press, yet putting the flame back on flamaAn
        // re-possesses the torch; releasing Flame then ends both poseido and pose.
        flame.transform.position = antorcha.flamaAn.transform.position;
        Run(1);
        Assert.True(torchAnimator.GetBool("poseido"));
        Input.SetButton("Flame", false);
        Run(1);
        Assert.False(torchAnimator.GetBool("poseido"));
        Assert.False(movementFlame.pose);
    }

    [Fact]
    public void PossessedTorchMovesItsPlatformWithTheFlame()
    {
        Antorcha antorcha = Torch(new Vector3(1, 0.2f), -10, 10, -10, 10);
        Possess();
        Input.SetAxis("HorizontalR", 1);
        Input.SetAxis("VerticalR", -1);
        Run(10);
        Assert.True(new Vector3(2.2f, -1) == antorcha.transform.position);
        Assert.True(antorcha.flamaAn.transform.position == flame.transform.position);
    }

    [Fact]
    public void CameraKeepsItsOffsetAndZoomsOutWhileTheFlameIsOut()
    {
        Camera camera = mainCamera.GetComponent<Camera>();
        Input.SetAxis("Horizontal", 1);
        Run(10);
        player.transform.position = new Vector3(5, 0);
        // Teleporting the player leaves the camera at (1, 1, -10), so after the first frames the
        // camera is no longer among the player's children; one frame later it is back at the (0,
        // 1, -10) offset.
        Assert.True(new Vector3(1, 1, -10) == mainCamera.transform.position);
        Run(1);
        Assert.True(player.transform.position + new Vector3(0, 1, -10) == mainCamera.transform.position);

        Input.SetButton("Flame", true);
        Run(1);
        // Flame widens the view 0.1 in the first frame; the ranges check where the size settles
        // after 80 frames each way.
        Assert.Equal(5.1f, camera.orthographicSize, 3);
        Run(80);
        Assert.InRange(camera.orthographicSize, 12.5f, 12.6f);
        Input.SetButton("Flame", false);
        Run(80);
        Assert.InRange(camera.orthographicSize, 4.9f, 5f);
    }

    [Fact]
    public void EnemyChasesThePlayerInSightAndWalksBack()
    {
        GameObject enemy = Make("Untagged", new Vector3(3, 0), null);
        Enemy script = enemy.AddComponent<Enemy>();
        script.visionRadius = 5;
        script.speed = 2;
        Run(10);
        // The player at x 0 is within visionRadius 5, so 10 frames at speed 2 move the enemy 0.4
        // left, to 2.6. With the player 23 away, it walks the 0.4 back to its start at 3.
        Assert.Equal(2.6f, enemy.transform.position.x, 3);
        Assert.Equal(-1, enemy.transform.localScale.x);

        player.transform.position = new Vector3(-20, 0);
        Run(10);
        Assert.Equal(3, enemy.transform.position.x, 3);
    }

    [Fact]
    public void ParallaxLayerFollowsTheCameraStepTimesItsMultiplier()
    {
        GameObject layer = Make("Untagged", new Vector3(0, 0, 10), null);
        Parallax parallax = layer.AddComponent<Parallax>();
        typeof(Parallax).GetField("parallaxMultiplicador", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(parallax, new Vector2(0.5f, 0.25f));
        // The first frame lets the layer start before the camera moves. Then the camera's 1 unit
        // in x moves the layer 0.5, and its 4 units up move it 4 × 0.25 = 1.
        Run(1);
        Input.SetAxis("Horizontal", 1);
        Run(10);
        Assert.True(new Vector3(0.5f, 0, 10) == layer.transform.position);
        player.transform.position += new Vector3(0, 4);
        Run(1);
        Assert.Equal(1, layer.transform.position.y, 2);
    }

    [Fact]
    public void KeyKPutsThePlayerBackOnTheCheckpoint()
    {
        Input.SetAxis("Horizontal", 1);
        Run(10);
        Input.SetKey(KeyCode.K, true);
        Run(1);
        Assert.True(new Vector3(0, 0) == player.transform.position);
    }

    [Fact]
    public void VerticalSteeringNeedsTheFlameOut()
    {
        Input.SetAxis("VerticalR", 1);
        Run(5);
        Assert.Equal(0.2f, flame.transform.position.y, 3);
        Input.SetButton("Flame", true);
        Run(5);
        // VerticalR alone leaves the flame at y 0.2; with Flame held, 5 frames × 0.12 lift it to
        // 0.8.
        Assert.Equal(0.8f, flame.transform.position.y, 3);
    }

    [Fact]
    public void AtackOutOfRangePossessesNothing()
    {
        Antorcha antorcha = Torch(new Vector3(5, 0.2f), -10, 10, -10, 10);
        Possess();
        Assert.False(antorcha.cuadro.activeSelf);
        Assert.False(antorcha.GetComponent<Animator>().GetBool("poseido"));
        Assert.False(movementFlame.pose);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(-1, 0)]
    [InlineData(0, 1)]
    [InlineData(0, -1)]
    public void PlatformStopsAtItsBounds(float horizontal, float vertical)
    {
        // The test expects the torch to stop at the maxL, maxR, maxDown or maxUP value, 0.5 beyond
        // its start on the moving axis. The assert allows at most 0.12, one frame's step, past
        // that bound and never short of it, though 20 frames × 0.12 = 2.4 would overshoot.
        Antorcha antorcha = Torch(new Vector3(1, 0.2f), 0.5f, 1.5f, -0.3f, 0.7f);
        Possess();
        Input.SetAxis("HorizontalR", horizontal);
        Input.SetAxis("VerticalR", vertical);
        Run(20);
        Vector3 beyond = antorcha.transform.position - new Vector3(1 + horizontal * 0.5f, 0.2f + vertical * 0.5f);
        Assert.InRange(beyond.x * horizontal + beyond.y * vertical, 0, 0.12f);
    }

    [Fact]
    public void PlatformWithABoundAtZeroStaysStill()
    {
        Antorcha antorcha = Torch(new Vector3(1, 0.2f), -10, 10, 0, 10);
        Possess();
        Input.SetAxis("HorizontalR", 1);
        Input.SetAxis("VerticalR", 1);
        Run(10);
        Assert.True(new Vector3(1, 0.2f) == antorcha.transform.position);
    }
}
