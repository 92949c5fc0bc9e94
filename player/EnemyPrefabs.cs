using UnityEngine;
using static SceneParts;

/// <summary>
/// The Inspector's part for the enemies of the "test" scene: every prefab SpawnCenter pools, and the
/// bosses and background objects of each stage, with the children, sprites, fire points, colliders
/// and Renderer their scripts read. Art is a blank placeholder: a sprite is only its name.
/// Positions and sizes are in the map's units (the pixels of the scripts' own numbers).
/// </summary>
public static class EnemyPrefabs {

	// Collider depth: BattleShip_SubHit sets 700 itself, and every z layer the scripts set
	// (-5.55 to -6.4) falls within it.
	const float DEPTH = 700f;

	#region Fill
	/// <summary>
	/// Sets every Trans_ field of SpawnCenter (its Awake pools them all).
	/// </summary>
	public static void Fill(SpawnCenter CS_spawn) {
		CS_spawn.Trans_EWeapon				= EnemyMissile();
		CS_spawn.Trans_EBoom				= EnemyBoom();
		CS_spawn.Trans_ItemsAir				= ItemsAir();
		CS_spawn.Trans_ItemsLand			= ItemsLand();
		CS_spawn.Trans_EMiniHelicopter		= MiniHelicopter();
		CS_spawn.Trans_EChinookHelicopter	= ChinookHelicopter();
		CS_spawn.Trans_ETank				= Tank();
		CS_spawn.Trans_ETurret				= Turret();
		CS_spawn.Trans_EBoat				= Boat();
		CS_spawn.Trans_EShip				= Ship();
		CS_spawn.Trans_ESubTurret			= SubTurret();
		CS_spawn.Trans_EBattleShip			= BattleShip();
		CS_spawn.Trans_EFighter				= Fighter();
		CS_spawn.Trans_ETrain_Tank			= TrainTank();
	}
	#endregion

	#region helpers
	static Transform Prefab(string Str_name) {
		return Engine.Prefab(Str_name).transform;
	}

	static Transform Child(Transform Trans_parent, string Str_name, float x, float y) {
		return SceneParts.Child(Trans_parent, Str_name, x, y).transform;
	}

	// Returns the object it is on, so that a prefab ends on its box.
	static Transform Box(Transform Trans_target, float w, float h) {
		Trans_target.gameObject.AddComponent<BoxCollider>().size = new Vector3(w, h, DEPTH);
		return Trans_target;
	}
	#endregion

	#region bullets, explosions, items
	// Enemy_Missile: its sprite is child 0; OnBecameInvisible (Renderer) pools it off screen.
	static Transform EnemyMissile() {
		Transform Trans_this = Prefab("EnemyMissile");
		Sprite(Trans_this, "Sprite", "shot1_1", 0f, 0f);
		Trans_this.gameObject.AddComponent<Enemy_Missile>();
		Trans_this.gameObject.AddComponent<Renderer>();
		return Box(Trans_this, 6f, 6f);
	}

	// Enemy_Boom: child 0 is the sprite it scales per row.
	static Transform EnemyBoom() {
		Transform Trans_this = Prefab("EnemyBoom");
		Sprite(Trans_this, "Sprite", "boom1_1", 0f, 0f);
		Trans_this.gameObject.AddComponent<Enemy_Boom>();
		return Trans_this;
	}

	// Items_Air: UI_ItemsAir is the item and its shadow.
	static Transform ItemsAir() {
		Transform Trans_this = Prefab("ItemsAir");
		Items_Air CS_item = Trans_this.gameObject.AddComponent<Items_Air>();
		CS_item.UI_ItemsAir = new UISprite[] {
			Sprite(Trans_this, "Item", "power_item_1", 0f, 0f),
			Sprite(Trans_this, "Shadow", "power_item_shadow", 4f, -4f)
		};
		return Box(Trans_this, 20f, 20f);
	}

	// Items_Land: child 0 is the box / star / life sprite.
	static Transform ItemsLand() {
		Transform Trans_this = Prefab("ItemsLand");
		Sprite(Trans_this, "Sprite", "star_box_1", 0f, 0f);
		Trans_this.gameObject.AddComponent<Items_Land>();
		return Box(Trans_this, 20f, 20f);
	}
	#endregion

