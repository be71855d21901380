/*
 * Shared fixture for both test classes. xUnit makes a new instance per test, and the constructor
 * clears the engine's static scene, contacts, input and frame count. It then rebuilds the player,
 * Mochila, flame and camera on a 100-wide floor. That state is static, so the assembly attribute
 * stops tests from running in parallel. The helpers make tagged objects, add boxes, build torch
 * platforms, possess a torch and step frames.
 */
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Scene
{
    protected GameObject player;
    protected GameObject mochila;
    protected GameObject flame;
    protected GameObject mainCamera;
    protected Animator playerAnimator;
    protected MovementFlame movementFlame;

    public Scene()
    {
        Engine.Clear();
        // The floor's top is at -0.5, so the 1-tall player at y 0 starts out resting on it.
        Box(Make("Piso", new Vector3(0, -1), null), 100, 1, false);
        player = Make("Player", new Vector3(0, 0), null);
        Box(player, 1, 1, false);
        player.AddComponent<Rigidbody2D>();
        playerAnimator = player.AddComponent<Animator>();
        MovementPlayer movementPlayer = player.AddComponent<MovementPlayer>();
        movementPlayer.speed = 5;
        movementPlayer.jumpForce = 8;
        player.AddComponent<CheckPoints>();
        mochila = Make("Mochila", new Vector3(-0.5f, 0.2f), player.transform);
        flame = Make("Flame", new Vector3(-0.5f, 0.2f), mochila.transform);
        flame.AddComponent<SpriteRenderer>();
        movementFlame = flame.AddComponent<MovementFlame>();
        movementFlame.speed = 6;
        movementFlame.transparente = new Color(1, 1, 1, 0.3f);
        movementFlame.tangible = new Color(1, 1, 1, 1);
        mainCamera = Make("MainCamera", new Vector3(0, 1, -10), player.transform);
        mainCamera.AddComponent<Camera>().orthographicSize = 5;
        mainCamera.AddComponent<Camara>();
    }

    protected static GameObject Make(string tag, Vector3 position, Transform parent)
    {
        GameObject made = new GameObject(tag);
        made.tag = tag;
        made.transform.position = position;
        made.transform.SetParent(parent);
        return made;
    }

    protected static void Box(GameObject owner, float width, float height, bool trigger)
    {
        BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// flamaAn and cuadro are children of the torch, so they move with it. No collider is added, so
    /// tests that stand on a torch add one with Box.
    /// </summary>
    protected static Antorcha Torch(Vector3 position, float maxL, float maxR, float maxDown, float maxUP)
    {
        GameObject torch = Make("Plataforma", position, null);
        torch.AddComponent<Animator>();
        Antorcha antorcha = torch.AddComponent<Antorcha>();
        antorcha.findRadius = 2;
        antorcha.flamaAn = Make("Untagged", position + new Vector3(0, 0.5f), torch.transform);
        antorcha.cuadro = Make("Untagged", position + new Vector3(0, 1.5f), torch.transform);
        MovePlataform movePlataform = torch.AddComponent<MovePlataform>();
        movePlataform.maxL = maxL;
        movePlataform.maxR = maxR;
        movePlataform.maxDown = maxDown;
        movePlataform.maxUP = maxUP;
        return antorcha;
    }

    protected static void Possess()
    {
        // Both buttons stay held after this frame, so later frames run with Flame and Atack held
        // until a test changes them.
        Input.SetButton("Flame", true);
        Input.SetButton("Atack", true);
        Run(1);
    }

    protected static void Run(int frames)
    {
        for (int frame = 0; frame < frames; frame++)
        {
            Engine.Frame();
        }
    }
}
