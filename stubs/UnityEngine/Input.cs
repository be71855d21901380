// Stands in for the Unity engine: the input devices and the clock. The setters let a caller play the device.
namespace UnityEngine;

public enum KeyCode
{
    K
}

public static class Time
{
    internal static int frameCount;

    public static float deltaTime
    {
        // Fixed at 0.02 here, unlike Unity, where outside FixedUpdate it is the last frame's
        // duration.
        get { return 0.02f; }
    }

    public static float time
    {
        get { return frameCount / 50f; }
    }
}

public static class Input
{
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    static readonly HashSet<string> buttons = new HashSet<string>();
    static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    static HashSet<string> buttonsLastFrame = new HashSet<string>();
    static HashSet<string> buttonsDown = new HashSet<string>();

    public static void SetAxis(string axisName, float value)
    {
        axes[axisName] = value;
    }

    public static void SetButton(string buttonName, bool held)
    {
        if (held)
        {
            buttons.Add(buttonName);
        }
        else
        {
            buttons.Remove(buttonName);
        }
    }

    public static void SetKey(KeyCode key, bool held)
    {
        if (held)
        {
            keys.Add(key);
        }
        else
        {
            keys.Remove(key);
        }
    }

    public static void ReleaseAll()
    {
        axes.Clear();
        buttons.Clear();
        keys.Clear();
    }

    /// <summary>
    /// Returns the set value at once, unlike Unity, which smooths keyboard axes toward it.
    /// </summary>
    public static float GetAxis(string axisName)
    {
        axes.TryGetValue(axisName, out float value);
        return value;
    }

    public static bool GetButton(string buttonName)
    {
        return buttons.Contains(buttonName);
    }

    public static bool GetButtonDown(string buttonName)
    {
        return buttonsDown.Contains(buttonName);
    }

    public static bool GetKey(KeyCode key)
    {
        return keys.Contains(key);
    }

    internal static void NextFrame()
    {
        buttonsDown = new HashSet<string>(buttons.Except(buttonsLastFrame));
        buttonsLastFrame = new HashSet<string>(buttons);
    }
}
