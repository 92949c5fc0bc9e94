using UnityEngine;
using static SceneParts;

/// <summary>
/// The "test" scene as code: the objects, tags, children and Inspector fields that UIManager,
/// Test_mobile, UI_Btns, CharMove, CharMissile, CharBomb, MapController, Map_Move, Map_SubInit,
/// SpawnCenter, BossManager, SoundMaster, Sound_Sub and BetweenStartAndFinish_Animation look up.
/// Art and sound are blank placeholders: a sprite is only its name, a clip a name and a length.
///
/// Geometry. The UI (HUD, windows, cover) is in pixels under the UIRoot. The play field is
/// GameRoot, scaled 3: the code's numbers are in its units (a 720 x 1280 screen is x +-120,
/// y +-213; the ship moves within x +-110, y +-190, and a finger's move times 0.65 * 0.5 keeps the
/// ship under the finger). MapController sits 800 above the field's centre: map 0 starts at -300
/// with the take-off pad (BetweenStartAndFinish_Animation, a child of map 0, as the x offsets of
/// Check_StageLV_MapPosInit against the maps' standard x show) rising from -790 to -600,
/// that is from below the screen to field y -100; map 0 halts at 0 with the pad at -895 (or at
/// -300 with it at -600), so the ship lands at field y -100 again. Map 2 halts at -1610 for the
/// boss: the screen then shows map-local y 810 +-213, where the bosses' nodes and spawns lie. The
/// maps' standard x is 60 for stages 1 to 5 and -64 from stage 6 on (the landing after stage 5
/// sets it), so the screen shows map-local x -60 +-120, then 64 +-120.
/// Depth: GameRoot is at world z -6, among the enemy layers (-5.55 to -6.4) the scripts set;
/// MapDepth puts the maps' local z -490 (CharBomb's blast, the landing craft at -500) at that
/// depth too, with MapController's local z 1000 that Map_ZBuffer reads. SpawnCenter adds its own
/// world z to every bullet and item it places, so it is at world z 0.
/// </summary>
public static class GameScene
{
#region Build
	public static void Build()
	{
		// NGUI keeps the UI root at the scale 2 / 1280.
		Transform Trans_root = UIRootWithCamera();
		Trans_root.localScale = Vector3.one * (2f / 1280f);

		GameObject GObj_field = Child(Trans_root, "GameRoot", 0f, 0f, -6f * 640f);
		GObj_field.transform.localScale = Vector3.one * 3f;
		Transform Trans_field = GObj_field.transform;

		Sound(Trans_root);
		CharMove CS_char = Ship(Trans_field);
		MapController CS_map = Maps(Trans_field, CS_char.transform);
		CS_char.CS_bomb = Bomb(Trans_field);
		Walls(Trans_field);
		Hud(Trans_root);

		GameObject GObj_spawn = Child(Trans_field, "SpawnCenter", 0f, 0f, 6f * 640f / 3f);
		GObj_spawn.tag = "SpawnCenter";
		EnemyPrefabs.Fill(GObj_spawn.AddComponent<SpawnCenter>());
		GObj_spawn.AddComponent<BossManager>();

		// A stage's own content (its boss, its background objects) hangs under the Map_SubInit of
		// that stage on map 2: map 2 is the one that halts at -1610 (Map_Move.Move) and keeps the
		// maps paused until BossManager's count clears the stage; Map_Move activates that
		// Map_SubInit and runs its BGObject_Init (the bosses' Init_PosSetting) as map 2 starts.
		// The Map_SubInits of maps 0 and 1 hold only their sub-background.
		for (int i = 0; i < 10; i++)
		{
			EnemyPrefabs.FillStage(i, CS_map.GObj_Maps[2].GetComponent<Map_Move>().CS_stagesInit[i].transform);
		}
		DebugObjects.Build(Trans_root);
	}
#endregion Build

#region Char
	/// <summary>
	/// The ship: body and shadow sprites, the bomb anchor, and the missile prefab its pool copies
	/// under the ship's parent.
	/// </summary>
	private static CharMove Ship(Transform Trans_field)
	{
		GameObject GObj_char = Child(Trans_field, "Char", -10f, -100f);
		GObj_char.tag = "Char";
		Box(GObj_char, 20f, 20f, 4000f);
		CharMove CS_char = GObj_char.AddComponent<CharMove>();

		UISprite UI_body = Sprite(GObj_char.transform, "Body", "cobra1_1", 0f, 0f);
		UISprite UI_shadow = Sprite(GObj_char.transform, "Shadow", "cobra1_shadow_1", 0f, 0f);
		UI_body.depth = 11;
		UI_shadow.depth = 10;
		CS_char.UI_Char = new UISprite[] { UI_body, UI_shadow };
		CS_char.Trans_bombPos = Child(GObj_char.transform, "BombPos", 0f, 0f).transform;

		GameObject GObj_missile = Engine.Prefab("CharMissile");
		GObj_missile.tag = "Char_Missile";
		Box(GObj_missile, 10f, 20f, 2000f);
		GObj_missile.AddComponent<CharMissile>();
		Sprite(GObj_missile.transform, "MissileSprite", "normal fire_1", 0f, 0f);
		CS_char.Trans_AttackObject = GObj_missile.transform;
		return CS_char;
	}

