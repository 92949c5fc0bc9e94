/*
 * Drives the title flow through Program.Boot, text commands sent to Program.Command, and
 * Engine.Run and Engine.Step. It then checks what Engine.Objects, Engine.Lines and the
 * SuperManager statics show. Most tests start from a fresh boot. BootToMenu chains the boot, 3.2
 * seconds of splash and a tap on TitleAction to reach the menu quickly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The title screen's jobs, run through the player's "Title" scene and the stand-in's loop.
/// </summary>
public class TitleTests : TestWorld
{
#region Helpers
    private static UISprite Sprite(string name)
    {
        // Several objects can share a name, so this takes the first one that has a UISprite and
        // throws if none does.
        return Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<UISprite>()).First(s => s != null);
    }

    private static float CobraY()
    {
        return Obj("Cobra").transform.localPosition.y;
    }

    private static int Count(Func<GameObject, bool> match)
    {
        return Engine.Objects.Count(match);
    }

    /// <summary>Boots, lets the splash end, and taps the title to skip the intro.</summary>
    private static void BootToMenu()
    {
        Program.Boot();
        // 3.2 seconds is past the splash's end, which is the moment the splash test first sees
        // TitleAction.
        Engine.Run(3.2f);
        Program.Command("click TitleAction");
    }
#endregion Helpers

#region Jobs
    [Fact]
    public void Splash_FadesInHoldsFadesOut_ThenTitleStarts()
    {
        Program.Boot();
        Assert.False(Shown("TitleAction"));

        // Timing: at 0.5 s the alpha is part way in, at 1.5 s it is full, at 2.5 s it is part way
        // out, and by 3.2 s the splash is gone.
        Engine.Run(0.5f);
        Assert.InRange(Sprite("SplashSprite").alpha, 0.3f, 0.7f);
        Engine.Run(1f);
        Assert.Equal(1f, Sprite("SplashSprite").alpha);
        Engine.Run(1f);
        Assert.InRange(Sprite("SplashSprite").alpha, 0.3f, 0.7f);
        Assert.False(Shown("TitleAction"));

        Engine.Run(0.7f);
        Assert.False(Shown("Splash"));
        Assert.True(Shown("TitleAction"));
        // Exactly one SuperManager must exist once the splash ends.
        Assert.Equal(1, Count(o => o.tag == "SuperManager"));
    }

    [Fact]
    public void Splash_IsSkippedWhenSuperManagerExists()
    {
        Program.Boot();
        Engine.Run(3.2f);
        // Leaving for test and loading Title again returns with a SuperManager already present, so
        // the title opens without the splash and the Cobra starts near its intro height.
        Program.Command("load test");
        Program.Command("load Title");

        Assert.Equal("Title", Engine.LoadedScene);
        Assert.False(Shown("Splash"));
        Assert.True(Shown("TitleAction"));
        Assert.InRange(CobraY(), 240f, 250f);
        Assert.Equal(1, Count(o => o.tag == "SuperManager"));
    }

    [Fact]
    public void TitleIntro_FliesDownWhileFramesCycle_ThenShowsMenu()
    {
        Program.Boot();
        Engine.Run(3.2f);
        Assert.InRange(CobraY(), 200f, 250f);
        Assert.False(Shown("Menu_Start"));

        var propeller1 = new HashSet<string>();
        var propeller2 = new HashSet<string>();
        var title = new HashSet<string>();
        // Collecting distinct sprite names over 60 steps gives the number of frames each animation
        // cycles through: three, four and two.
        for (int i = 0; i < 60; i++)
        {
            Engine.Step();
            propeller1.Add(Sprite("Cobra_Propeller1").spriteName);
            propeller2.Add(Sprite("Cobra_Propeller2").spriteName);
            title.Add(Sprite("Title").spriteName);
        }
        Assert.Equal(3, propeller1.Count);
        Assert.Equal(4, propeller2.Count);
        Assert.Equal(new HashSet<string> { "op2_title1", "op2_title2" }, title);

        // Four more seconds end the intro: the Cobra rests at y 5 and the title holds its third
        // frame.
        Engine.Run(4f);
        Assert.Equal(5f, CobraY());
        Assert.True(Shown("Menu_Start"));
        Assert.True(Shown("Menu_Help"));
        Assert.Equal("op2_title3", Sprite("Title").spriteName);
    }

    [Fact]
    public void TitleIntro_TapSkipsToTheEnd()
    {
        BootToMenu();

        Assert.Equal(5f, CobraY());
        Assert.True(Shown("Menu_Start"));
        Assert.True(Shown("Menu_Help"));
        Assert.Equal("op2_title3", Sprite("Title").spriteName);
        // After the tap the title stays on its final frame instead of cycling again.
        Engine.Run(0.5f);
        Assert.Equal("op2_title3", Sprite("Title").spriteName);
    }

    [Fact]
    public void Help_OpensAndBackOrEscapeCloses_EscapeOnMainScreenQuits()
    {
        BootToMenu();

        Program.Command("click Menu_Help");
        Assert.True(Shown("SubMenu_Help"));
        Assert.False(Shown("SubMenu_Coin"));
        Assert.Equal("ui_help", Sprite("SubMenuTitle").spriteName);
        Program.Command("click SubMenu_back");
        Assert.False(Shown("SubMenus"));

        Program.Command("click Menu_Help");
        // Escape first closes the open submenu without quitting. The second Escape, on the main
        // screen, requests a quit and logs a line ending in Application.Quit.
        Program.Command("key Escape");
        Assert.False(Shown("SubMenus"));
        Assert.False(Engine.QuitRequested);

        Program.Command("key Escape");
        Assert.True(Engine.QuitRequested);
        Assert.EndsWith("Application.Quit", Engine.Lines.Last());
    }

    [Fact]
    public void Start_FadesAndLoadsTestOnce_SuperManagerSurvives()
    {
        BootToMenu();

        Program.Command("click Menu_Start");
        Engine.Run(0.5f);
        // These clicks come during the fade, so they must change nothing: there is still a single
        // "load test" line and the submenus stay hidden.
        Program.Command("click Menu_Start");
        Program.Command("click Menu_Help");
        Assert.True(Shown("Cover"));
        Assert.InRange(Sprite("CoverSprite").alpha, 0.3f, 0.7f);
        Assert.False(Shown("SubMenus"));

        // The load ends in the frame it starts: the loading frames are read as the title left them.
        UISprite UI_loading = Sprite("LoadingName");
        Engine.Run(1.5f);
        Assert.Equal("test", Engine.LoadedScene);
        Assert.True(UI_loading.transform.parent.gameObject.activeSelf);
        Assert.Equal("ui_loading1_2", UI_loading.spriteName);
        Assert.Single(Engine.Lines, l => l.EndsWith("load test"));
        Assert.Equal(0, Count(o => o.name == "TitleAction"));
        Assert.Equal(1, Count(o => o.tag == "SuperManager"));
    }

    [Fact]
    public void SavedSettings_SecondRunSeesWhatTheFirstSaved()
    {
        Program.Boot();
        Engine.Run(3.2f);
        // A fresh prefs file yields these defaults.
        Assert.Equal(30000, SuperManager.HighScore);
        Assert.True(SuperManager.SoundSystem);
        SuperManager.HighScore = 45000;
        SuperManager.SoundSystem = false;

        // The statics outlive a run in one process: make them stale so the second run must read.
        SuperManager.i_highScore = 0;
        SuperManager.is_soundOn = true;
        // PLAYERPREFS_PATH stays set until Dispose, so this second boot reads the file the first
        // run wrote.
        Program.Boot();
        Engine.Run(3.2f);
        Assert.Equal(45000, SuperManager.HighScore);
        Assert.False(SuperManager.SoundSystem);
    }
#endregion Jobs

#region Rules
    [Fact]
    public void Taps_BeforeTheMenuShows_DoNothing()
    {
        Program.Boot();
        // This tap comes during the splash, and the Menu_Start click comes during the intro.
        // Neither may load a scene or move the Cobra out of its intro range.
        Program.Command("click TitleAction");
        Engine.Run(3.2f);
        Program.Command("click Menu_Start");
        Assert.InRange(CobraY(), 200f, 250f);
        Assert.Equal("Title", Engine.LoadedScene);

        Program.Command("click TitleAction");
        Program.Command("click TitleAction");
        // Four clicks are sent in all, and three of them must log "click: nothing tapped".
        Assert.Equal(3, Engine.Lines.Count(l => l.StartsWith("click: nothing tapped")));
    }
#endregion Rules
}
