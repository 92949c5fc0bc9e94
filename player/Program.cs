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
                try { if (!Spawn(Str_words)) { break; } }
                catch (Exception e) { Engine.Report("SpawnCenter.Spawn", e); }
                Engine.Step();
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

    /// <summary>
    /// spawn <code> <x> <y> <type> [<x>,<y> ...]: SpawnCenter.Spawn into the current map, with a
    /// path when points follow. x and y are in the play field's units (SpawnCenter's frame: the
    /// screen is x +-120, y +-213), turned into the map's (an air item, 2, stays SpawnCenter's, as
    /// the game drops them). <type> is the angle of a bullet (4, 15), the row of an explosion (6,
    /// EnemyBoomEffect_Local) and the TankMovePattern of a tank (3, 13; a tank's step patterns
    /// Once_Loop_AddValueAction, Wait_AfterAction and InputDelayOnce_AddValueAction take the points
    /// as the steps they are).
    /// </summary>
    private static bool Spawn(string[] Str_words)
    {
        float f_code, f_x, f_y, f_type;
        if (Str_words.Length < 5 || !Number(Str_words[1], out f_code) || !Number(Str_words[2], out f_x) || !Number(Str_words[3], out f_y) || !Number(Str_words[4], out f_type)) { return false; }
        GameObject GObj_spawn = GameObject.FindWithTag("SpawnCenter"), GObj_map = GameObject.FindWithTag("MapMaster");
        if (GObj_spawn == null || GObj_map == null) { Out("spawn: no SpawnCenter in scene " + Engine.LoadedScene); return true; }

        // A probe under SpawnCenter turns field points into world points; MapController hands
        // out its current map only by parenting to it.
        Transform Trans_probe = new GameObject("SpawnProbe").transform;
        Trans_probe.parent = GObj_spawn.transform;
        Func<float, float, Vector3> World = (x, y) => { Trans_probe.localPosition = new Vector3(x, y, 0f); return Trans_probe.position; };

        int i_code = (int)f_code, i_type = (int)f_type;
        bool is_offset = i_code == 3 && (i_type == (int)Root_Common.TankMovePattern.Once_Loop_AddValueAction || i_type == (int)Root_Common.TankMovePattern.Wait_AfterAction || i_type == (int)Root_Common.TankMovePattern.InputDelayOnce_AddValueAction);
        Vector3 Vec3_world = World(f_x, f_y);
        Vector3[] Vec3_path = new Vector3[Str_words.Length - 5];
        for (int i = 0; i < Vec3_path.Length; i++)
        {
            string[] Str_xy = Str_words[5 + i].Split(',');
            if (Str_xy.Length != 2 || !Number(Str_xy[0], out f_x) || !Number(Str_xy[1], out f_y)) { UnityEngine.Object.Destroy(Trans_probe.gameObject); return false; }
            Vec3_path[i] = is_offset ? new Vector3(f_x, f_y, 0f) : World(f_x, f_y);
        }
        GObj_map.GetComponent<MapController>().CharBoom_FindParent(Trans_probe);
        Transform Trans_map = Trans_probe.parent;
        UnityEngine.Object.Destroy(Trans_probe.gameObject);
        Vector3 Vec3_pos = Trans_map.InverseTransformPoint(Vec3_world);
        Vec3_pos.z = 0f;
        for (int i = 0; i < Vec3_path.Length && !is_offset; i++)
        {
            Vec3_path[i] = Trans_map.InverseTransformPoint(Vec3_path[i]);
            Vec3_path[i].z = 0f;
        }

        SpawnCenter CS_spawn = GObj_spawn.GetComponent<SpawnCenter>();
        switch (i_code)
        {
            case 3:
            case 13:
                CS_spawn.Spawn(i_code, (Root_Common.TankMovePattern)i_type, i_code == 3 && Vec3_path.Length == 0 ? null : Vec3_path, Vec3_pos, Trans_map, 0f, 0f, 0);
                break;
            case 12:
                if (Vec3_path.Length > 0) { CS_spawn.Spawn(i_code, Root_Common.TankMovePattern.Infinite_TwoAction, Vec3_path, Vec3_pos, Trans_map, 0f, f_type, 0); }
                else { CS_spawn.Spawn(i_code, Vec3_pos, f_type, Trans_map); }
                break;
            case 8:
                if (Vec3_path.Length > 0) { CS_spawn.Spawn(i_code, Vec3_path, Vec3_pos, i_type, Trans_map); }
                else { CS_spawn.Spawn(i_code, Vec3_pos, f_type, Trans_map); }
                break;
            case 0:
                if (Vec3_path.Length > 0) { CS_spawn.Spawn(i_code, Vec3_path[0], Vec3_pos, f_type, Trans_map); }
                else { CS_spawn.Spawn(i_code, Vec3_pos, f_type, Trans_map); }
                break;
            case 4:
            case 15:
                CS_spawn.Spawn(i_code, new Vector3(Vec3_world.x, Vec3_world.y, 0f), f_type, Trans_map);
                break;
            case 2:
                CS_spawn.Spawn(i_code, Vec3_world);
                break;
            case 6:
                CS_spawn.EnemyBoomEffect_Local(i_type, Vec3_pos, Trans_map);
                break;
            default:
                CS_spawn.Spawn(i_code, Vec3_pos, f_type, Trans_map);
                break;
        }
        return true;
    }
#endregion Command

#region Show
    /// <summary>
    /// Prints every active widget: its path, sprite name or text, alpha and position (UI pixels
    /// under its UIRoot, else world units); then the GUILayout labels of the last frame.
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
        foreach (string Str_label in Engine.GuiLabels)
        {
            Out("  gui: " + Str_label);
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