	/// <summary>
	/// The bomb: its child sprite carries the blast's collider, which CharBomb sizes per frame.
	/// </summary>
	private static CharBomb Bomb(Transform Trans_field)
	{
		GameObject GObj_bomb = Child(Trans_field, "CharBomb", 0f, 0f);
		CharBomb CS_bomb = GObj_bomb.AddComponent<CharBomb>();

		UISprite UI_bomb = Sprite(GObj_bomb.transform, "BombSprite", "cobra_bomb_0", 0f, 0f);
		UI_bomb.gameObject.tag = "Char_Bomb";
		Box(UI_bomb.gameObject, 40f, 40f, 500f);
		return CS_bomb;
	}
#endregion Char

#region Maps
	/// <summary>
	/// MapController with its three maps, each with a Map_SubInit per stage (inactive until its map
	/// runs that stage) and its own material; 15 textures, three per stage for stages 1 to 5.
	/// </summary>
	private static MapController Maps(Transform Trans_field, Transform Trans_char)
	{
		GameObject GObj_depth = Child(Trans_field, "MapDepth", 0f, 0f, -510f);
		GameObject GObj_mapMaster = Child(GObj_depth.transform, "MapController", 0f, 800f, 1000f);
		GObj_mapMaster.tag = "MapMaster";
		MapController CS_map = GObj_mapMaster.AddComponent<MapController>();
		CS_map.CharPos = Trans_char;

		CS_map.texMaps = new Texture2D[15];
		for (int i = 0; i < CS_map.texMaps.Length; i++)
		{
			CS_map.texMaps[i] = new Texture2D(1024, 2048);
			CS_map.texMaps[i].name = "map" + (i / 3 + 1) + "_" + (i % 3 + 1);
		}

		CS_map.GObj_Maps = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject GObj_map = Child(GObj_mapMaster.transform, "Map_" + i, 60f, -300f + 2048f * i);
			Map_Move CS_move = GObj_map.AddComponent<Map_Move>();
			CS_move.Mat_map = new Material();
			CS_move.CS_stagesInit = new Map_SubInit[10];
			for (int i_stage = 0; i_stage < 10; i_stage++)
			{
				GameObject GObj_stage = Child(GObj_map.transform, "Stage_" + (i_stage + 1), 0f, 0f);
				Map_SubInit CS_stage = GObj_stage.AddComponent<Map_SubInit>();
				CS_stage.Trans_BGObject = new Transform[0];
				CS_stage.CS_BGObject = new BGObjectAction[0];
				CS_stage.CS_boss = new Boss[0];
				// Maps 0 and 1 carry a sub-background, which makes Map_SubInit slide the stage's
				// layer down behind its map (Sub_MapMove); map 2's layer stays put for the boss.
				if (i < 2)
				{
					CS_stage.Trans_SubBGPosZ = Sprite(GObj_stage.transform, "SubBG", "map_sub" + (i_stage % 5 + 1), 0f, 0f).transform;
				}
				GObj_stage.SetActive(false);
				CS_move.CS_stagesInit[i_stage] = CS_stage;
			}
			CS_map.GObj_Maps[i] = GObj_map;
		}