	#region enemies
	// MiniHelicopter: its body sprite is child 0 (UI_body).
	static Transform MiniHelicopter() {
		Transform Trans_this = Prefab("MiniHelicopter");
		MiniHelicopter CS_this = Trans_this.gameObject.AddComponent<MiniHelicopter>();
		CS_this.UI_body = Sprite(Trans_this, "Body", "minihelicopter1_1", 0f, 0f);
		return Box(Trans_this, 24f, 24f);
	}

	// Chinook_Helicopter: UI_chinookPart in Chinook_Part order (propeller, body, shadow).
	static Transform ChinookHelicopter() {
		Transform Trans_this = Prefab("ChinookHelicopter");
		Chinook_Helicopter CS_this = Trans_this.gameObject.AddComponent<Chinook_Helicopter>();
		UISprite UI_shadow = Sprite(Trans_this, "Shadow", "chinook_shadow", 6f, -6f);
		UISprite UI_body = Sprite(Trans_this, "Body", "chinook_body", 0f, 0f);
		UISprite UI_propeller = Sprite(Trans_this, "Propeller", "chinook_propeller1", 0f, 0f);
		CS_this.UI_chinookPart = new UISprite[] { UI_propeller, UI_body, UI_shadow };
		return Box(Trans_this, 32f, 56f);
	}

	// Tank: child 0 is the rotating hull (shadow, body, chain, gun pivot with the gun and its fire
	// point); the wreck stays outside it, as Tank_InitAction hides the hull and shows the wreck.
	static Transform Tank() {
		Transform Trans_this = Prefab("Tank");
		Transform Trans_rot = Child(Trans_this, "Rot", 0f, 0f);
		UISprite UI_shadow = Sprite(Trans_rot, "Shadow", "tank_shadow", 3f, -3f);
		UISprite UI_body = Sprite(Trans_rot, "Body", "tank1_body", 0f, 0f);
		UISprite UI_chain = Sprite(Trans_rot, "Chain", "tank_chain1", 0f, 0f);
		Transform Trans_gun = Child(Trans_rot, "GunPivot", 0f, 0f);
		UISprite UI_head = Sprite(Trans_gun, "Head", "tank1_gun", 0f, 0f);
		UISprite UI_wreck = Sprite(Trans_this, "Wreck", "wreck1_1", 0f, 0f);
		Tank CS_this = Trans_this.gameObject.AddComponent<Tank>();
		CS_this.Trans_firePoint = Child(Trans_gun, "FirePoint", 0f, -14f);
		CS_this.UI_tankPart = new UISprite[] { UI_head, UI_body, UI_chain, UI_shadow, UI_wreck };
		Trans_this.gameObject.AddComponent<Renderer>();
		return Box(Trans_this, 24f, 28f);
	}

	// Turret: head on a pivot that aims (Order moves the pivot and the fire point under it).
	static Transform Turret() {
		Transform Trans_this = Prefab("Turret");
		UISprite UI_body = Sprite(Trans_this, "Body", "turret_body1", 0f, 0f);
		Transform Trans_pivot = Child(Trans_this, "HeadPivot", -4f, 5f);
		UISprite UI_head = Sprite(Trans_pivot, "Head", "turret_head1", 0f, 0f);
		Turret CS_this = Trans_this.gameObject.AddComponent<Turret>();
		CS_this.Trans_firePoint = Child(Trans_pivot, "FirePoint", 0f, -12f);
		CS_this.UI_turretPart = new UISprite[] { UI_head, UI_body };
		Trans_this.gameObject.AddComponent<Renderer>();
		return Box(Trans_this, 32f, 32f);
	}

	// Boat: UI_boatPart is head and body; the head's parent is the cannon pivot that aims.
	static Transform Boat() {
		Transform Trans_this = Prefab("Boat");
		UISprite UI_body = Sprite(Trans_this, "Body", "boat1_body_1", 0f, 0f);
		Transform Trans_pivot = Child(Trans_this, "HeadPivot", 0f, 0f);
		UISprite UI_head = Sprite(Trans_pivot, "Head", "canon_3", 0f, 0f);
		Boat CS_this = Trans_this.gameObject.AddComponent<Boat>();
		CS_this.Trans_firePoint = Child(Trans_pivot, "FirePoint", 0f, -8f);
		CS_this.UI_boatPart = new UISprite[] { UI_head, UI_body };
		return Box(Trans_this, 28f, 32f);
	}

