// Stand-in for the engine maker's sample input package (CrossPlatformInput): virtual buttons and
// axes. On-screen buttons (here the host) press the buttons, TouchPad writes the axes, and the
// game's scripts read both.
using System.Collections.Generic;

public static class CrossPlatformInput
{
    static readonly HashSet<string> buttons = new HashSet<string>();
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static bool GetButton(string name) { return buttons.Contains(name); }

    public static float GetAxis(string name)
    {
        return axes.TryGetValue(name, out float value) ? value : 0;
    }

    /// <summary>Holds a virtual button down, or lets it go.</summary>
    public static void SetButton(string name, bool pressed)
    {
        if (pressed)
            buttons.Add(name);
        else
            buttons.Remove(name);
    }

    public static void SetAxis(string name, float value) { axes[name] = value; }

    public static void Reset()
    {
        buttons.Clear();
        axes.Clear();
    }
}
