// Stands in for the Unity engine: its player loop, one frame at a time.
namespace UnityEngine;

public static class Engine
{
    public static void Frame()
    {
        Time.frameCount++;
        Input.NextFrame();
        List<MonoBehaviour> behaviours = GameObject.scene.FindAll(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken))
        {
            behaviour.awoken = true;
            behaviour.Send("Awake");
        }
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Send("Start");
        }
        // Each frame runs FixedUpdate once with a fixed 0.02-second step, unlike Unity, where the
        // number of fixed steps per frame varies.
        Send(behaviours, "FixedUpdate");
        Physics2D.Simulate();
        Send(behaviours, "Update");
        foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeSelf))
        {
            behaviour.RunCoroutines();
        }
        Send(behaviours, "LateUpdate");
    }

    public static void Clear()
    {
        GameObject.scene.Clear();
        Physics2D.contacts.Clear();
        Input.ReleaseAll();
        Input.NextFrame();
        Time.frameCount = 0;
    }

    static void Send(List<MonoBehaviour> behaviours, string message)
    {
        foreach (MonoBehaviour behaviour in behaviours)
        {
            behaviour.Send(message);
        }
    }
}