	// Ship_itemDrop: UI_shipPart is tail, body and the two guns, each gun on its own pivot.
	static Transform Ship() {
		Transform Trans_this = Prefab("Ship");
		UISprite UI_tail = Sprite(Trans_this, "Tail", "ship1_tail1", -4.5f, 40f);
		UISprite UI_body = Sprite(Trans_this, "Body", "ship1_body", 0f, 0f);
		UISprite UI_gun1 = Sprite(Child(Trans_this, "Gun1Pivot", -9f, -8f), "Gun1", "ship1_gun1", 0f, 0f);
		UISprite UI_gun2 = Sprite(Child(Trans_this, "Gun2Pivot", -9f, 8f), "Gun2", "ship1_gun1", 0f, 0f);
		Ship_itemDrop CS_this = Trans_this.gameObject.AddComponent<Ship_itemDrop>();
		CS_this.UI_shipPart = new UISprite[] { UI_tail, UI_body, UI_gun1, UI_gun2 };
		return Box(Trans_this, 40f, 72f);
	}

	// Sub_Turret: head on a pivot that aims, with the fire point; the wreck beside it.
	static Transform SubTurret() {
		Transform Trans_this = Prefab("SubTurret");
		Sub_Turret CS_this = Trans_this.gameObject.AddComponent<Sub_Turret>();
		CS_this.UI_wreck = Sprite(Trans_this, "Wreck", "wreck1_1", 0f, 0f);
		Transform Trans_pivot = Child(Trans_this, "HeadPivot", 0f, 0f);
		CS_this.UI_head = Sprite(Trans_pivot, "Head", "canon_3", 0f, 0f);
		CS_this.Trans_firePoint = Child(Trans_pivot, "FirePoint", 0f, -8f);
		return Box(Trans_this, 16f, 16f);
	}

	// BattleShip: body and the box; the box is the sprite that carries BattleShip_SubHit and its
	// BoxCollider (SubHit sizes it). The hull's own box meets the bottom wall.
	static Transform BattleShip() {
		Transform Trans_this = Prefab("BattleShip");
		UISprite UI_body = Sprite(Trans_this, "Body", "battleship1_body", 12f, 0f);
		UISprite UI_box = Sprite(Trans_this, "Box", "battleship1_box", 0f, 59f);
		UI_box.gameObject.AddComponent<BattleShip_SubHit>().UI_object = UI_box;
		Box(UI_box.transform, 54f, 62f);
		BattleShip CS_this = Trans_this.gameObject.AddComponent<BattleShip>();
		CS_this.UI_battleShipPart = new UISprite[] { UI_body, UI_box };
		return Box(Trans_this, 48f, 160f);
	}

	// Fighter: its body sprite is child 0 (UI_body).
	static Transform Fighter() {
		Transform Trans_this = Prefab("Fighter");
		Fighter CS_this = Trans_this.gameObject.AddComponent<Fighter>();
		CS_this.UI_body = Sprite(Trans_this, "Body", "fighter1_1", 0f, 0f);
		return Box(Trans_this, 40f, 40f);
	}

	// Train_Tank: child 0 is the rotating car; the two mounts (Train_Tank_Sub, whose parent's parent
	// is the tank) sit on it where the left and right booms show and the shots leave.
	static Transform TrainTank() {
		Transform Trans_this = Prefab("TrainTank");
		Transform Trans_rot = Child(Trans_this, "Rot", 0f, 0f);
		UISprite UI_wreck = Sprite(Trans_rot, "Wreck", "wreck1_1", 0f, 0f);
		UISprite UI_shadow = Sprite(Trans_rot, "Shadow", "train_shadow", 3f, -3f);
		UISprite UI_body = Sprite(Trans_rot, "Body", "train_body1", 0f, 0f);
		UISprite UI_weapon = Sprite(Trans_rot, "Weapon", "train_gun1", 0f, 6f);
		UISprite UI_lBoom = Sprite(Trans_rot, "LBoom", "train_l_boom1", -10f, 0f);
		UISprite UI_lWreck = Sprite(Trans_rot, "LWreck", "train_l_wreck1", -10f, 0f);
		UISprite UI_rBoom = Sprite(Trans_rot, "RBoom", "train_r_boom1", 10f, 0f);
		UISprite UI_rWreck = Sprite(Trans_rot, "RWreck", "train_r_wreck3", 10f, 0f);
		Train_Tank CS_this = Trans_this.gameObject.AddComponent<Train_Tank>();
		CS_this.UI_trainPart = new UISprite[] { UI_body, UI_weapon, UI_lBoom, UI_lWreck, UI_rBoom, UI_rWreck, UI_wreck, UI_shadow };
		CS_this.CS_TrainSub = new Train_Tank_Sub[] { TrainTankSub(Trans_rot, "SubL", -10f), TrainTankSub(Trans_rot, "SubR", 10f) };
		return Box(Trans_this, 12f, 40f);
	}

