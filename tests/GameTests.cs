/*
 * Drives the game scene through the harness and checks what the player would see: the program is
 * booted, commands and clicks go in, simulated time is run, and UI labels, the ship, the maps, the
 * sound and the object pools are read back. StartGame and ShootAtShip set up most tests: the first
 * waits until the ship is in play, the second waits for a death. Tests that kill the ship more
 * than once run 2.2 s between deaths so each respawn ends first. Several tests leave global state
 * changed, such as Time.timeScale and PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game scene's jobs, run through the player's "test" scene and the stand-in's loop, then the
/// rules they rest on.
/// </summary>
public class GameTests : TestWorld
{
#region Helpers
    /// <summary>
    /// Calls Tagged on every read rather than storing the result, so the lookup is repeated after a
    /// scene load.
    /// </summary>
    private static SoundMaster Sound { get { return Tagged<SoundMaster>("SoundMaster"); } }

    private static string Label(UIManager.UI_Parts part)
    {
        // Casts the enum value to an index into UILabel_Parts, so the array order has to follow
        // UI_Parts.
        return UI.UILabel_Parts[(int)part].text;
    }

    private static string[] Missiles()
    {
        // Reads child 0 of each active player missile, so every CharMissile object needs a first
        // child with a UISprite.
        return Engine.Objects.Where(o => o.GetComponent<CharMissile>() != null && o.activeInHierarchy)
            .Select(o => o.transform.GetChild(0).GetComponent<UISprite>().spriteName).ToArray();
    }

    /// <summary>Boots, lets the title make SuperManager, loads "test" and waits out the take-off.</summary>
    private static void StartGame()
    {
        Program.Boot();
        // 3.2 s of simulated time lets the title scene run before anything is loaded; the
        // stage-start test waits the same amount before it clicks.
        Engine.Run(3.2f);
        Program.Command("load test");
        // The bomb is held back (Check_BombState true) until the ship is in play.
        RunUntil(() => !Ship.Check_BombState(), 30f);
    }

    /// <summary>An enemy bullet fired straight down at the ship from just above it.</summary>
    private static void ShootAtShip()
    {
        Vector3 Vec3_ship = Ship.transform.localPosition;
        // Spawn code 4 at the ship's x, 40 above it, with type 0; the spawn arguments are code, x,
        // y and type.
        Program.Command("spawn 4 " + Vec3_ship.x + " " + (Vec3_ship.y + 40f) + " 0");
        // Waits up to 2 s for the die state. Callers that shoot again first run 2.2 s so the
        // respawn finishes.
        RunUntil(() => Ship.Check_PlayerDieState(), 2f);
    }
#endregion Helpers

#region Jobs
    [Fact]
    public void StageStart_CoverFades_TakeOffCarriesShip_MusicPlays_MapsScroll_ThenShipFires()
    {
        Program.Boot();
        Engine.Run(3.2f);
        // The same click path a player takes from the title; the cover must already be shown when
        // "test" loads.
        Program.Command("click TitleAction");
        Program.Command("click Menu_Start");
        RunUntil(() => Engine.LoadedScene == "test", 3f);
        Assert.True(Shown("Cover"));

        // After 2 s the cover has faded and the ship sits on the take-off carrier, with the first
        // stage's music looping.
        Engine.Run(2f);
        Assert.False(Shown("Cover"));
        Assert.Equal("BetweenStartAndFinish", Ship.transform.parent.name);
        Assert.Equal("Stage_No1", Sound.audio.clip.name);
        Assert.True(Sound.audio.isPlaying && Sound.audio.loop);
        float f_y = Ship.transform.position.y;
        Engine.Run(1f);
        // The ship's world y rises while it is carried, but map 0 has not yet left -300 and
        // nothing is fired.
        Assert.True(Ship.transform.position.y > f_y);
        Assert.Equal(-300f, Maps.GObj_Maps[0].transform.localPosition.y);
        Assert.Empty(Missiles());

        // Clearing the bomb state marks the ship as in play: it moves under GameRoot, the maps
        // start scrolling and auto-fire begins.
        RunUntil(() => !Ship.Check_BombState(), 20f);
        Assert.Equal("GameRoot", Ship.transform.parent.name);
        Engine.Run(1f);
        Assert.True(Maps.GObj_Maps[0].transform.localPosition.y < -300f);
        Assert.NotEmpty(Missiles());
    }

    [Fact]
    public void Drag_MovesShipByTouchPercentage_WithTiltFrames_InsideLimits_AndShiftsMaps()
    {
        StartGame();
        Vector3 Vec3_start = Ship.transform.localPosition;

        Vector2 Vec2_finger = new Vector2(360f, 640f);
        Engine.Touch(0, Vec2_finger, TouchPhase.Began);
        Engine.Step();
        // 48 moves of (1, 0.5) px give 48 px right and 24 up, long enough (0.6 s) to reach the
        // full-tilt frames.
        for (int i = 0; i < 48; i++)
        {
            Vec2_finger += new Vector2(1f, 0.5f);
            Engine.Touch(0, Vec2_finger, TouchPhase.Moved);
            Engine.Step();
        }
        // After 0.6 s of moving right the full-tilt frames (row 4) show.
        Assert.Contains(Ship.UI_Char[0].spriteName, new[] { "cobra1_13", "cobra1_14", "cobra1_15" });
        Engine.Touch(0, Vec2_finger, TouchPhase.Ended);
        Engine.Step();

        // 48 px right, 24 up, times 65 % and the 0.5 conversion rate.
        Vector3 Vec3_moved = Ship.transform.localPosition - Vec3_start;
        Assert.Equal(15.6f, Vec3_moved.x, 2);
        Assert.Equal(7.8f, Vec3_moved.y, 2);
        // The map shifts against the ship's x. For example, a ship at x 15.6 puts map 0 at 60 -
        // 33.416 * 0.1418 ≈ 55.26; a ship at +110 puts it at about 26.58.
        float f_mapX = 60f - 0.6075624f * 55f * (Ship.transform.localPosition.x / 110f);
        Assert.Equal(f_mapX, Maps.GObj_Maps[0].transform.localPosition.x, 2);

        // A step that would leave x +-110 or y +-190 is not taken.
        Program.Command("drag -600 0 2");
        // The range lets the last step taken stop short of the limit, because a step that would
        // cross it is dropped whole.
        Assert.InRange(Ship.transform.localPosition.x, -110f, -105f);
        Program.Command("drag 0 1200 2");
        Assert.InRange(Ship.transform.localPosition.y, 180f, 190f);
    }

    [Fact]
    public void AutoFire_EachWeaponType_FiresItsPattern_MoreAtLevel10_FromThePoolOf100()
    {
        StartGame();
        // Indexed by weapon type 0 to 3, which GetItem(1 + i) in Fire selects.
        string[] Str_kinds = { "normal fire", "laser", "multiway fire", "sides fire" };
        Func<GameObject, string> Kind = o => o.transform.GetChild(0).GetComponent<UISprite>().spriteName;
        // Twinkles ("shot beam") are left out, so only real shots are counted and checked for
        // their kind.
        Func<GameObject[]> Shots = () => Engine.Objects.Where(o => o.GetComponent<CharMissile>() != null && o.activeInHierarchy && !Kind(o).StartsWith("shot beam")).ToArray();
        // The shots fired in the last half second of 1.5 s with weapon item 1 + i (a slot that was
        // not active the frame before), as their kinds and heights over the ship: all of its kind.
        Func<int, Tuple<string, float>[]> Fire = i =>
        {
            Ship.GetItem(1 + i);
            Engine.Run(1f);
            var fired = new List<Tuple<string, float>>();
            GameObject[] GObj_last = Shots();
            for (int f = 0; f < 30; f++)
            {
                Engine.Step();
                GameObject[] GObj_now = Shots();
                // Item2 is the shot's world height over the ship; a negative value means the shot
                // started behind it.
                fired.AddRange(GObj_now.Except(GObj_last).Select(o => Tuple.Create(Kind(o), o.transform.position.y - Ship.transform.position.y)));
                GObj_last = GObj_now;
            }
            Assert.NotEmpty(fired);
            Assert.All(fired, t => Assert.StartsWith(Str_kinds[i], t.Item1));
            return fired.ToArray();
        };
        // Shot counts at the starting level, kept to compare against the same weapons after ten
        // power-ups.
        int[] i_level0 = Enumerable.Range(0, 4).Select(i => Fire(i).Length).ToArray();
        for (int i = 0; i < 10; i++) { Ship.GetItem(5); }
        for (int i = 0; i < 4; i++)
        {
            Tuple<string, float>[] fired = Fire(i);
            Assert.True(fired.Length > i_level0[i], Str_kinds[i]);
            // Missiles() counts every active CharMissile, twinkles included, so the sum of 100
            // holds only if all of them come from the ship's 100-slot pool.
            Assert.Equal(100, Missiles().Length + Ship.WeaponPool.CurUseItemCount());
            // Only the sides fire also fires backwards at level 10.
            Assert.Equal(i == 3, fired.Any(t => t.Item2 < -0.02f));
        }
        // Shots end at the top wall and return to the pool.
        Assert.All(Engine.Objects.Where(o => o.GetComponent<CharMissile>() != null && o.activeInHierarchy),
            o => Assert.InRange(o.transform.localPosition.y, -250f, 225f));
    }

    [Fact]
    public void Bomb_SpendsOne_RisesAndExplodes_OneAtATime()
    {
        StartGame();
        // (What the blast does to the enemies: EnemyTests.)
        Program.Command("click Menu_Btn_Boom");
        // The starting three bombs drop to two.
        Assert.Equal("2", Label(UIManager.UI_Parts.Boom));
        Assert.True(Shown("BombSprite"));
        Program.Command("click Menu_Btn_Boom");
        // A second click while the first bomb is out spends nothing.
        Assert.Equal("2", Label(UIManager.UI_Parts.Boom));

        Engine.Run(0.5f);
        // After 0.5 s the rising bomb shows its first frame on the object tagged Char_Bomb.
        Assert.Equal("cobra_bomb_1", GameObject.FindWithTag("Char_Bomb").GetComponent<UISprite>().spriteName);
        RunUntil(() => !Shown("BombSprite"), 3f);
        Assert.False(Ship.Check_BombState());
    }

    [Fact]
    public void Score_HitsAndKillsCountUpInTheLabel()
    {
        StartGame();
        // A tank (2 hit points) on the ship's line of fire: its hit (20), then its kill (350).
        Vector3 Vec3_ship = Ship.transform.localPosition;
        // 120 above the ship, so the shots reach it within the 5 s waits.
        Program.Command("spawn 3 " + Vec3_ship.x + " " + (Vec3_ship.y + 120f) + " 0");
        RunUntil(() => Label(UIManager.UI_Parts.CurScore) == "20", 5f);
        RunUntil(() => Label(UIManager.UI_Parts.CurScore) == "370", 5f);
        // 370 does not pass the high score, so that label keeps its starting 30000.
        Assert.Equal("30000", Label(UIManager.UI_Parts.HighScore));
    }

    [Fact]
    public void Death_ExplodesAndFliesBackIn_ThenContinueWindow_YesRevives_NoEndsAtTitle()
    {
        StartGame();
        // A bomb is spent first, so the check after the death shows the count put back to 3.
        Program.Command("click Menu_Btn_Boom");
        Engine.Run(3f);
        ShootAtShip();
        Assert.Equal(1, UI.CharCurrentLife());
        Assert.Equal(new[] { true, false, false }, UI.UI_charLifeList.Select(s => s.gameObject.activeSelf));
        Assert.Equal("3", Label(UIManager.UI_Parts.Boom));
        Assert.Contains(Engine.Objects, o => o.GetComponent<Enemy_Boom>() != null && o.activeInHierarchy);
        Engine.Run(1.1f);
        // 1.1 s after the death the ship is back at (-10, -100) but still in its die state; a
        // second later it can be hit again.
        Assert.Equal(-10f, Ship.transform.localPosition.x, 2);
        Assert.Equal(-100f, Ship.transform.localPosition.y, 2);
        Assert.True(Ship.Check_PlayerDieState());
        Engine.Run(1f);
        Assert.False(Ship.Check_PlayerDieState());

        // Two more deaths use up the lives, and the third opens the continue window.
        ShootAtShip();
        Engine.Run(2.2f);
        ShootAtShip();
        Assert.Equal("ui_continue", UI.UI_pauseWindowTitle.spriteName);
        Engine.Run(2f);
        // 2 s into the window the countdown label reads "3".
        Assert.Equal("3", Label(UIManager.UI_Parts.GameOverTime));
        Program.Command("click Continue_Yes");
        Assert.False(Shown("PauseWindow"));
        // Yes closes the window and gives back two lives and three bombs.
        Assert.Equal(2, UI.CharCurrentLife());
        Assert.Equal("3", Label(UIManager.UI_Parts.Boom));

        Engine.Run(2.2f);
        // Three more deaths reopen the window; No then shows the game-over frames and returns to
        // Title.
        for (int i = 0; i < 3; i++) { ShootAtShip(); Engine.Run(2.2f); }
        Program.Command("click Continue_No");
        Engine.Run(1f);
        Assert.True(Shown("GameOverSprite"));
        RunUntil(() => Engine.LoadedScene == "Title", 6f);
    }

    [Fact]
    public void LifeItem_TouchedByTheShip_GivesALife_TheIconsShowItAtTheNextDeath()
    {
        StartGame();
        // Code 7 type 2 on the ship's line near the top; the score reaching 100 is the sign it was
        // taken.
        Program.Command("spawn 7 " + Ship.transform.localPosition.x + " 240 2");
        RunUntil(() => Label(UIManager.UI_Parts.CurScore) == "100", 20f);
        ShootAtShip();
        // One death after the pick-up still leaves two life icons.
        Assert.Equal(new[] { true, true, false }, UI.UI_charLifeList.Select(s => s.gameObject.activeSelf));
    }

    [Fact]
    public void Pause_StopsTime_SoundSwitchesAndIsSaved_ExitAsks_NoGoesBack_YesLoadsTitle()
    {
        StartGame();
        Program.Command("click Menu_Pause");
        // The first Menu_Pause click stops time and opens the submenu; the second restores time
        // scale 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PauseSubMenu"));
        Program.Command("click Menu_Pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseWindow"));

        // Losing focus pauses just as the button does.
        Program.Command("focus false");
        Assert.Equal(0f, Time.timeScale);
        Program.Command("click Menu_Sound");
        Assert.Equal("ui_button_sound_off", UI.UI_PauseWindowSound.spriteName);
        Assert.True(Sound.audio.mute);
        // Muting is saved as 1 under "SoundSystem".
        Assert.Equal(1, PlayerPrefs.GetInt("SoundSystem"));
        Program.Command("click Menu_Sound");
        Assert.False(Sound.audio.mute);

        Program.Command("click Menu_Exit");
        Assert.Equal("ui_exit", UI.UI_pauseWindowTitle.spriteName);
        Program.Command("click Menu_Btn_No");
        Assert.True(Shown("PauseSubMenu"));
        // No returns to the submenu with time still stopped.
        Assert.Equal(0f, Time.timeScale);
        Program.Command("click Menu_Exit");
        Program.Command("click Menu_Btn_Yes");
        // Yes loads Title at once, with no frames run, and sets the time scale back to 1.
        Assert.Equal("Title", Engine.LoadedScene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void StageClear_BossKilled_MapResumes_ShipLands_StarsScored_NextStageStarts()
    {
        StartGame();
        UI.UIBtn_Center(7, true);
        UI.GetItem(7);
        // Two stars are given, so the reward below has at least 2 to count.
        UI.GetItem(7);
        Map_Move CS_map2 = Maps.GObj_Maps[2].GetComponent<Map_Move>();
        // Map 2 halting marks the boss; the wait is long because the whole stage scrolls by first.
        RunUntil(() => Maps.GObj_Maps[2].activeSelf && CS_map2.Get_MapState(), 260f);
        RunUntil(() => !CS_map2.Get_MapState(), 120f);

        RunUntil(() => Ship.transform.parent.name == "BetweenStartAndFinish", 30f);
        Assert.Equal("CalcInfo", Sound.audio.clip.name);
        int i_score = int.Parse(Label(UIManager.UI_Parts.CurScore));
        RunUntil(() => Shown("StarReward"), 15f);
        // The two given here, and any the ship picked up on the way.
        int i_stars = int.Parse(Label(UIManager.UI_Parts.Calc_starY));
        Assert.True(i_stars >= 2);
        RunUntil(() => !Shown("StarReward"), 10f);
        // Each star adds 3000; for example, 2 stars lift a score of 5000 to 11000.
        Assert.Equal(i_score + 3000 * i_stars, int.Parse(Label(UIManager.UI_Parts.CurScore)));

        RunUntil(() => !Ship.Check_BombState(), 30f);
        // The next stage has index 1, its own music and the map2_ textures.
        Assert.Equal(1, Maps.Get_CurStageIndex());
        Assert.Equal("Stage_No2", Sound.audio.clip.name);
        Assert.Equal("map2_1", Maps.GObj_Maps[0].GetComponent<Map_Move>().Mat_map.mainTexture.name);
    }

    [Fact]
    public void Sound_MusicLoops_EffectsPlayFromThePoolAndReturn_NothingWhileOff()
    {
        StartGame();
        Assert.True(Sound.audio.loop);
        Engine.Run(1f);
        // The effect pool holds 100, so the number playing is 100 minus the free count.
        int i_playing = 100 - Sound.effectPool.CurUseItemCount();
        Assert.InRange(i_playing, 1, 10);
        Assert.All(Engine.Objects.Where(o => o.GetComponent<Sound_Sub>() != null && o.activeInHierarchy),
            o => Assert.Equal("CharWeapon_R", o.GetComponent<AudioSource>().clip.name));

        Program.Command("click Menu_Pause");
        Program.Command("click Menu_Sound");
        Program.Command("click Menu_Pause");
        Engine.Run(1f);
        // While muted no effect is taken from the pool, yet the music keeps playing, muted.
        Assert.Equal(100, Sound.effectPool.CurUseItemCount());
        Assert.True(Sound.audio.isPlaying && Sound.audio.mute);
    }

    [Fact]
    public void MapScrolling_MapsFollowEachOther_WithTheStageTextures()
    {
        StartGame();
        RunUntil(() => Maps.GObj_Maps[1].activeSelf, 60f);
        Transform Trans_map0 = Maps.GObj_Maps[0].transform, Trans_map1 = Maps.GObj_Maps[1].transform;
        // Map 1 follows about 2047 units above map 0.
        Assert.InRange(Trans_map1.localPosition.y - Trans_map0.localPosition.y, 2046f, 2048f);
        Assert.Equal("map1_1", Trans_map0.GetComponent<Map_Move>().Mat_map.mainTexture.name);
        Assert.Equal("map1_2", Trans_map1.GetComponent<Map_Move>().Mat_map.mainTexture.name);
        Assert.True(Trans_map1.GetComponent<Map_Move>().CS_stagesInit[0].gameObject.activeSelf);

        // The stage's layer on map 1 starts sliding down behind it once the map is at 285.
        Transform Trans_layer = Trans_map1.GetComponent<Map_Move>().CS_stagesInit[0].transform;
        Assert.Equal(0f, Trans_layer.localPosition.y);
        RunUntil(() => Trans_map1.localPosition.y < 285f, 30f);
        Engine.Run(2f);
        // 2 s after map 1 passes 285 the layer has slid about 8 down.
        Assert.InRange(Trans_layer.localPosition.y, -9f, -7f);

        RunUntil(() => !Maps.GObj_Maps[0].activeSelf, 60f);
        RunUntil(() => Maps.GObj_Maps[2].activeSelf, 90f);
        Map_Move CS_map2 = Maps.GObj_Maps[2].GetComponent<Map_Move>();
        Assert.Equal("map1_3", CS_map2.Mat_map.mainTexture.name);
        // The stage index already reads 1 while map 2 shows the last texture of stage 1 (map1_3).
        Assert.Equal(1, Maps.Get_CurStageIndex());
        // Map 2 runs stage 1's content, its background objects reset to their depth.
        Assert.True(CS_map2.CS_stagesInit[0].gameObject.activeSelf);
        Assert.All(CS_map2.CS_stagesInit[0].Trans_BGObject, t => Assert.Equal(-5.8f, t.position.z, 3));
    }
#endregion Jobs

#region Rules
    [Fact]
    public void Items_BombsStopAt9_StarsCountForTheReward()
    {
        StartGame();
        // Eight more on top of the starting three would make 11; the label stops at 9.
        for (int i = 0; i < 8; i++) { UI.GetItem(0); }
        Assert.Equal("9", Label(UIManager.UI_Parts.Boom));
        Program.Command("click Menu_Btn_Boom");
        Assert.Equal("8", Label(UIManager.UI_Parts.Boom));

        UI.GetItem(7);
        int i_score = int.Parse(Label(UIManager.UI_Parts.CurScore));
        // One star is worth 3000 in the reward.
        UI.StageClearReward();
        Engine.Run(1f);
        Assert.Equal(i_score + 3000, int.Parse(Label(UIManager.UI_Parts.CurScore)));
    }

    [Fact]
    public void Score_PointsDuringTheCountRaiseItsTarget_PassingTheHighScoreRaisesIt_SavedOnDeathAndAtStageClear()
    {
        StartGame();
        UI.CalcScore(100, false);
        // The label counts up by steps of 84, so it shows 84 straight after 100 is added.
        Assert.Equal("84", Label(UIManager.UI_Parts.CurScore));
        // Added during the count, this raises its target to 30100.
        UI.CalcScore(30000, false);
        Engine.Run(7f);
        Assert.Equal("30100", Label(UIManager.UI_Parts.CurScore));
        Assert.Equal("30100", Label(UIManager.UI_Parts.HighScore));
        // The label passes the high score at once, but the saved value stays 30000 until a death.
        Assert.Equal(30000, PlayerPrefs.GetInt("HighScore"));

        ShootAtShip();
        Assert.Equal(30100, SuperManager.HighScore);
        Assert.Equal(30100, PlayerPrefs.GetInt("HighScore"));

        UI.CalcScore(1000, false);
        Engine.Run(1f);
        UI.StageClearReward();
        // Scoring 1000 more and the stage-clear reward save 31100.
        Assert.Equal(31100, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void Pause_IsIgnoredWhileTheContinueCountRuns_ItsEndEndsTheGame()
    {
        StartGame();
        // Three deaths open the continue countdown.
        for (int i = 0; i < 3; i++) { ShootAtShip(); Engine.Run(2.2f); }
        Assert.Equal("ui_continue", UI.UI_pauseWindowTitle.spriteName);
        Program.Command("focus false");
        Program.Command("click Menu_Pause");
        // Neither losing focus nor the pause button stops time while the count runs.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("ContinueMenu"));
        Assert.Equal("3", Label(UIManager.UI_Parts.GameOverTime));

        // The end of the count plays the game-over frames and loads "Title".
        RunUntil(() => Shown("GameOverSprite"), 4f);
        RunUntil(() => Engine.LoadedScene == "Title", 6f);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(12)]
    public void Ram_AnEnemyFlyingIntoTheShipKillsIt(int i_code)
    {
        StartGame();
        Vector3 Vec3_ship = Ship.transform.localPosition;
        // The enemy is spawned on the ship itself, so touching it costs a life within 1 s.
        Program.Command("spawn " + i_code + " " + Vec3_ship.x + " " + Vec3_ship.y + " 0");
        RunUntil(() => Ship.Check_PlayerDieState(), 1f);
        Assert.Equal(1, UI.CharCurrentLife());
    }

    [Fact]
    public void BossManager_StageOfTwoBossesClearsOnTheSecondKill()
    {
        StartGame();
        BossManager CS_boss = Tagged<BossManager>("SpawnCenter");
        // The first of two boss kills does not clear the stage, so the bullet still kills.
        CS_boss.Boss_DieCall(2);
        ShootAtShip();
        Engine.Run(2.2f);

        // The clear makes the ship untouchable for the landing: the bullet no longer kills it.
        CS_boss.Boss_DieCall(2);
        Vector3 Vec3_ship = Ship.transform.localPosition;
        Program.Command("spawn 4 " + Vec3_ship.x + " " + (Vec3_ship.y + 40f) + " 0");
        Engine.Run(1f);
        Assert.False(Ship.Check_PlayerDieState());
        // The ship survives the bullet spawned 40 above it and keeps its one life.
        Assert.Equal(1, UI.CharCurrentLife());
    }

    [Fact]
    public void Stages_TexturesRepeatFromStage6_AfterTenStagesEnemyBulletsAreFaster()
    {
        StartGame();
        // World units a second against the map the bullet is fired into.
        Func<float> BulletSpeed = () =>
        {
            Program.Command("spawn 4 100 150 0");
            // This assumes the newly spawned bullet is the last active Enemy_Missile in
            // Engine.Objects.
            Transform Trans_bullet = Engine.Objects.Last(o => o.GetComponent<Enemy_Missile>() != null && o.activeInHierarchy).transform;
            // The height is taken against the parent map, so the map's own scrolling is not part
            // of the speed.
            float f_y = Trans_bullet.position.y - Trans_bullet.parent.position.y;
            Engine.Run(0.5f);
            return (f_y - Trans_bullet.position.y + Trans_bullet.parent.position.y) / 0.5f;
        };
        float f_speed = BulletSpeed();
        Assert.Equal(0.25f, f_speed, 2);

        // Seven advances reach index 7, which reuses stage 3's textures (index 2).
        for (int i = 0; i < 7; i++) { Maps.Set_NextStage(); }
        Assert.Equal("map3_3", Maps.Map_Texture(2).name);
        for (int i = 0; i < 3; i++) { Maps.Set_NextStage(); }
        // Three more advances wrap the index from 10 back to 0, and bullets then move at 0.35
        // instead of 0.25.
        Assert.Equal(0, Maps.Get_CurStageIndex());
        Assert.Equal(0.35f, BulletSpeed(), 2);
    }

    [Fact]
    public void Maps_PauseForAnEventAndResumeOnTheNextCall()
    {
        StartGame();
        // The first call halts map 0 whatever number it is given.
        Maps.EventRoom_MoveState(true, 2);
        Assert.True(Maps.GObj_Maps[0].GetComponent<Map_Move>().Get_MapState());
        float f_y = Maps.GObj_Maps[0].transform.localPosition.y;
        Engine.Run(1f);
        Assert.Equal(f_y, Maps.GObj_Maps[0].transform.localPosition.y);

        // The next call resumes whatever it asks.
        Maps.EventRoom_MoveState(true, 0);
        Engine.Run(1f);
        // Once resumed, the map scrolls 25 units a second.
        Assert.Equal(f_y - 25f, Maps.GObj_Maps[0].transform.localPosition.y, 0);
    }

    [Fact]
    public void MissilePool_FullPoolGivesNothing_FreeSlotsAreCounted()
    {
        StartGame();
        Memory_Pool CS_pool = Ship.WeaponPool;
        // Takes every free slot, so the free count reaches 0.
        GameObject[] GObj_taken = Enumerable.Range(0, CS_pool.CurUseItemCount()).Select(i => CS_pool.NewItem(Ship.transform.position)).ToArray();
        // As MissileKind does: a copy keeps the world scale it had before the pool parented it.
        foreach (GameObject GObj in GObj_taken) { GObj.transform.localScale = Vector3.one; }
        Assert.Equal(0, CS_pool.CurUseItemCount());
        // An empty pool returns null.
        Assert.Null(CS_pool.NewItem());

        // With fewer than 24 free the ship holds its fire.
        Engine.Run(1f);
        // The ship logs this line instead of firing.
        Assert.Contains(Engine.Lines, l => l.EndsWith("Limited weapon Count. Wait.."));
        CS_pool.RemoveItem(GObj_taken[0]);
        Assert.Equal(1, CS_pool.CurUseItemCount());
        // RemoveItem deactivates the object and frees its slot.
        Assert.False(GObj_taken[0].activeSelf);
    }
#endregion Rules
}