		// The take-off and landing pad rides on map 0; its Awake places it at (-45, -790).
		GameObject GObj_pad = Child(CS_map.GObj_Maps[0].transform, "BetweenStartAndFinish", 0f, 0f);
		GObj_pad.tag = "SE_Animation";
		BetweenStartAndFinish_Animation CS_pad = GObj_pad.AddComponent<BetweenStartAndFinish_Animation>();
		Sprite(GObj_pad.transform, "HeadOffice", "head office1", 0f, 0f);
		CS_pad.Trans_takeOffPoint = Child(GObj_pad.transform, "TakeOffPoint", 0f, 0f, -500f).transform;
		CS_pad.Trans_landingPoint = Child(GObj_pad.transform, "LandingPoint", 0f, 0f, -500f).transform;
		return CS_map;
	}

	/// <summary>
	/// Wall (tag Wall) just outside the screen, where shots and enemies end; Wall_limit at the
	/// screen's edges, where enemies arm and disarm and the ship's shots end at the top.
	/// </summary>
	private static void Walls(Transform Trans_field)
	{
		Transform Trans_walls = Parent(Trans_field, "Walls");
		Wall(Trans_walls, "Wall", "Wall_Top", 0f, 250f, 400f, 40f);
		Wall(Trans_walls, "Wall", "Wall_Bottom", 0f, -250f, 400f, 40f);
		Wall(Trans_walls, "Wall", "Wall_Left", -160f, 0f, 40f, 600f);
		Wall(Trans_walls, "Wall", "Wall_Right", 160f, 0f, 40f, 600f);
		Wall(Trans_walls, "Wall_limit", "Wall_Top", 0f, 213f, 300f, 10f);
		Wall(Trans_walls, "Wall_limit", "Wall_Bottom", 0f, -213f, 300f, 10f);
		Wall(Trans_walls, "Wall_limit", "Wall_Left", -120f, 0f, 10f, 436f);
		Wall(Trans_walls, "Wall_limit", "Wall_Right", 120f, 0f, 10f, 436f);
	}

	private static void Wall(Transform Trans_parent, string Str_tag, string Str_name, float f_x, float f_y, float f_width, float f_height)
	{
		GameObject GObj_wall = Child(Trans_parent, Str_name, f_x, f_y);
		GObj_wall.tag = Str_tag;
		Box(GObj_wall, f_width, f_height, 100000f);
	}
#endregion Maps

#region Sound
	/// <summary>
	/// SoundMaster plays music on its own AudioSource and effects from a pool of Sound_Sub copies;
	/// Audio_list is indexed by AudioState (0 is never played).
	/// </summary>
	private static void Sound(Transform Trans_root)
	{
		GameObject GObj_sound = Child(Trans_root, "SoundMaster", 0f, 0f);
		GObj_sound.tag = "SoundMaster";
		GObj_sound.AddComponent<AudioSource>();
		SoundMaster CS_sound = GObj_sound.AddComponent<SoundMaster>();

		GameObject GObj_sub = Engine.Prefab("Sound_Sub");
		GObj_sub.AddComponent<AudioSource>();
		GObj_sub.AddComponent<Sound_Sub>();
		CS_sound.Trans_effect = GObj_sub.transform;

		CS_sound.Audio_list = new AudioClip[29];
		for (int i = 0; i < CS_sound.Audio_list.Length; i++)
		{
			// Music (stage themes, the tally and the take-off) is long; effects are short.
			float f_length = i <= (int)Root_Common.AudioState.TakeOff ? 60f : 0.5f;
			CS_sound.Audio_list[i] = new AudioClip(((Root_Common.AudioState)i).ToString(), f_length);
		}
	}
#endregion Sound