	static Train_Tank_Sub TrainTankSub(Transform Trans_rot, string Str_name, float x) {
		Transform Trans_sub = Child(Trans_rot, Str_name, x, 0f);
		Box(Trans_sub, 8f, 12f);
		return Trans_sub.gameObject.AddComponent<Train_Tank_Sub>();
	}
	#endregion

	#region stages
	/// <summary>
	/// Puts the boss(es) of stage i_stage (0 to 9) and its background objects under the stage's
	/// object, and hands them to its Map_SubInit (CS_boss, Trans_BGObject).
	/// </summary>
	public static void FillStage(int i_stage, Transform Trans_stageRoot) {
		Map_SubInit CS_init = Trans_stageRoot.GetComponent<Map_SubInit>();
		CS_init.CS_boss = Stage_Bosses(i_stage, Trans_stageRoot);
		CS_init.Trans_BGObject = Stage_BGObjects(i_stage, Trans_stageRoot);
	}
	#endregion

	#region bosses
	// Where a boss fights, in the stage object's units: while its map waits at the boss (y -1610)
	// the screen shows y 810 +-213 of it (the code's own stage-5 and stage-10 pieces stand at y 765
	// to 999), and x CenterX +-120.
	const float BOSS_Y = 860f;

	/// <summary>
	/// The x of the screen's centre in the stage's units: the maps stand at x 60 for stages 1 to 5
	/// and at -64 from stage 6 on (MapController.Map_StandardValue, which the landing after stage 5
	/// sets), as the code's own stage-5 pieces (-204 to 93) and stage-10 pieces (-68 to 185) show.
	/// </summary>
	static float CenterX(int i_stage) {
		return i_stage < 5 ? -60f : 64f;
	}

	/// <summary>
	/// Boss i_bossIndex = stage index (BossManager counts kills by it); two bosses, with the two
	/// hit-point variants Boss.Init compares, where the stage needs two kills.
	/// </summary>
	static Boss[] Stage_Bosses(int i_stage, Transform Trans_stage) {
		float f_x = CenterX(i_stage);
		switch (i_stage) {
			case 0:
				return new Boss[] { Boss(Trans_stage, 0, 75, Patrol(f_x, 60f)) };
			case 1:
				return new Boss[] { Boss(Trans_stage, 1, 135, Patrol(f_x, 60f)) };
			case 4:
				return new Boss[] { Stage5Boss(Trans_stage) };
			case 6:
				return Stage7Bosses(Trans_stage, f_x);
			case 9:
				return Stage10Bosses(Trans_stage);
		}
		if (i_stage == 2) {
			BossSub(Trans_stage, f_x);
		}
		// Stage indices 2, 3, 5, 7 and 8: a pair side by side, the first variant on the left.
		int[] i_hp = new int[] { 0, 0, 180, 180, 0, 180, 0, 200, 180 };
		int[] i_hp2 = new int[] { 0, 0, 135, 135, 0, 150, 0, 135, 150 };
		return new Boss[] {
			Boss(Trans_stage, i_stage, i_hp[i_stage], Patrol(f_x - 60f, 30f)),
			Boss(Trans_stage, i_stage, i_hp2[i_stage], Patrol(f_x + 60f, 30f))
		};
	}

	/// <summary>
	/// A path that enters from the top, sways three times between three points with a pause at
	/// each, and leaves at the bottom (Boss reports to BossManager as it sets off for the last node).
	/// </summary>
	static Vector3[] Patrol(float x, float f_sway) {
		Vector3[] Vec3_node = new Vector3[11];
		Vec3_node[0] = new Vector3(x, BOSS_Y + 100f, 0f);
		for (int i = 0; i < 3; i++) {
			Vec3_node[1 + i * 3] = new Vector3(x, BOSS_Y, 0f);
			Vec3_node[2 + i * 3] = new Vector3(x - f_sway, BOSS_Y - 40f * i, 0f);
			Vec3_node[3 + i * 3] = new Vector3(x + f_sway, BOSS_Y - 40f * i, 0f);
		}
		Vec3_node[10] = new Vector3(x, BOSS_Y - 700f, 0f);
		return Vec3_node;
	}

