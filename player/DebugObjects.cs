using UnityEngine;
using static SceneParts;

/// <summary>
/// The debug components of the "test" scene on objects of their own, each with the Inspector
/// fields it reads (Test_move rides on two of them to carry them down), and ResolutionSwitcher
/// on the UIRoot of both scenes. Positions are UI pixels under the UIRoot (one world unit is 640
/// pixels). None of them carries a tag, so the game's trigger handlers, which all compare tags,
/// pass over their colliders.
/// </summary>
public static class DebugObjects
{
#region Build
    /// <summary>
    /// Called once at the end of GameScene.Build with the scene's UIRoot.
    /// </summary>
    public static void Build(Transform Trans_uiRoot)
    {
        AddResolutionSwitcher(Trans_uiRoot);

        // FPS_Check writes the average into its label; the label stays in the top-left corner.
        GameObject GObj_fps = Child(Trans_uiRoot, "FPS_Check", -300f, 600f);
        GObj_fps.AddComponent<FPS_Check>().UI_temp = Label(GObj_fps.transform, "FPS_Label", 0f, 0f);

        // LoadingTime keeps itself with DontDestroyOnLoad, so the one an earlier load kept is
        // used again rather than stacking a window on each load of this scene.
        GameObject GObj_click = Child(Trans_uiRoot, "ClickToPlay", 300f, 500f);
        Box(GObj_click, 100f, 60f, 1f);
        GObj_click.AddComponent<ClickToPlay>().CS_loadingTimeStart = KeptLoadingTime();

        // ScreenSet scales its own object only: it is empty, so the game keeps its scale.
        Child(Trans_uiRoot, "ScreenSet", 0f, 0f).AddComponent<ScreenSet>().is_Andriod = true;

        // A second camera, not the main one, follows the markers: the top-left corner of the
        // screen and its centre, which give the top-left quarter.
        GameObject GObj_viewport = Child(Trans_uiRoot, "UIViewport", 0f, 0f);
        GObj_viewport.AddComponent<Camera>();
        UIViewport CS_viewport = GObj_viewport.AddComponent<UIViewport>();
        CS_viewport.topLeft = Child(Trans_uiRoot, "Viewport_TopLeft", -360f, 640f).transform;
        CS_viewport.bottomRight = Child(Trans_uiRoot, "Viewport_BottomRight", 0f, 0f).transform;

        Child(Trans_uiRoot, "Test_CheckDistance", 0f, 300f).AddComponent<Test_CheckDistance>().EnemyType = Test_CheckDistance.CheckEnemyType.MiniHelicopter;

        // Test_move drifts it down from world y 0.5 until Test_MapSubEnemy deactivates it at y 0.
        GameObject GObj_sub = Child(Trans_uiRoot, "Test_MapSubEnemy", -200f, 320f);
        Sprite(GObj_sub.transform, "Test_MapSubEnemySprite", "minihelicopter1_1", 0f, 0f);
        GObj_sub.AddComponent<Test_MapSubEnemy>();
        GObj_sub.AddComponent<Test_move>();

        // rot is the first child (its Awake finds it), the shadow the second.
        GameObject GObj_tank = Child(Trans_uiRoot, "Test_tankShadow", 200f, -300f);
        Sprite(GObj_tank.transform, "Test_tankBody", "tank1_1", 0f, 0f);
        GObj_tank.AddComponent<Test_tankShadow>().shadow = Sprite(GObj_tank.transform, "Test_tankShadow_Shadow", "tank1_shadow", 0f, 0f).transform;

        // Pushed right by LeftControl until it meets a wall; then it is back at its start.
        GameObject GObj_test = Child(Trans_uiRoot, "test", 0f, -500f);
        Sprite(GObj_test.transform, "testSprite", "test_box", 0f, 0f);
        Box(GObj_test, 20f, 20f, 1f);
        GObj_test.AddComponent<test>().f_speed = 1f;

        Child(Trans_uiRoot, "test_temp", 0f, 0f).AddComponent<test_temp>()._i_fireCount = 5;

        // Seen at first near the bottom edge, Test_move carries it out of view.
        GameObject GObj_render = Child(Trans_uiRoot, "mesRenderTest", 200f, -600f);
        GObj_render.AddComponent<Renderer>();
        GObj_render.AddComponent<mesRenderTest>();
        GObj_render.AddComponent<Test_move>();
    }
#endregion Build

#region ResolutionSwitcher
    /// <summary>
    /// ResolutionSwitcher on a scene's UIRoot: the design is 720 wide and never under 1280 high.
    /// </summary>
    public static void AddResolutionSwitcher(Transform Trans_uiRoot)
    {
        ResolutionSwitcher CS_switcher = Trans_uiRoot.gameObject.AddComponent<ResolutionSwitcher>();
        CS_switcher.kCurrentSection = new PivotSection();
        CS_switcher.kCurrentSection.vResolution = new Vector2(720f, 1280f);
    }
#endregion ResolutionSwitcher

#region Parts
    private static LoadingTime KeptLoadingTime()
    {
        foreach (GameObject GObj_kept in Engine.Objects)
        {
            LoadingTime CS_kept = GObj_kept.GetComponent<LoadingTime>();
            if (CS_kept != null)
            {
                return CS_kept;
            }
        }
        return new GameObject("LoadingTime").AddComponent<LoadingTime>();
    }
#endregion Parts
}
