using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The enemies' jobs, run through the player's "test" scene and the stand-in's loop (enemies come
/// from the player's spawn command, bosses and background objects from the maps), then the rules
/// they rest on.
/// </summary>
public class EnemyTests : TestWorld
{
#region Helpers
    private static SpawnCenter Spawner { get { return Tagged<SpawnCenter>("SpawnCenter"); } }

    private static int Score()
    {
        return int.Parse(UI.UILabel_Parts[(int)UIManager.UI_Parts.CurScore].text);
    }

    /// <summary>The sprites of the active components of type T (child 0 unless the object is one).</summary>
    private static string[] Sprites<T>() where T : Component
    {
        return Engine.Objects.Where(o => o.GetComponent<T>() != null && o.activeInHierarchy)
            .Select(o => (o.GetComponent<UISprite>() ?? o.transform.GetChild(0).GetComponent<UISprite>()).spriteName).ToArray();
    }

    private static T Active<T>() where T : Component
    {
        return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    /// <summary>A star's frames (star_1 to 4), not a closed star box (star_box_1 / 2).</summary>
    private static bool Star(string Str_sprite)
    {
        return Str_sprite.StartsWith("star_") && !Str_sprite.StartsWith("star_box");
    }

    /// <summary>A weapon item's frames, fire_item_1 to 16, are four a weapon type (0 to 3).</summary>
    private static int WeaponOf(string Str_sprite)
    {
        return (int.Parse(Str_sprite.Substring("fire_item_".Length)) - 1) / 4;
    }

    private static bool Green(UISprite UI_sprite)
    {
        return UI_sprite.color.Equals(Color.green);
    }

    /// <summary>Boots, loads "test" and waits out the take-off; the ship cannot die.</summary>
    private static void StartGame()
    {
        Program.Boot();
        Program.Command("load test");
        RunUntil(() => !Ship.Check_BombState(), 30f);
        Ship.TheCheat_Invincible(true);
    }

    /// <summary>
    /// Reaches the start of stage i_stage (0 to 9) as the game does: the stage before is set at the
    /// start (for stages 6 to 10, stage 5, whose landing moves the maps' centre), and each stage
    /// from it to the one before is cleared, the ship landing and taking off again (only at time
    /// scale 1). The bosses with a path report as they leave; stage 5's is shot down. The ship
    /// cannot die.
    /// </summary>
    private static void StartStage(int i_stage)
    {
        StartGame();
        int i_from = Math.Max(0, Math.Min(i_stage, 5) - 1);
        for (int i = 0; i < i_from; i++) { Maps.Set_NextStage(); }
        for (int i = i_from; i < i_stage; i++)
        {
            if (i == 4)
            {
                Ship.GetItem(2);
                for (int i_item = 0; i_item < 10; i_item++) { Ship.GetItem(5); }
            }
            Time.timeScale = 8f;
            RunUntil(MapPaused, 60f);
            RunUntil(() => !MapPaused(), 60f);
            RunUntil(() => Ship.Check_BombState(), 60f);
            Time.timeScale = 1f;
            RunUntil(() => !Ship.Check_BombState(), 60f);
            Ship.TheCheat_Invincible(true);
        }
    }

    /// <summary>
    /// Runs fast on stage i_stage's map 2 (the stage index is one more from there) until map 2 has
    /// come down to f_mapY.
    /// </summary>
    private static void RunToMap2(int i_stage, float f_mapY)
    {
        Time.timeScale = 8f;
        RunUntil(() => Maps.Get_CurStageIndex() == (i_stage + 1) % 10 && Maps.GObj_Maps[2].transform.localPosition.y < f_mapY, 60f);
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Reaches stage i_stage and runs fast to just before its boss comes into view (map 2 halts at
    /// -1610; the bosses show from about -1547).
    /// </summary>
    private static void StartBossOfStage(int i_stage)
    {
        StartStage(i_stage);
        RunToMap2(i_stage, -1450f);
    }

    /// <summary>
    /// Drags the ship under a target on the map; the maps shift against the ship's x by 0.3038 of
    /// its move (MapController), and a finger's move moves the ship by 0.325 of it.
    /// </summary>
    private static void DragUnder(Transform Trans_target)
    {
        float f_dx = Ship.transform.parent.InverseTransformPoint(Trans_target.position).x - Ship.transform.localPosition.x;
        Program.Command("drag " + (f_dx / 1.3038f / 0.325f) + " 0 0.5");
    }

    /// <summary>
    /// A shot of one of these bosses: an enemy bullet (not a twinkle) in the boss's stage, still on it.
    /// </summary>
    private static bool ShotFrom(Component[] CS_bosses)
    {
        return Engine.Objects.Any(o => o.GetComponent<Enemy_Missile>() != null && o.activeInHierarchy && o.transform.GetChild(0).GetComponent<UISprite>().spriteName.StartsWith("shot1_")
            && CS_bosses.Any(b => o.transform.parent == b.transform.parent && Vector2.Distance(o.transform.localPosition, b.transform.localPosition) < 40f));
    }

    private static Boss[] Bosses()
    {
        return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Boss>()).Where(b => b != null).ToArray();
    }

    /// <summary>Degrees between a bullet's heading (it flies along its local down) and the ship.</summary>
    private static float AimOff(Transform Trans_bullet)
    {
        Vector3 Vec3_toShip = Ship.transform.position - Trans_bullet.position;
        return (Trans_bullet.eulerAngles.z - Mathf.Atan2(Vec3_toShip.x, -Vec3_toShip.y) * Mathf.Rad2Deg + 540f) % 360f - 180f;
    }

    private static bool MapPaused()
    {
        return Maps.GObj_Maps[2].GetComponent<Map_Move>().Get_MapState();
    }
#endregion Helpers

#region Jobs
    [Theory]
    [InlineData(0, 0f, "", 200, "Enemy_MiniHelicopter", "boom1")]
    [InlineData(1, 50f, "", 1000, "Enemy_ChinookHelicopter", "boom4")]
    [InlineData(3, 0f, "", 350, "Enemy_Tank", "boom2")]
    [InlineData(5, 0f, "", 250, "Enmey_Turret", "boom2")]
    [InlineData(8, 0f, "", 300, "Enemy_Boat", "boom2")]
    [InlineData(9, 0f, "", 1000, "Enemy_Ship", "boom5")]
    [InlineData(10, 0f, "", 200, "Enemy_SubTurret", "boom2")]
    [InlineData(11, 0f, "", 300, "Enemy_BattleShip", "boom4")]
    [InlineData(12, 0f, "-40,175 40,200 -40,225 40,250 -40,275 40,300 -40,325 40,350", 3000, "Enemy_Fighter", "boom5")]
    [InlineData(13, 0f, "", 400, "Enemy_TrainTank", "boom2")]
    public void EnemyKind_ComesIn_IsShotDown_ExplodesScores_AndGoesBackToItsPool(int i_code, float f_dx, string Str_path, int i_killScore, string Str_pool, string Str_boom)
    {
        StartGame();
        Ship.GetItem(2);
        for (int i = 0; i < 10; i++) { Ship.GetItem(5); }
        Memory_Pool CS_pool = (Memory_Pool)typeof(SpawnCenter).GetField(Str_pool).GetValue(Spawner);
        GameObject[] GObj_before = CS_pool.Cast<GameObject>().ToArray();

        // From just above the screen, on the ship's line; a path's x are offsets from that line
        // (the fighter's climbs as the map carries it down).
        float f_x = Ship.transform.localPosition.x;
        string Str_points = string.Join(" ", Str_path.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => (f_x + float.Parse(p.Split(',')[0])) + "," + p.Split(',')[1]));
        Program.Command("spawn " + i_code + " " + (f_x + f_dx) + " 230 0 " + Str_points);
        GameObject GObj_enemy = CS_pool.Cast<GameObject>().Except(GObj_before).Single();
        // The battleship comes with its turrets.
        Assert.Equal(i_code == 11, Engine.Objects.Any(o => o.GetComponent<Sub_Turret>() != null && o.transform.parent == GObj_enemy.transform));

        // The kill: its own explosion (its kind's row, boom1 to boom6; damage1 / damage2 are hit
        // and smoke puffs) and, in that frame, its points: the label counts up by the kill from
        // where it stood the frame before (up to one step of its count, 84, past the score then).
        int i_before = 0;
        RunUntil(() => { bool is_kill = Sprites<Enemy_Boom>().Any(s => s.StartsWith(Str_boom + "_")); if (!is_kill) { i_before = Score(); } return is_kill; }, 20f);
        RunUntil(() => Score() - i_before > i_killScore - 84, 1f);
        if (i_code == 9) { Assert.NotEmpty(Sprites<Items_Air>()); }
        // The battleship's box breaks (its sprite hidden) and leaves a star that can be picked up at
        // once.
        if (i_code == 11)
        {
            RunUntil(() => Engine.Objects.Select(o => o.GetComponent<BattleShip_SubHit>()).Any(c => c != null && c.UI_object.alpha == 0f), 10f);
            RunUntil(() => Sprites<Items_Land>().Any(Star), 10f);
        }
        RunUntil(() => !GObj_enemy.activeSelf, 40f);
        Assert.DoesNotContain(GObj_enemy, CS_pool.Cast<GameObject>());
    }

    [Fact]
    public void EnemyBullets_AShotAimedAtTheShipAndATwinkle_FromAnEnemyInRange_BackToThePool()
    {
        StartGame();
        Vector3 Vec3_ship = Ship.transform.localPosition;
        Program.Command("spawn 5 " + (Vec3_ship.x - 70f) + " 230 0");
        Assert.Empty(Sprites<Enemy_Missile>());

        // The turret arms once it has come in past the top and fires when the ship is 0.25 to
        // 0.45 away: a shot and a short twinkle at the muzzle.
        RunUntil(() => Sprites<Enemy_Missile>().Contains("shot beam1"), 20f);
        Assert.InRange(Vector2.Distance(Active<Turret>().transform.position, Ship.transform.position), 0.25f, 0.45f);
        Transform Trans_shot = Engine.Objects.First(o => o.GetComponent<Enemy_Missile>() != null && o.activeInHierarchy && o.transform.GetChild(0).GetComponent<UISprite>().spriteName.StartsWith("shot1_")).transform;
        Vector3 Vec3_toShip = Ship.transform.position - Trans_shot.position;
        Assert.InRange(Trans_shot.eulerAngles.z - Mathf.Atan2(Vec3_toShip.x, -Vec3_toShip.y) * Mathf.Rad2Deg, -2f, 2f);
        Engine.Run(0.2f);
        Assert.DoesNotContain("shot beam1", Sprites<Enemy_Missile>());

        RunUntil(() => Spawner.Enemy_Weapon.CurUseItemCount() == 100, 10f);
    }

    [Theory]
    [InlineData(0, 0, -70f)]
    [InlineData(1, 0, -30f)]
    [InlineData(3, 0, -70f)]
    [InlineData(5, 2, -70f)]
    [InlineData(5, 3, -70f)]
    [InlineData(5, 4, -70f)]
    [InlineData(8, 0, -70f)]
    [InlineData(9, 0, -70f)]
    [InlineData(10, 0, -70f)]
    [InlineData(12, 0, -70f)]
    [InlineData(13, 0, -70f)]
    public void EnemyKind_ComingInRange_FiresAShotAimedAtTheShip_WithATwinkle(int i_code, int i_type, float f_dx)
    {
        StartGame();
        // The ship waits near the top, off the enemy's way (the turret of type 0 and 1: above).
        Program.Command("drag 0 770 1");
        Program.Command("spawn " + i_code + " " + (Ship.transform.localPosition.x + f_dx) + " 230 " + i_type);
        RunUntil(() => Sprites<Enemy_Missile>().Any(s => s.StartsWith("shot1_")), 5f);

        // Of a spread, the middle shot; a train's mounts aim from their own pivots.
        Assert.Contains(Engine.Objects.Where(o => o.GetComponent<Enemy_Missile>() != null && o.activeInHierarchy), o => Math.Abs(AimOff(o.transform)) < 5f);
        Assert.Equal(i_code != 1, Sprites<Enemy_Missile>().Contains("shot beam1"));
    }

    [Theory]
    [InlineData(0, 200)]
    [InlineData(3, 350)]
    [InlineData(8, 300)]
    [InlineData(10, 200)]
    [InlineData(12, 20)]
    [InlineData(13, 440)]
    public void EnemyKind_UnderTheBlast_TakesTheBombsDamage(int i_code, int i_score)
    {
        StartGame();
        // Beside the ship's line of fire, where the bomb bursts as it is put there (the helicopter
        // and the ship are hit only once armed, as they come in).
        Program.Command("click Menu_Btn_Boom");
        RunUntil(() => GameObject.FindWithTag("Char_Bomb").GetComponent<UISprite>().spriteName == "cobra_bomb_4", 2f);
        Vector3 Vec3_ship = Ship.transform.localPosition;
        Program.Command("spawn " + i_code + " " + (Vec3_ship.x + 50f) + " " + (Vec3_ship.y + 100f) + " 0");
        // Each step of the burst that switches its box back on deals 2 points of damage: the kill
        // (its points and its explosion) of those of 2 hit points or fewer at once, of the train (5)
        // after two hits (20 each); the fighter (60) takes hits.
        RunUntil(() => Score() == i_score, 1f);
        Assert.Equal(i_score > 20, Sprites<Enemy_Boom>().Any(s => s.StartsWith("boom")));
    }

    [Fact]
    public void StageBoss_StartsInView_MovesAndFires_SmokesWhenLow_DiesWithItsFrames_AndClearsTheStage()
    {
        StartBossOfStage(0);
        Boss CS_boss = Bosses().Single();
        Assert.Equal(0, CS_boss.i_bossIndex);
        Assert.Equal(0, CS_boss.i_enemyHP);

        RunUntil(() => CS_boss.i_enemyHP == 75, 10f);
        Vector3 Vec3_start = CS_boss.transform.localPosition;
        RunUntil(() => Sprites<Enemy_Missile>().Length > 0, 5f);
        Engine.Run(2f);
        Assert.NotEqual(Vec3_start, CS_boss.transform.localPosition);
        RunUntil(MapPaused, 5f);

        for (int i = 0; i < 10; i++) { Ship.GetItem(5); }
        RunUntil(() => CS_boss.i_enemyHP < 30, 20f);
        RunUntil(() => Sprites<Enemy_Boom>().Contains("damage1_1"), 3f);
        RunUntil(() => CS_boss.UI_BossPart[5].gameObject.activeSelf, 10f);
        Assert.False(CS_boss.UI_BossPart[3].gameObject.activeSelf);
        Assert.True(CS_boss.UI_BossPart[4].gameObject.activeSelf);
        RunUntil(() => CS_boss.UI_BossPart[5].spriteName == "boss_boom1_9", 3f);
        Assert.True(MapPaused());
        RunUntil(() => !MapPaused(), 2f);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    public void StageBoss_OfEachStage_StartsInView_AndAttacks(int i_stage)
    {
        // (Stage 1's boss: above; stage 6's: below; stages 5 and 10 have shooters of their own
        // beside the boss.)
        StartBossOfStage(i_stage);
        Boss[] CS_bosses = Bosses();
        Assert.All(CS_bosses, b => Assert.Equal(i_stage, b.i_bossIndex));
        RunUntil(() => CS_bosses.All(b => b.i_enemyHP > 0), 10f);
        RunUntil(() => ShotFrom(CS_bosses), 10f);
    }

    [Fact]
    public void Stage6_AfterStage5sClearAndLanding_BothBossesStartInViewAndFire_BothReport_AndTheStageClears()
    {
        StartBossOfStage(5);
        UI.UIBtn_Center(7, true);
        Boss[] CS_bosses = Bosses();
        Assert.Equal(2, CS_bosses.Length);
        RunUntil(() => CS_bosses.All(b => b.i_enemyHP > 0), 10f);
        RunUntil(() => ShotFrom(CS_bosses), 10f);
        RunUntil(MapPaused, 5f);

        // Each reports as it sets off for its last node, below the others, or when it is shot
        // down; the stage clears on the second report.
        RunUntil(() => !MapPaused(), 60f);
        Assert.All(CS_bosses, b => Assert.True(b.i_enemyHP <= 0 || b.transform.localPosition.y < b.Vec3_node[b.Vec3_node.Length - 2].y));
    }

    [Fact]
    public void Stage3SubBoss_ComesInOnTheWay_WalksItsNodesFiring_ThenDriftsOffWithTheMap_Uncounted()
    {
        StartStage(2);
        RunToMap2(2, -800f);
        Boss_Sub CS_sub = Active<Boss_Sub>();
        Assert.Equal(0, CS_sub.i_enemyHP);

        // It starts as it comes into view, fires from its guns in turn as it walks its nodes, and
        // stops firing at the last.
        RunUntil(() => CS_sub.i_enemyHP > 0, 10f);
        RunUntil(() => ShotFrom(new Component[] { CS_sub }), 5f);
        RunUntil(() => (Vector2)CS_sub.transform.localPosition == (Vector2)CS_sub.Vec3_node[CS_sub.Vec3_node.Length - 1], 15f);
        Engine.Run(3f);
        Assert.False(ShotFrom(new Component[] { CS_sub }));

        // The map carries it off the bottom before the stage's bosses halt it; BossManager has
        // counted nothing.
        RunUntil(() => Ship.transform.parent.InverseTransformPoint(CS_sub.transform.position).y < -213f, 20f);
        Assert.False(MapPaused());
        Assert.True(Tagged<BossManager>("SpawnCenter").LastBossCheck());
    }

    [Fact]
    public void BackgroundObjects_ScrollIn_BreakWhenShotOrBombed_ControlRoomAfterItsHitPoints_Score_AndLeaveAStar()
    {
        StartGame();
        Time.timeScale = 8f;
        RunUntil(() => Maps.GObj_Maps[2].activeSelf && Maps.GObj_Maps[2].transform.localPosition.y < 700f, 40f);
        Time.timeScale = 1f;
        BGObjectAction[] CS_objects = Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BGObjectAction>()).Where(b => b != null).ToArray();
        Assert.Equal(3, CS_objects.Length);
        Assert.All(CS_objects, b => Assert.False(b.is_collider));

        // The first building on the ship's line arms as it comes in and breaks on the first hit.
        RunUntil(() => CS_objects[0].is_used, 20f);
        Assert.Equal("map1_e_2", CS_objects[0].GetComponent<UISprite>().spriteName);
        Assert.Contains(Engine.Objects, o => o.GetComponent<Items_Land>() != null && o.activeInHierarchy && o.transform.parent == CS_objects[0].transform.parent);
        RunUntil(() => Score() >= 300, 3f);

        // The second, beside the ship's line, breaks under the bomb burst 100 above the ship.
        RunUntil(() => CS_objects[1].is_collider && CS_objects[1].transform.position.y < Ship.transform.position.y + 100f * 3f / 640f, 30f);
        Program.Command("click Menu_Btn_Boom");
        RunUntil(() => CS_objects[1].is_used, 3f);

        // The control room takes its 13 hit points (30 each), then breaks and hides.
        RunUntil(() => CS_objects[2].is_collider, 60f);
        int i_score = Score();
        RunUntil(() => CS_objects[2].is_used, 10f);
        Assert.False(CS_objects[2].gameObject.activeSelf);
        RunUntil(() => Score() >= i_score + 12 * 30 + 300, 3f);
    }

    [Fact]
    public void Items_AirItemsRaiseLevelAddBombsChangeWeapon_StarBoxOpensWhenShotThenCollected()
    {
        StartGame();
        Vector3 Vec3_ship = Ship.transform.localPosition;
        string Str_here = " " + Vec3_ship.x + " " + Vec3_ship.y + " 0";
        // Levels 0 and 1: the power-up. From level 2, CharMove's item index picks a bomb, then a
        // weapon type.
        // (A pooled item reused in the frame after a pick-up is not seen to touch again: a frame
        // apart.)
        Program.Command("spawn 2" + Str_here);
        Engine.Step();
        Assert.Equal(new Vector2(1, 0), Ship.SendCurItemIndex());
        Program.Command("spawn 2" + Str_here);
        Engine.Step();
        Program.Command("spawn 2" + Str_here);
        Engine.Step();
        Assert.Equal("4", UI.UILabel_Parts[(int)UIManager.UI_Parts.Boom].text);
        // A weapon item left flying shows the weapon types in turn.
        Program.Command("spawn 2 " + (Vec3_ship.x - 100f) + " 150 0");
        int i_first = WeaponOf(Sprites<Items_Air>().Single());
        RunUntil(() => WeaponOf(Sprites<Items_Air>().Single()) != i_first, 3f);
        Program.Command("spawn 2" + Str_here);
        Engine.Step();
        Program.Command("spawn 2" + Str_here);
        Engine.Step();
        Program.Command("spawn 2" + Str_here);
        Engine.Step();
        Assert.Single(Sprites<Items_Air>());
        // The weapon item picked up last gives the type now fired.
        int i_weapon = WeaponOf(Engine.Objects.Select(o => o.GetComponent<Items_Air>()).First(c => c != null && !c.gameObject.activeSelf && c.UI_ItemsAir[0].spriteName.StartsWith("fire_item_")).UI_ItemsAir[0].spriteName);
        Engine.Run(1.5f);
        string[] Str_kinds = { "normal fire", "laser", "multiway fire", "sides fire" };
        Assert.Contains(Engine.Objects, o => o.GetComponent<CharMissile>() != null && o.activeInHierarchy && o.transform.GetChild(0).GetComponent<UISprite>().spriteName.StartsWith(Str_kinds[i_weapon]));

        // A star box arms as it comes in past the top, opens when shot and is collected by the ship.
        Program.Command("spawn 7 " + Vec3_ship.x + " 240 0");
        Items_Land CS_box = Active<Items_Land>();
        Assert.Equal("star_box_1", CS_box.transform.GetChild(0).GetComponent<UISprite>().spriteName);
        RunUntil(() => Star(CS_box.transform.GetChild(0).GetComponent<UISprite>().spriteName), 10f);
        Assert.Contains(Sprites<Enemy_Boom>(), s => s.StartsWith("boom2"));
        RunUntil(() => !CS_box.gameObject.activeSelf, 20f);
        UI.StageClearReward();
        RunUntil(() => UI.UILabel_Parts[(int)UIManager.UI_Parts.Calc_starY].text == "1", 5f);
    }
#endregion Jobs

#region Rules
    [Theory]
    [InlineData(3)]
    [InlineData(5)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    [InlineData(12)]
    [InlineData(13)]
    public void Hit_ThatDoesNotKill_FlashesGreenForAMoment_AndScoresTheHit(int i_code)
    {
        StartGame();
        Func<bool> Flashing = () => Engine.Objects.Any(o => o.activeInHierarchy && o.GetComponent<UISprite>() != null && Green(o.GetComponent<UISprite>()));
        Program.Command("spawn " + i_code + " " + Ship.transform.localPosition.x + " 230 0");
        RunUntil(() => Score() == 20, 10f);
        Assert.True(Flashing());
        Engine.Run(0.2f);
        Assert.False(Flashing());
    }

    [Theory]
    [InlineData(0, 2, 230f, "", 1f, -1f)]
    [InlineData(0, 0, 230f, "-30,150", 0f, -1f)]
    [InlineData(12, 3, -230f, "", 0f, 1f)]
    public void MiniHelicopterAndFighter_GoTheirTypesWay_AfterAPoint_WithTheirFrames_LeaveByAWall_BackToThePool(int i_code, int i_type, float f_y, string Str_point, float f_dx, float f_dy)
    {
        StartGame();
        // Beside the ship's line of fire; a point's x is an offset from the spawn.
        float f_x = Ship.transform.localPosition.x + 60f;
        string Str_path = Str_point == "" ? "" : " " + (f_x + float.Parse(Str_point.Split(',')[0])) + "," + Str_point.Split(',')[1];
        Memory_Pool CS_pool = i_code == 0 ? Spawner.Enemy_MiniHelicopter : Spawner.Enemy_Fighter;
        Program.Command("spawn " + i_code + " " + f_x + " " + f_y + " " + i_type + Str_path);
        GameObject GObj_enemy = CS_pool.Cast<GameObject>().Single();

        Vector3 Vec3_start = GObj_enemy.transform.localPosition, Vec3_last = Vec3_start, Vec3_way = Vector3.zero;
        var frames = new HashSet<string>();
        for (int i = 0; i < 600 && GObj_enemy.activeSelf; i++)
        {
            Engine.Step();
            if (GObj_enemy.activeSelf) { Vec3_way = GObj_enemy.transform.localPosition - Vec3_last; Vec3_last = GObj_enemy.transform.localPosition; }
            frames.Add(GObj_enemy.transform.GetChild(0).GetComponent<UISprite>().spriteName);
        }
        Assert.Equal(2, frames.Count);
        Assert.Empty(CS_pool.Cast<GameObject>());
        Assert.Equal(0, Score());
        Assert.Equal(new Vector2(f_dx, f_dy), new Vector2(Math.Sign(Math.Round(Vec3_way.x, 3)), Math.Sign(Math.Round(Vec3_way.y, 3))));
        // (The map's units are a little larger than the field's.)
        if (Str_point != "") { Assert.InRange(Vec3_last.x - Vec3_start.x, -30f, -27f); }
    }

    [Theory]
    [InlineData(0, 0f, -50f, false)]
    [InlineData(1, -50f, 0f, false)]
    [InlineData(3, 0f, 80f, false)]
    [InlineData(0, 50f, 0f, true)]
    public void Boat_TypeSetsItsWay_OrAPathDoes_AndTypeThreeFromTheBottomEndsAtTheTop(int i_type, float f_dx, float f_dy, bool is_path)
    {
        StartGame();
        // The path: one point 150 to the right. (Type 2 goes right as type 1 goes left.)
        float f_x = Ship.transform.localPosition.x - 70f;
        Program.Command("spawn 8 " + f_x + " 150 " + i_type + (is_path ? " " + (f_x + 150f) + ",150" : ""));
        Boat CS_boat = Active<Boat>();
        Vector3 Vec3_start = CS_boat.transform.localPosition;
        Engine.Run(1f);
        Vector3 Vec3_moved = CS_boat.transform.localPosition - Vec3_start;
        Assert.Equal(f_dx, Vec3_moved.x, 0);
        Assert.Equal(f_dy, Vec3_moved.y, 0);
        if (i_type == 3)
        {
            RunUntil(() => !CS_boat.gameObject.activeSelf, 3f);
            Assert.InRange(CS_boat.transform.position.y * 640f / 3f, 200f, 240f);
        }
    }

    [Theory]
    [InlineData(0, false, 7f)]
    [InlineData(2, true, 7f)]
    [InlineData(3, true, 10f)]
    [InlineData(4, false, 7f)]
    public void Tank_MovePattern_WaitsFiveSeconds_ThenGoesToItsNodes_AsPointsOrAsSteps(int i_pattern, bool is_step, float f_seconds)
    {
        StartGame();
        // Off the ship's line of fire. The step patterns (2, 3) move by a node from where the tank
        // stands; the others go to a point of the map (here 30 right, 20 down from the spawn; 0
        // rocks between two nodes, both that point). (Patterns 5 and 6 are 4 and 2 after the
        // spawn's wait, 0; 1 is 0 stopped after two moves.)
        float f_x = Ship.transform.localPosition.x - 70f, f_y = 130f;
        string Str_node = is_step ? "30,-20" : (f_x + 30f) + "," + (f_y - 20f);
        Program.Command("spawn 3 " + f_x + " " + f_y + " " + i_pattern + " " + Str_node + " " + Str_node);
        Tank CS_tank = Active<Tank>();
        Vector3 Vec3_start = CS_tank.transform.localPosition;
        Engine.Run(4.5f);
        Assert.Equal(Vec3_start, CS_tank.transform.localPosition);

        Engine.Run(f_seconds - 4.5f);
        Vector3 Vec3_moved = CS_tank.transform.localPosition - Vec3_start;
        Assert.Equal(30f * (is_step && i_pattern != 3 ? 2 : 1), Vec3_moved.x, 2);
        Assert.Equal(-20f * (is_step && i_pattern != 3 ? 2 : 1), Vec3_moved.y, 2);
    }

    [Fact]
    public void Turret_HiddenType_IsHitOnlyWhileOpen()
    {
        StartGame();
        Ship.GetItem(2);
        for (int i = 0; i < 10; i++) { Ship.GetItem(5); }
        Engine.Run(1f);
        // Type 2 opens over six frames and can be hit once the third shows: the lasers pass it
        // before.
        Program.Command("spawn 5 " + Ship.transform.localPosition.x + " 60 2");
        Turret CS_turret = Active<Turret>();
        UISprite UI_head = CS_turret.UI_turretPart[0];
        RunUntil(() => !UI_head.gameObject.activeSelf, 3f);
        Assert.Contains(UI_head.spriteName, new[] { "aircraft3_3", "aircraft3_4", "aircraft3_5", "aircraft3_6" });
    }

    [Fact]
    public void Ship_TypeTwoShotDownOnItsClimb_ItsPooledObjectAsTypeZero_LeavesByTheBottom()
    {
        StartGame();
        Ship.GetItem(2);
        for (int i = 0; i < 10; i++) { Ship.GetItem(5); }
        // Type 2 climbs from below the screen, kept off the bottom wall until its last leg; shot
        // down before that.
        Program.Command("spawn 9 " + Ship.transform.localPosition.x + " -300 2");
        GameObject GObj_ship = Spawner.Enemy_Ship.Cast<GameObject>().Single();
        RunUntil(() => !GObj_ship.activeSelf, 10f);

        // Type 0 comes down off the ship's line of fire.
        Program.Command("spawn 9 " + (Ship.transform.localPosition.x + 80f) + " 230 0");
        Assert.Same(GObj_ship, Spawner.Enemy_Ship.Cast<GameObject>().Single());
        // At the screen's bottom edge, its box in the bottom wall.
        RunUntil(() => !GObj_ship.activeSelf, 40f);
        Assert.InRange(GObj_ship.transform.position.y * 640f / 3f, -215f, -175f);
    }

    [Fact]
    public void TrainTank_AMountShotOff_IsWholeAgainWhenTheTrainComesBackFromThePool()
    {
        StartGame();
        Func<Train_Tank, bool> MountOff = t => t.UI_trainPart[(int)Train_Tank.Train_Part.LWreck].gameObject.activeSelf || t.UI_trainPart[(int)Train_Tank.Train_Part.RWreck].gameObject.activeSelf;
        // The ship's shots on a mount (the left one, 13 left of the train's centre) break it; then
        // under the train, they shoot it down, and its wreck goes back to the pool.
        Program.Command("spawn 13 " + (Ship.transform.localPosition.x + 13f) + " 230 0");
        Train_Tank CS_train = Active<Train_Tank>();
        RunUntil(() => MountOff(CS_train), 10f);
        DragUnder(CS_train.transform);
        RunUntil(() => !CS_train.gameObject.activeSelf, 10f);

        Program.Command("spawn 13 " + (Ship.transform.localPosition.x + 13f) + " 230 0");
        Assert.Same(CS_train, Active<Train_Tank>());
        Assert.False(MountOff(CS_train));
        RunUntil(() => MountOff(CS_train), 10f);
    }

    [Fact]
    public void Stage5Boss_StandsWithItsTurrets_SendsTrainTanksUnderItsRot_MoreAfterTurretLosses_AndClears()
    {
        StartBossOfStage(4);
        Boss CS_boss = Bosses().Single();
        Assert.Equal("Stage5Boss", CS_boss.gameObject.tag);
        RunUntil(() => CS_boss.i_enemyHP == 200, 10f);
        Assert.Equal(17, Engine.Objects.Count(o => o.GetComponent<Turret>() != null && o.activeInHierarchy));
        Assert.Equal(new[] { "aircraft2", "boss5_aircraft1" }, Engine.Objects.Where(o => o.GetComponent<Turret>() != null && o.activeInHierarchy).Select(o => o.GetComponent<Turret>().UI_turretPart[0].spriteName).Distinct().OrderBy(n => n));

        // Four hidden turrets lost (each one reports to the boss by its tag, as those the ship
        // shoots down on the way do): the group from the left is four or more trains instead of
        // two, 20 s after the boss starts.
        for (int i = 0; i < 4; i++) { CS_boss.Stage5Boss_SubTurretState(); }
        RunUntil(() => CS_boss.Trans_Rot.childCount > 0, 22f);
        Engine.Step();
        Assert.InRange(Enumerable.Range(0, CS_boss.Trans_Rot.childCount).Count(i => CS_boss.Trans_Rot.GetChild(i).gameObject.activeSelf), 4, 6);

        Ship.GetItem(2);
        for (int i = 0; i < 10; i++) { Ship.GetItem(5); }
        RunUntil(() => CS_boss.i_enemyHP <= 0, 30f);
        RunUntil(() => !MapPaused(), 5f);
    }

    [Fact]
    public void Stage7Bridge_RidesThe180Boss_TurnsHalfBroken_ThenBreaksUnderFire()
    {
        StartBossOfStage(6);
        Boss_7_bridge CS_bridge = Tagged<Boss_7_bridge>("Stage7_BossBridge");
        Boss CS_first = Bosses().Single(b => b.i_enemyHPMax == 180);
        Assert.Equal(CS_first.transform.parent, CS_bridge.transform.parent);
        RunUntil(() => CS_bridge.is_play, 10f);
        Assert.Equal(CS_first.transform, CS_bridge.transform.parent);

        Ship.GetItem(2);
        for (int i = 0; i < 10; i++) { Ship.GetItem(5); }
        DragUnder(CS_bridge.transform);
        RunUntil(() => CS_bridge.is_half, 10f);
        Assert.Equal("boss7_connection1", CS_bridge.UI_bridge.spriteName);
        RunUntil(() => !CS_bridge.UI_bridge.gameObject.activeSelf, 10f);
        Assert.False(CS_bridge.is_play);
    }

    [Fact]
    public void Stage10_SubTanksComeEveryTenSeconds_BothBossesMustFall_ThenTheyStop()
    {
        StartBossOfStage(9);
        Boss[] CS_bosses = Bosses();
        Boss_Last_subTank CS_sub = Tagged<Boss_Last_subTank>("LastBoss_SubEnemy");
        RunUntil(() => CS_sub.is_play, 10f);
        RunUntil(() => Engine.Objects.Count(o => o.GetComponent<Tank>() != null && o.activeInHierarchy) == 4, 16f);

        // Under each boss in turn (the bosses keep their places).
        Ship.GetItem(2);
        for (int i = 0; i < 10; i++) { Ship.GetItem(5); }
        DragUnder(CS_bosses[0].transform);
        RunUntil(() => CS_bosses[0].i_enemyHP <= 0, 30f);
        Assert.True(MapPaused());
        Assert.True(CS_sub.is_play);
        DragUnder(CS_bosses[1].transform);
        RunUntil(() => CS_bosses[1].i_enemyHP <= 0, 30f);
        RunUntil(() => !MapPaused(), 5f);
        Assert.False(CS_sub.is_play);
    }
#endregion Rules
}