	static Boss Boss(Transform Trans_stage, int i_index, int i_hpMax, Vector3[] Vec3_node) {
		Transform Trans_this = Child(Trans_stage, "Boss" + (i_index + 1), 0f, 0f);
		if (Vec3_node.Length > 0) {
			Trans_this.localPosition = Vec3_node[0];
		}
		Boss CS_this = Trans_this.gameObject.AddComponent<Boss>();
		CS_this.i_bossIndex = i_index;
		CS_this.i_enemyHPMax = i_hpMax;
		CS_this.UI_BossPart = BossParts(Trans_this, "boss" + (i_index + 1));
		CS_this.Vec3_node = Vec3_node;
		CS_this.f_aniTime = new float[Vec3_node.Length];
		for (int i = 0; i < Vec3_node.Length; i++) {
			CS_this.f_aniTime[i] = 1.5f;
		}
		// Trans_Rot only gives the aim its angle; stage 5 also keeps its tanks under it, in the
		// stage's own units, so it stands at the stage's origin.
		CS_this.Trans_Rot = Child(Trans_stage, "Rot_" + Trans_this.name, 0f, 0f);
		CS_this.Trans_damagePoints = DamagePoints(Trans_this);
		Trans_this.gameObject.AddComponent<Renderer>();
		Box(Trans_this, 64f, 56f);
		return CS_this;
	}

	// UI_BossPart in Boss1_Part order (chain, guns, body, wreck, explosion, under-guns); the guns
	// stand where the shots leave.
	static UISprite[] BossParts(Transform Trans_this, string Str_boss) {
		return new UISprite[] {
			Sprite(Trans_this, "Chain", Str_boss + "_chain", 0f, 0f),
			Sprite(Trans_this, "GunL", Str_boss + "_gun1", -20f, -10f),
			Sprite(Trans_this, "GunR", Str_boss + "_gun1", 20f, -10f),
			Sprite(Trans_this, "Body", Str_boss + "_body", 0f, 0f),
			Sprite(Trans_this, "Wreck", Str_boss + "_wreck1", 0f, 0f),
			Sprite(Trans_this, "Bomb", "boss_boom1_1", 0f, 0f),
			Sprite(Trans_this, "GunL_", Str_boss + "_gun1", -20f, 10f),
			Sprite(Trans_this, "GunR_", Str_boss + "_gun1", 20f, 10f)
		};
	}

	// Where the smoke puffs at low hit points.
	static Transform[] DamagePoints(Transform Trans_this) {
		return new Transform[] {
			Child(Trans_this, "DamagePoint", -15f, 10f), Child(Trans_this, "DamagePoint", 12f, -8f),
			Child(Trans_this, "DamagePoint", -8f, -12f), Child(Trans_this, "DamagePoint", 16f, 12f)
		};
	}

	// Stage 3's sub-boss (Boss_Sub, the 135 variant of the stage's boss): it meets the ship on the
	// way, before the map halts, walks a few steps and drifts off with the map; BossManager does not
	// count it.
	static void BossSub(Transform Trans_stage, float f_x) {
		Transform Trans_this = Child(Trans_stage, "BossSub", f_x, 300f);
		Boss_Sub CS_this = Trans_this.gameObject.AddComponent<Boss_Sub>();
		CS_this.i_enemyHPMax = 135;
		CS_this.UI_BossPart = BossParts(Trans_this, "boss3");
		CS_this.Trans_damagePoints = DamagePoints(Trans_this);
		CS_this.Vec3_node = new Vector3[] {
			new Vector3(f_x, 280f, 0f), new Vector3(f_x - 50f, 260f, 0f), new Vector3(f_x + 50f, 260f, 0f), new Vector3(f_x, 240f, 0f)
		};
		CS_this.f_aniTime = new float[] { 1.5f, 1.5f, 1.5f, 1.5f };
		Trans_this.gameObject.AddComponent<Renderer>();
		Box(Trans_this, 64f, 56f);
	}