#region UIManager
	/// <summary>
	/// The HUD (scaled 2, so the code's label positions reach the screen's corners), the pause,
	/// exit and continue windows, the game-over sprite, the star tally and the cover.
	/// </summary>
	private static void Hud(Transform Trans_root)
	{
		GameObject GObj_ui = Child(Trans_root, "UIManager", 0f, 0f);
		GObj_ui.tag = "UIManager";
		UIManager CS_ui = GObj_ui.AddComponent<UIManager>();
		Transform Trans_ui = GObj_ui.transform;

		Transform Trans_hud = Parent(Trans_ui, "HUD");
		Trans_hud.localScale = Vector3.one * 2f;

		UILabel[] UI_labels = new UILabel[7];
		Transform Trans_bombBtn = Button(Trans_hud, Root_Common.UIBtnMenu.Menu_Btn_Boom, "ui_button_bomb").transform;
		UI_labels[(int)UIManager.UI_Parts.Boom] = Label(Trans_bombBtn, "BoomCount", 0f, 14f);
		UI_labels[(int)UIManager.UI_Parts.HighScore] = Label(Parent(Trans_hud, "HighScore"), "HighScoreLabel", 0f, 0f);
		UI_labels[(int)UIManager.UI_Parts.CurScore] = Label(Parent(Trans_hud, "CurScore"), "CurScoreLabel", 0f, 0f);

		Transform Trans_life = Parent(Trans_hud, "Life");
		UI_labels[(int)UIManager.UI_Parts.Life] = Label(Trans_life, "LifeLabel", 0f, 0f);
		CS_ui.UI_charLifeList = new UISprite[3];
		for (int i = 0; i < CS_ui.UI_charLifeList.Length; i++)
		{
			CS_ui.UI_charLifeList[i] = Sprite(Trans_life, "Life_" + (i + 1), "ui_life", 20f + 20f * i, 0f);
		}

		Button(Trans_hud, Root_Common.UIBtnMenu.Menu_Pause, "ui_button_pause").transform.localPosition = new Vector3(150f, 305f, 0f);

		Transform Trans_star = Parent(Trans_ui, "StarReward");
		UI_labels[(int)UIManager.UI_Parts.Calc_starR] = Label(Trans_star, "StarScore", 0f, 0f);
		UI_labels[(int)UIManager.UI_Parts.Calc_starY] = Label(Trans_star, "StarCount", 0f, 80f);

		// Windows: 0 the frame (title sprite), 1 pause menu, 2 exit question, 3 continue question.
		GameObject GObj_window = Child(Trans_ui, "PauseWindow", 0f, 0f);
		CS_ui.UI_pauseWindowTitle = Sprite(GObj_window.transform, "WindowTitle", "ui_pause", 0f, 200f);

		GameObject GObj_pauseMenu = Child(GObj_window.transform, "PauseSubMenu", 0f, 0f);
		CS_ui.UI_PauseWindowSound = Button(GObj_pauseMenu.transform, Root_Common.UIBtnMenu.Menu_Sound, "ui_button_sound_on");
		Button(GObj_pauseMenu.transform, Root_Common.UIBtnMenu.Menu_Resume, "ui_button_resume").transform.localPosition = new Vector3(0f, -120f, 0f);
		Button(GObj_pauseMenu.transform, Root_Common.UIBtnMenu.Menu_Exit, "ui_button_exit").transform.localPosition = new Vector3(0f, -240f, 0f);

		GameObject GObj_exit = Child(GObj_window.transform, "ExitMenu", 0f, 0f);
		Button(GObj_exit.transform, Root_Common.UIBtnMenu.Menu_Btn_Yes, "ui_button_yes").transform.localPosition = new Vector3(-120f, 0f, 0f);
		Button(GObj_exit.transform, Root_Common.UIBtnMenu.Menu_Btn_No, "ui_button_no").transform.localPosition = new Vector3(120f, 0f, 0f);

		GameObject GObj_continue = Child(GObj_window.transform, "ContinueMenu", 0f, 0f);
		UI_labels[(int)UIManager.UI_Parts.GameOverTime] = Label(Parent(GObj_continue.transform, "GameOverTime"), "GameOverTimeLabel", 0f, 100f);
		Continue(GObj_continue.transform, "Continue_Yes", UI_Btns.CurMenu.Yes, -120f);
		Continue(GObj_continue.transform, "Continue_No", UI_Btns.CurMenu.No, 120f);

		CS_ui.GObj_pauseWindow = new GameObject[] { GObj_window, GObj_pauseMenu, GObj_exit, GObj_continue };
		GObj_window.SetActive(false);

		CS_ui.UILabel_Parts = UI_labels;
		CS_ui.UI_gameOverView = Sprite(Parent(Trans_ui, "GameOver"), "GameOverSprite", "game over_1", 0f, 0f);

		// The cover is drawn over everything; UIManager fades its child sprite out at the start.
		GameObject GObj_cover = Child(Trans_ui, "Cover", 0f, 0f);
		Sprite(GObj_cover.transform, "CoverSprite", "ui_black", 0f, 0f).depth = 100;
		CS_ui.Trans_cover = GObj_cover.transform;
	}

	/// <summary>
	/// A Test_mobile button: its sprite, its collider for the tap, named after its menu so that the
	/// player's click finds it.
	/// </summary>
	private static UISprite Button(Transform Trans_parent, Root_Common.UIBtnMenu menu, string Str_sprite)
	{
		UISprite UI_button = Sprite(Trans_parent, menu.ToString(), Str_sprite, 0f, 0f);
		Box(UI_button.gameObject, 100f, 100f, 1f);
		UI_button.gameObject.AddComponent<Test_mobile>().Check_Menu = menu;
		return UI_button;
	}

	private static void Continue(Transform Trans_parent, string Str_name, UI_Btns.CurMenu menu, float f_x)
	{
		UISprite UI_button = Sprite(Trans_parent, Str_name, menu == UI_Btns.CurMenu.Yes ? "ui_button_yes" : "ui_button_no", f_x, 0f);
		Box(UI_button.gameObject, 200f, 100f, 1f);
		UI_button.gameObject.AddComponent<UI_Btns>().viewMenu = menu;
	}
#endregion UIManager
}
