// The Unity Player's part: registers the scene builders, loads scene 0, then turns typed commands into held
// input and frames at the fixed step. Tests call the same methods the commands call.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Printed whenever a line is not understood; key names are matched to KeyCode members with
    /// case ignored, so "key space 1" works.
    /// </summary>
    const string Commands = "commands: wait S | click NAME | key Space|Escape S | mouse X Y S | touch NAME S | load N | show | quit";

    public static void Main()
    {
        Start();
        string line;
        // Start runs first, so scene 0 is built and awake before any command; reading stops at end
        // of input, at a line that trims to quit, or once game code has asked to quit.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    /// <summary>A fresh start of the player on scene 0.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Load(0);
    }

    public static void Run(string line)
    {
        // A null separator list splits on any whitespace and drops empty entries, so "  wait   2 "
        // gives the words wait and 2, and a blank line gives no words.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Numbers are read in the invariant culture, so 0.5 is written with a dot on any machine.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        try
        {
            switch (w.Length > 0 ? w[0] : "")
            {
                case "wait": Wait(F(1)); return;
                case "click": Click(w[1]); return;
                case "key": Key(Enum.Parse<KeyCode>(w[1], true), F(2)); return;
                case "mouse": Mouse(F(1), F(2), F(3)); return;
                case "touch": Touch(w[1], F(2)); return;
                case "load": Load(int.Parse(w[1])); return;
                case "show": Show(); return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { }
        // Reached when no case returned: an empty or unknown command, a missing argument (index
        // out of range), a number that does not parse, or a key name that Enum.Parse rejects.
        Console.WriteLine(Commands);
    }

    public static void Wait(float seconds)
    {
        // One second is 30 frames at the 1/30 s step; a quit request stops the wait early, and a
        // wait that rounds to zero runs no frame.
        for (int i = 0; i < Frames(seconds) && !Engine.QuitRequested; i++) Engine.Frame();
    }

    /// <summary>Loads scene n as opening it in the editor does, and runs its first frame.</summary>
    public static void Load(int n)
    {
        Engine.Load(n);
        // Engine.Load has already run Awake and OnEnable; this frame runs Start, then the first
        // Update and the rest of the loop.
        Engine.Frame();
    }

    /// <summary>Clicks the active object: its UIEventListener's onClick, then one frame.</summary>
    public static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        if (!go) { Console.WriteLine("no active object " + name); return; }
        UIEventListener listener = go.GetComponent<UIEventListener>();
        // An exception from the handler is printed like the engine's own, and the frame still
        // runs.
        try { if (listener && listener.onClick != null) listener.onClick(go); }
        catch (Exception e) { Engine.Report(e); }
        Engine.Frame();
    }

    public static void Key(KeyCode key, float seconds)
    {
        // Adding to a set, so naming a key that is already held adds nothing.
        Hold(seconds, () => Engine.HeldKeys.Add(key), () => Engine.HeldKeys.Remove(key));
    }

    /// <summary>Holds the left button at pixel x, y counted from the top-left.</summary>
    public static void Mouse(float x, float y, float seconds)
    {
        // Screen y counts from the bottom, so on the 1200-pixel screen y 100 becomes 1100; the
        // position stays set after release.
        Hold(seconds, () => { Engine.MousePosition = new Vector3(x, Screen.height - y, 0); Engine.MouseHeld = true; }, () => Engine.MouseHeld = false);
    }

    /// <summary>Holds a touch on the middle of the GUITexture on the active object name.</summary>
    public static void Touch(string name, float seconds)
    {
        GameObject go = GameObject.Find(name);
        GUITexture texture = go ? go.GetComponent<GUITexture>() : null;
        if (!texture) { Console.WriteLine("no active GUITexture " + name); return; }
        Rect r = texture.GetScreenRect();
        // The rect is taken once, before pressing, so the touch stays where it began; a GUITexture
        // at viewport (0, 0) with a 200 by 200 inset is touched at (100, 100).
        Hold(seconds, () => Engine.TouchPosition = new Vector2(r.x + r.width / 2, r.y + r.height / 2), () => Engine.TouchPosition = null);
    }

    static void Hold(float seconds, Action press, Action release)
    {
        press();
        // At least one frame runs while pressed, so even a zero-second hold shows as a down edge;
        // the frame after release shows the up edge, because the previous state is copied only at
        // the end of each frame.
        for (int i = 0; i < Math.Max(1, Frames(seconds)); i++) Engine.Frame();
        release();
        Engine.Frame();
    }

    /// <summary>
    /// Rounds to the nearest whole frame: 0.5 s gives 15 frames, 0.01 s gives 0.
    /// </summary>
    static int Frames(float seconds) { return (int)Math.Round(seconds / Engine.Step); }

    /// <summary>The active objects, indented by depth, with position, angles and what each shows.</summary>
    public static void Show()
    {
        // Root objects kept through scene switches are listed too.
        foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects()) Show(go, 0);
    }

    static void Show(GameObject go, int depth)
    {
        // Children are reached only through this call, so an inactive object hides its whole
        // subtree.
        if (!go.activeSelf) return;
        Transform t = go.transform;
        // Two spaces per level of depth; a zero position or zero angles are left out.
        string line = new string(' ', depth * 2) + go.name + Triple(" ", t.position) + Triple(" angles ", t.rotation.eulerAngles);
        UILabel label = go.GetComponent<UILabel>();
        GUIText text = go.GetComponent<GUIText>();
        UISprite sprite = go.GetComponent<UISprite>();
        GUITexture texture = go.GetComponent<GUITexture>();
        Renderer renderer = go.GetComponent<Renderer>();
        Animation animation = go.GetComponent<Animation>();
        if (label) line += " \"" + label.text + "\"";
        if (text) line += " \"" + text.text + "\"";
        if (sprite) line += " sprite " + sprite.spriteName;
        if (texture && texture.texture) line += " texture " + texture.texture.name;
        if (renderer && renderer.material.mainTexture) line += " texture " + renderer.material.mainTexture.name;
        if (renderer && renderer.material.mainTextureOffset.x != 0f) line += " offset " + N(renderer.material.mainTextureOffset.x);
        // The fixed clip names and the object's default clip are each tested; a clip counts as
        // playing only within its one-second run.
        foreach (string clip in new[] { "PutTheBallDown", "HandOnHelmet", "KickBall", "SecondCharacter", "Hi5", "Fail", animation ? animation.clip : null })
            if (animation && clip != null && animation.IsPlaying(clip)) line += " playing " + clip;
        Console.WriteLine(line);
        foreach (Transform child in t) Show(child.gameObject, depth + 1);
    }

    static string Triple(string prefix, Vector3 v)
    {
        // Only an exact zero vector is dropped; a tiny nonzero part still prints, as 0.
        return v.x == 0f && v.y == 0f && v.z == 0f ? "" : prefix + "(" + N(v.x) + ", " + N(v.y) + ", " + N(v.z) + ")";
    }

    /// <summary>
    /// At most two decimals, trailing zeros dropped: 1.5 prints 1.5, 0.333 prints 0.33, 2 prints 2.
    /// </summary>
    static string N(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