	// Stage 5: a fortress that stays where it stands (no path, so no report before it dies); the
	// type 4 turrets it spawns find it by the tag Stage5Boss when they fall.
	static Boss Stage5Boss(Transform Trans_stage) {
		Boss CS_this = Boss(Trans_stage, 4, 200, new Vector3[0]);
		CS_this.transform.localPosition = new Vector3(-55f, 920f, 0f);
		CS_this.gameObject.tag = "Stage5Boss";
		return CS_this;
	}

	// Stage 7: the two bosses move side by side with the bridge (Stage7_BossBridge) between them;
	// the 180 variant carries it first and orders it.
	static Boss[] Stage7Bosses(Transform Trans_stage, float f_x) {
		Boss CS_first = Boss(Trans_stage, 6, 180, Patrol(f_x - 50f, 30f));
		Boss CS_second = Boss(Trans_stage, 6, 150, Patrol(f_x + 50f, 30f));

		Transform Trans_bridge = Child(Trans_stage, "Bridge", f_x, BOSS_Y + 100f);
		Trans_bridge.gameObject.tag = "Stage7_BossBridge";
		Boss_7_bridge CS_bridge = Trans_bridge.gameObject.AddComponent<Boss_7_bridge>();
		CS_bridge.UI_bridge = Sprite(Trans_bridge, "Sprite", "boss7_connection2", 0f, 0f);
		CS_bridge.Trans_boss = new Transform[] { CS_first.transform, CS_second.transform };
		Box(Trans_bridge, 36f, 12f);
		return new Boss[] { CS_first, CS_second };
	}

	// Stage 10: the 400 variant (it moves to its own start, spawns turrets and starts the sub
	// tanks of LastBoss_SubEnemy) and a second one beside it, on its right, in view; neither has a
	// path. The 400 one also answers to Stage5Boss for its type 4 turrets.
	static Boss[] Stage10Bosses(Transform Trans_stage) {
		Boss CS_last = Boss(Trans_stage, 9, 400, new Vector3[0]);
		CS_last.transform.localPosition = new Vector3(30.9f, 960f, 0f);
		CS_last.gameObject.tag = "Stage5Boss";
		Boss CS_second = Boss(Trans_stage, 9, 200, new Vector3[0]);
		CS_second.transform.localPosition = new Vector3(110f, 960f, 0f);

		Transform Trans_sub = Child(Trans_stage, "LastBoss_SubTank", 0f, 0f);
		Trans_sub.gameObject.tag = "LastBoss_SubEnemy";
		Boss_Last_subTank CS_sub = Trans_sub.gameObject.AddComponent<Boss_Last_subTank>();
		CS_sub.Vec3_startPos = new Vector3[0];
		return new Boss[] { CS_last, CS_second };
	}
	#endregion

	#region background objects
	// The first sprite of each stage's buildings; BGObjectAction swaps map1_e, map4_g and map5_a /
	// f / h for their broken frames and hides the others.
	static readonly string[] Str_bgObjectName = new string[] {
		"map1_e", "map2_a", "map3_a", "map4_g", "map5_a", "map1_e", "map2_a", "map3_a", "map4_g", "map5_f"
	};

	/// <summary>
	/// Two ordinary buildings and a control room (BGObjectAction, tag BGObject), each the child 0 of
	/// a holder that Map_SubInit moves (Trans_BGObject); they come in from the top as the map
	/// scrolls, which arms them (they leave the top wall).
	/// </summary>
	static Transform[] Stage_BGObjects(int i_stage, Transform Trans_stage) {
		float f_x = CenterX(i_stage);
		return new Transform[] {
			BGObject(Trans_stage, Str_bgObjectName[i_stage], f_x + 20f, -1200f, false),
			BGObject(Trans_stage, Str_bgObjectName[i_stage], f_x + 90f, -700f, false),
			BGObject(Trans_stage, "control_room", f_x + 20f, -200f, true)
		};
	}

	static Transform BGObject(Transform Trans_stage, string Str_sprite, float x, float y, bool is_controlRoom) {
		Transform Trans_holder = Child(Trans_stage, "BGObject", x, y);
		UISprite UI_object = Sprite(Trans_holder, Str_sprite, Str_sprite, 0f, 0f);
		UI_object.gameObject.tag = "BGObject";
		BGObjectAction CS_object = UI_object.gameObject.AddComponent<BGObjectAction>();
		CS_object.is_controlRoomObject = is_controlRoom;
		CS_object.is_mapObject = is_controlRoom;
		Box(UI_object.transform, 40f, 40f);
		return Trans_holder;
	}
	#endregion
}
