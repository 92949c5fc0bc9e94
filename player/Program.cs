using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the host's part. Builds the stand-in world, registers the scenes, loads
/// "Title" and follows a script, one command a line (README.md lists them).
/// </summary>
public static class Program
{
#region Main
    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("usage: dotnet run --project player -- <script>");
            return 2;
        }

        string[] Str_lines = File.ReadAllLines(args[0]);

        int i_seed;
        if (!int.TryParse(Environment.GetEnvironmentVariable("PLAYER_SEED"), out i_seed))
        {
            i_seed = 1;
        }

        Boot(i_seed);
        foreach (string Str_line in Str_lines)
        {
            if (Engine.QuitRequested) { break; }
            Command(Str_line);
        }

        Out("end: scene " + Engine.LoadedScene + ", frame " + Engine.Frame + ", game time " + Engine.GameTime.ToString("0.00", CultureInfo.InvariantCulture));
        return 0;
    }

    public static void Boot(int seed = 1)
    {
        Engine.Reset(seed);
        Engine.RegisterScene("Title", TitleScene.Build);
        Engine.RegisterScene("test", GameScene.Build);
        Application.LoadLevel("Title");
        Engine.Step();
    }
#endregion Main

#region Command
    /// <summary>
    /// Runs one script command. Input commands (click, drag, key, focus, pause, load) take their
    /// frames; wait runs the loop for that many seconds.
    /// </summary>
    public static void Command(string line)
    {
        string[] Str_words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (Str_words.Length == 0 || Str_words[0].StartsWith("#")) { return; }

        string Str_arg = Str_words.Length > 1 ? Str_words[1] : "";
        float f_a, f_b, f_c;
        bool is_flag;
        KeyCode key;
        switch (Str_words[0])
        {
            case "wait":
                if (!Number(Str_arg, out f_a)) { break; }
                Engine.Run(f_a);
                return;

            case "click":
                if (!Engine.Click(Str_arg)) { Out("click: nothing tapped at " + Str_arg); }
                Engine.Step();
                return;

            case "drag":
                if (Str_words.Length != 4 || !Number(Str_words[1], out f_a) || !Number(Str_words[2], out f_b) || !Number(Str_words[3], out f_c)) { break; }
                Drag(new Vector2(f_a, f_b), f_c);
                return;

            case "key":
                if (!Enum.TryParse(Str_arg, true, out key)) { break; }
                Engine.Key(key);
                Engine.Step();
                return;

            case "focus":
            case "pause":
                if (!bool.TryParse(Str_arg, out is_flag)) { break; }
                Engine.Broadcast(Str_words[0] == "focus" ? "OnApplicationFocus" : "OnApplicationPause", is_flag);
                Engine.Step();
                return;

            case "load":
                Application.LoadLevel(Str_arg);
                Engine.Step();
                return;

            case "show":
                Show();
                return;

            case "quit":
                Application.Quit();
                return;

            case "spawn":
                Out("spawn: not available");
                return;
        }
        Out("bad command: " + line.Trim());
    }

    /// <summary>
    /// Finger 0 goes down at the screen's centre, moves by an equal share of the delta each frame
    /// for the given seconds, and lifts.
    /// </summary>
    private static void Drag(Vector2 Vec2_delta, float f_seconds)
    {
        int i_frames = Math.Max(1, (int)Math.Round(f_seconds * 60f));
        Vector2 Vec2_pos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);

        Engine.Touch(0, Vec2_pos, TouchPhase.Began);
        Engine.Step();
        for (int i = 0; i < i_frames; i++)
        {
            Vec2_pos = Vec2_pos + Vec2_delta * (1f / i_frames);
            Engine.Touch(0, Vec2_pos, TouchPhase.Moved);
            Engine.Step();
        }
        Engine.Touch(0, Vec2_pos, TouchPhase.Ended);
        Engine.Step();
    }
#endregion Command

#region Show
    /// <summary>
    /// Prints every active widget: its path, sprite name or text, alpha and position (UI pixels
    /// under its UIRoot, else world units).
    /// </summary>
    private static void Show()
    {
        Out("show: scene " + Engine.LoadedScene + " at " + Engine.GameTime.ToString("0.00", CultureInfo.InvariantCulture));
        foreach (GameObject GObj in Engine.Objects)
        {
            UIWidget UI_widget = GObj.GetComponent<UIWidget>();
            if (UI_widget == null || !UI_widget.enabled || !GObj.activeInHierarchy) { continue; }

            UISprite UI_sprite = UI_widget as UISprite;
            UILabel UI_label = UI_widget as UILabel;
            string Str_what = UI_sprite != null ? UI_sprite.spriteName : UI_label != null ? "\"" + UI_label.text + "\"" : "";

            string Str_path = GObj.name;
            Transform Trans_root = null;
            for (Transform t = GObj.transform.parent; t != null; t = t.parent)
            {
                Str_path = t.name + "/" + Str_path;
                if (t.GetComponent<UIRoot>() != null) { Trans_root = t; }
            }
            Vector3 Vec3_pos = Trans_root != null ? Trans_root.InverseTransformPoint(GObj.transform.position) : GObj.transform.position;

            Out("  " + Str_path + "  " + Str_what + "  alpha " + F(UI_widget.alpha) + "  (" + F(Vec3_pos.x) + ", " + F(Vec3_pos.y) + ")");
        }
    }
#endregion Show

#region Helpers
    private static bool Number(string Str_word, out float f_value)
    {
        return float.TryParse(Str_word, NumberStyles.Float, CultureInfo.InvariantCulture, out f_value);
    }

    private static string F(float f_value)
    {
        return f_value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The player's own lines go where the engine's go, so a test reads them in Engine.Lines.
    /// </summary>
    private static void Out(string Str_line)
    {
        Engine.Lines.Add(Str_line);
        if (Engine.Print != null) { Engine.Print(Str_line); }
    }
#endregion Helpers
}
