using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The debug components' jobs, run through the player's "test" scene and the stand-in's loop.
/// </summary>
public class DebugTests : TestWorld
{
#region Helpers
    private static T Comp<T>() where T : Component
    {
        return Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    private static void BootToTest()
    {
        Program.Boot();
        Program.Command("load test");
    }
#endregion Helpers

#region Jobs
    [Fact]
    public void FPS_Check_ShowsTheAverageEveryHalfSecond()
    {
        BootToTest();
        UILabel UI_label = Obj("FPS_Label").GetComponent<UILabel>();
        Engine.Run(0.4f);
        Assert.Equal("", UI_label.text);

        Engine.Run(0.2f);
        Assert.Equal("60", UI_label.text);
        Assert.Equal(Color.green, UI_label.color);

        // Not again until the next half second is up.
        UI_label.text = "";
        // The label was cleared at 0.6 s. Nothing is written by 0.9 s; the next average appears by
        // 1.1 s.
        Engine.Run(0.3f);
        Assert.Equal("", UI_label.text);
        Engine.Run(0.2f);
        Assert.Equal("60", UI_label.text);
    }

    [Fact]
    public void LoadingTime_ClickTimesALoadOfTest()
    {
        BootToTest();
        Engine.Step();
        Assert.Equal(new[] { "Loading Time Window", "DeltaTime = 0", "RealTime = 0" }, Engine.GuiLabels);

        Program.Command("click ClickToPlay");
        Engine.Run(0.1f);
        // One "load test" comes from BootToTest and one from the click. The single LoadingTime
        // shows the load replaced the scene rather than adding a second copy.
        Assert.Equal(2, Engine.Lines.Count(l => l.EndsWith("load test")));
        Assert.Single(Engine.Objects, o => o.GetComponent<LoadingTime>() != null);

        LoadingTime CS_loading = Comp<LoadingTime>();
        Assert.False(CS_loading.is_check);
        // Two frames at 60 fps give 2/60, about 0.0333 s, for both the scaled and the real time.
        Assert.Equal(2f / 60f, CS_loading.f_time, 4);
        Assert.Equal(2f / 60f, CS_loading.f_realTime, 4);
        Assert.Equal("DeltaTime = " + CS_loading.f_time, Engine.GuiLabels[1]);
    }

    [Fact]
    public void ResolutionSwitcher_HeightFromAspect_NeverUnderConfigured()
    {
        Program.Boot();
        Screen.SetResolution(720, 1600, true);
        Program.Command("load Title");
        Assert.Equal(1600, Comp<UIRoot>().manualHeight);

        Screen.SetResolution(800, 1280, true);
        Program.Command("load test");
        Assert.Equal(1280, Comp<UIRoot>().manualHeight);
    }

    [Fact]
    public void ScreenSet_ScalesByScreenHeight_UnlistedSizeQuits()
    {
        BootToTest();
        Assert.Equal(Vector3.one, Obj("ScreenSet").transform.localScale);

        Screen.SetResolution(1080, 1920, true);
        Program.Command("load test");
        // 1920 / 1280 = 1.5.
        Assert.Equal(Vector3.one * 1.5f, Obj("ScreenSet").transform.localScale);
        Assert.False(Engine.QuitRequested);

        // A 1280 height does not make a size listed: 1080x1280 still quits.
        Screen.SetResolution(1080, 1280, true);
        Program.Command("load test");
        Assert.Contains(Engine.Lines, l => l.EndsWith("Not Use Screen Size"));
        Assert.True(Engine.QuitRequested);

        // Application.Quit returns early once QuitRequested is set, so the world is booted again
        // before the second unlisted size is tried.
        BootToTest();
        Screen.SetResolution(600, 1000, true);
        Program.Command("load test");
        Assert.Contains(Engine.Lines, l => l.EndsWith("Not Use Screen Size"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void UIViewport_CameraFollowsTheMarkers()
    {
        BootToTest();
        Engine.Step();
        Camera CS_camera = Obj("UIViewport").GetComponent<Camera>();
        Assert.Equal(new Rect(0f, 0.5f, 0.5f, 0.5f), CS_camera.rect);
        Assert.Equal(0.5f, CS_camera.orthographicSize, 4);

        Obj("Viewport_BottomRight").transform.localPosition = new Vector3(360f, -640f, 0f);
        Engine.Step();
        Assert.Equal(new Rect(0f, 0f, 1f, 1f), CS_camera.rect);
        Assert.Equal(1f, CS_camera.orthographicSize, 4);
    }

    [Fact]
    public void Test_CheckDistance_PinsTheDepthOfItsType_MeasuresToTheShip()
    {
        BootToTest();
        Engine.Run(0.5f);
        Test_CheckDistance CS_check = Comp<Test_CheckDistance>();
        Vector3 Vec3_ship = GameObject.FindWithTag("Char").transform.position;
        Vector3 Vec3_pos = CS_check.transform.position;

        Assert.Equal(-6.1f, Vec3_pos.z, 4);
        // Vector2.Distance takes the Vector3s as Vector2s, so the -6.1 depth plays no part in the
        // distance.
        Assert.Equal(Vector2.Distance(Vec3_ship, Vec3_pos), CS_check.f_distance, 4);
    }

    [Fact]
    public void Test_MapSubEnemy_DeactivatesAtYZero()
    {
        BootToTest();
        GameObject GObj_sub = Obj("Test_MapSubEnemy");
        Engine.Run(4.9f);
        Assert.True(GObj_sub.activeSelf);

        // Drifting 0.1 a second (see Test_move), the object reaches y = 0 between 4.9 s and 5.1 s.
        // It stops within one frame's step, about 0.0017, below zero.
        Engine.Run(0.2f);
        Assert.False(GObj_sub.activeSelf);
        Assert.False(GObj_sub.GetComponent<Test_MapSubEnemy>().Test_is_live);
        Assert.InRange(GObj_sub.transform.position.y, -0.01f, 0f);
    }

    [Fact]
    public void Test_move_DriftsDown()
    {
        BootToTest();
        Transform Trans_sub = Obj("Test_MapSubEnemy").transform;
        float f_y = Trans_sub.position.y;
        Engine.Run(1f);
        Assert.Equal(f_y - 0.1f, Trans_sub.position.y, 3);
        Assert.Equal(-200f / 640f, Trans_sub.position.x, 4);
    }

    [Fact]
    public void Test_tankShadow_ShadowFollowsTheRotation()
    {
        BootToTest();
        Engine.Run(1f);
        Test_tankShadow CS_tank = Comp<Test_tankShadow>();
        Assert.Equal("Test_tankBody", CS_tank.rot.name);
        Assert.Equal(180f, CS_tank.rot.eulerAngles.y, 3);
        Assert.Equal(CS_tank.f_angle, CS_tank.rot.eulerAngles.z, 3);

        // The shadow was placed from last frame's angle: x sweeps with it, y holds its edge.
        float f_before = CS_tank.f_angle - 20f / 60f;
        Assert.Equal(Mathf.Cos(f_before * 2f * Mathf.Deg2Rad) * 3f, CS_tank.shadow.localPosition.x, 3);
        Assert.Equal(-3f, CS_tank.shadow.localPosition.y);
        Assert.Contains(Engine.Lines, l => l.EndsWith("(0.0, 180.0, " + f_before.ToString("F1") + ")"));
    }

    [Fact]
    public void test_LeftControlPushes_BackToStartAtAWall()
    {
        BootToTest();
        Engine.Step();
        test CS_test = Comp<test>();
        Vector3 Vec3_start = CS_test.transform.position;

        Program.Command("key LeftControl");
        Engine.Run(0.5f);
        Assert.True(CS_test.is_move);
        Assert.True(CS_test.transform.position.x > Vec3_start.x);

        Engine.Run(2f);
        Assert.False(CS_test.is_move);
        Assert.Equal(Vec3_start, CS_test.transform.position);
        Assert.Equal(Vector3.zero, CS_test.constantForce.force);
    }

    [Fact]
    public void test_temp_LogsTheFanOffsets()
    {
        BootToTest();
        // Only the text after each line's first 11 characters is compared. The offsets step by 30
        // to _i_half steps on each side: 0, +30, +60, then -30, -60.
        string[] Str_logs = Engine.Lines.Where(l => l.Contains("_i_half") || l.Contains("temp = ")).Select(l => l.Substring(11)).ToArray();
        Assert.Equal(new[] { "_i_half = 2", "temp = 0", "temp = 30", "temp = 60", "temp = -30", "temp = -60" }, Str_logs);
    }

    [Fact]
    public void mesRenderTest_LogsLeavingTheView()
    {
        BootToTest();
        Engine.Step();
        mesRenderTest CS_render = Comp<mesRenderTest>();
        Assert.True(CS_render.is_attack);

        Engine.Run(0.7f);
        Assert.False(CS_render.is_attack);
        Assert.True(CS_render.is_play);
        // The message is logged once, not on every frame after leaving the view.
        Assert.Single(Engine.Lines, l => l.EndsWith("is_attack false"));
    }
#endregion Jobs
}
