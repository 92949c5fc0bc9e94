/*
 * Central spawner and pool keeper: at Awake it builds one Memory_Pool per kind of enemy, bullet,
 * explosion and item from an assigned prefab, then hands pooled objects out through several Spawn
 * overloads keyed by an integer kind. Each Spawn draws an object from the matching pool at a
 * position, optionally under a parent, and, if the pool returned one, calls that kind's Order with
 * the caller's arguments. Objects give themselves back through Rest with the same integer kind, so
 * the numbers used for spawning and returning have to agree. HP_TypeOfEnemy and Score_TypeOfEnemy
 * are lookup tables that spawned enemies query, and Send_GetScore forwards points to the UI
 * manager.
 */
using UnityEngine;

public class SpawnCenter : Root_Common {
	public enum DirectType { Left = 3 }
	//메모리풀 배열 및 복구 배열

	#region Transform initializaion
	public Transform Trans_EWeapon, Trans_EMiniHelicopter, Trans_EChinookHelicopter, Trans_ETank, Trans_ETurret, Trans_EBoom, Trans_ItemsAir, Trans_ItemsLand, Trans_EBoat, Trans_EShip, Trans_ESubTurret, Trans_EBattleShip, Trans_EFighter, Trans_ETrain_Tank;
	#endregion
	#region MemoryPool initialization
	/// <summary>
	/// One pool per spawnable kind; Awake replaces whatever is assigned here with a new instance,
	/// so these are filled only after Awake has run.
	/// </summary>
	public Memory_Pool Enemy_Weapon, Enemy_MiniHelicopter, Enemy_ChinookHelicopter, Enemy_Tank, Enmey_Turret, Enemy_BoomAnimation,
						Items_Air, Items_Land, Enemy_Boat, Enemy_Ship, Enemy_SubTurret, Enemy_BattleShip, 
						Enemy_Fighter, Enemy_TrainTank; 
	
	#endregion
	#region Main
	/// <summary>
	/// Looked up by tag in Awake when not assigned; used for the enemy missile speed.
	/// </summary>
	private MapController CS_MapMaster;
	/// <summary>
	/// Looked up by tag in Awake when not assigned; receives score and item notifications.
	/// </summary>
	private UIManager CS_uiMaster;

	private Transform Trans_this;	//나의 컴포넌트 저장
	#endregion
	

	//Awake
	private void Awake () {
		//컴포넌트 할당
		Trans_this = transform;

		// A scene object tagged MapMaster with a MapController has to exist, or this lookup
		// throws.
		if(CS_MapMaster == null) {
			CS_MapMaster = GameObject.FindWithTag("MapMaster").GetComponent<MapController>();
		}
		if(CS_uiMaster == null) {
			CS_uiMaster = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
		}
		
		//메모리풀 및 세팅
		Enemy_Weapon = new Memory_Pool();
		// Every Trans_ prefab field has to be assigned before Awake, since its gameObject is read
		// for each pool; the last argument is the pool size, e.g. 100 enemy weapons versus 10
		// fighters.
		Enemy_Weapon.Create(Trans_this, Trans_EWeapon.gameObject, 100);
		Enemy_MiniHelicopter = new Memory_Pool();
		Enemy_MiniHelicopter.Create(Trans_this, Trans_EMiniHelicopter.gameObject, 30);
		Enemy_ChinookHelicopter = new Memory_Pool();
		Enemy_ChinookHelicopter.Create(Trans_this, Trans_EChinookHelicopter.gameObject, 10);
		Enemy_Tank = new Memory_Pool();
		Enemy_Tank.Create(Trans_this, Trans_ETank.gameObject, 50);
		Enmey_Turret = new Memory_Pool();
		Enmey_Turret.Create(Trans_this, Trans_ETurret.gameObject, 30);
		Enemy_BoomAnimation = new Memory_Pool();
		Enemy_BoomAnimation.Create(Trans_this, Trans_EBoom.gameObject, 30);
		Items_Air = new Memory_Pool();
		Items_Air.Create(Trans_this, Trans_ItemsAir.gameObject, 10);
		Items_Land = new Memory_Pool();
		Items_Land.Create(Trans_this, Trans_ItemsLand.gameObject, 30);
		Enemy_Boat = new Memory_Pool();
		Enemy_Boat.Create(Trans_this, Trans_EBoat.gameObject, 40);
		Enemy_Ship = new Memory_Pool();
		Enemy_Ship.Create(Trans_this, Trans_EShip.gameObject, 20);
		Enemy_SubTurret = new Memory_Pool();
		Enemy_SubTurret.Create(Trans_this, Trans_ESubTurret.gameObject, 20);
		Enemy_BattleShip = new Memory_Pool();
		Enemy_BattleShip.Create(Trans_this, Trans_EBattleShip.gameObject, 10);
		Enemy_Fighter = new Memory_Pool();
		Enemy_Fighter.Create(Trans_this, Trans_EFighter.gameObject, 10);
		Enemy_TrainTank = new Memory_Pool();
		Enemy_TrainTank.Create(Trans_this, Trans_ETrain_Tank.gameObject, 30);
	}

	//아이템 생성 요청
	public void Spawn (int i_index, Vector3 Vec3_pos) {
		//0 : miniHelicopter, 1 : ChinookHelicopter,	2 : item(air), 	3 : Tank, 4 : Enemy_Bullet,	5 : Turret,	6 : EnemyBoomEffect,	
		//7 : item(land),	8 : swallow_boat	9 : ship	10 : SubTurret	11 : BattleSHip 12 : Fighter, 13 : train_Tank
		
		GameObject GObj_newEnemy = null;

		// Only kind 2, the air item, is handled here; any other index spawns nothing.
		switch(i_index) {
			case 2:
				// The air item is drawn at the world position and then given that same position as
				// its order.
				GObj_newEnemy = Items_Air.NewItem(Vec3_pos);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Items_Air>().Order(Vec3_pos);
				}
				break;
			default:
				break;
		}
	}

	//=================================
	//		육상 워프타입 생성
	
	public void Spawn(int i_index, TankMovePattern TM_patternIndex, Vector3[] Vec3_nodeInfo, Vector3 Vec3_startPos, Transform parent, float f_delayTime, float f_angle, int i_type) {
		// 3 : Tank ,	4 : Enemy_Bullet	5 : Turret,	6 : EnemyBoomEffect,  13 : train_Tank
		GameObject GObj_newEnemy = null;

		// Tanks and train tanks take the whole movement pattern, node list, delay, angle and type;
		// the fighter uses only the angle, truncated to int, and the node list.
		switch(i_index) {
			case 3:
				// Kind 3 draws from the tank pool under the given parent.
				GObj_newEnemy = Enemy_Tank.NewItem_Local(Vec3_startPos, parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Tank>().Order(TM_patternIndex, Vec3_nodeInfo, f_delayTime, f_angle, i_type);
				}
				break;
			// Kind 13 goes to the train-tank pool and uses the Train_Tank component.
			case 13:
				GObj_newEnemy = Enemy_TrainTank.NewItem_Local(Vec3_startPos, parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Train_Tank>().Order(TM_patternIndex, Vec3_nodeInfo, f_delayTime, f_angle, i_type);
				}
				break;
			// Kind 12 ignores the pattern, delay and type arguments.
			case 12:
				GObj_newEnemy = Enemy_Fighter.NewItem_Local(Vec3_startPos, parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Fighter>().Order((int) f_angle, Vec3_nodeInfo);
				}
				break;
			default:
				break;
		}
	}

	//====================================
	//			해상 베지어 경로 생성
	public void Spawn(int i_index, Vector3[] Vec3_nodeInfo, Vector3 Vec3_startPos, int i_type, Transform Trans_parent) {
		//0 : miniHelicopter, 1 : ChinookHelicopter, 8 : swallow_boat 
		GameObject GObj_newEnemy = null;

		// Only kind 8 is handled; the boat receives its type and the node path.
		switch(i_index) {
			//boat
			case 8:
				GObj_newEnemy = Enemy_Boat.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Boat>().Order(i_type, Vec3_nodeInfo);
				}
				break;
			default:
				break;
		}
	}

	//====================================
	//			공중 워프타입 2 생성함수
	public void Spawn(int i_index, Vector3 Vec3_finishPos, Vector3 Vec3_startPos, float f_angle, Transform Trans_parent) {
		//0 : miniHelicopter, 1 : ChinookHelicopter  2 : item(air)
		//3 : Tank, 4 : Enemy_Bullet,	5 : Turret,	6 : EnemyBoomEffect
		//8 : swallow_boat 9 : Ship 10 : SubTurret 11 : BattleShip 12 : Fighter
		GameObject GObj_newEnemy = null;

		// Only kind 0 is handled: the mini helicopter receives its angle cast to int plus a finish
		// position.
		switch(i_index) {
			//헬기
			case 0:
				GObj_newEnemy = Enemy_MiniHelicopter.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<MiniHelicopter>().Order((int) f_angle, Vec3_finishPos);
				}
				break;
			default:
				break;
		}
	}

	//====================================
	//			공중 워프타입 생성함수
	//			부모 오브젝트 정해짐
	public void Spawn(int i_index, Vector3 Vec3_startPos, float f_angle, Transform Trans_parent) {
		//0 : miniHelicopter, 1 : ChinookHelicopter,  2 : item(air), 7 : item(land), 4 : Enemy_Bullet, 15: Enemy_Bullet_Twinkle
		//5 : Turret  8 : swallow_boat 9 : Ship 10 : SubTurret 11 : BattleShip 12 : Fighter	
		GameObject GObj_newEnemy = null;
		// The spawner's own z is added to the start position before spawning, e.g. a start of (1,
		// 2, 0) with this object at z 3 becomes (1, 2, 3).
		Vec3_startPos += Vector3.forward * Trans_this.position.z;
		switch(i_index) {
			//발사체
			case 4:
				// Plain bullets and blinking bullets (kind 15) share the Enemy_Weapon pool; both
				// are drawn at world position and then reparented.
				GObj_newEnemy = Enemy_Weapon.NewItem(Vec3_startPos);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.transform.parent = Trans_parent;
					// The bullet speed is read from the map controller at spawn time, so it
					// follows whatever that controller currently reports.
					GObj_newEnemy.GetComponent<Enemy_Missile>().Order(f_angle, CS_MapMaster.Get_EnemyMissileSpeed());	
				}
				break;	
			//깜빡이는 발사체
			case 15:
				GObj_newEnemy = Enemy_Weapon.NewItem(Vec3_startPos);

				if(GObj_newEnemy != null) {
					GObj_newEnemy.transform.parent = Trans_parent;
					// The blinking variant gets no angle or speed from here.
					GObj_newEnemy.GetComponent<Enemy_Missile>().Order_Twinkle();	
				}
				break;  
			//아이템 공중
			case 2:
				// Unlike the first Spawn overload, this path draws the air item under a parent and
				// orders it with the z-adjusted start position.
				GObj_newEnemy = Items_Air.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Items_Air>().Order(Vec3_startPos);
				}
				break;
			//아이템 육상
			case 7:
				GObj_newEnemy = Items_Land.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					// For land items, turrets, helicopters, boats, ships, sub turrets, battleships
					// and fighters the float angle is truncated to int before Order, e.g. 45.9
					// becomes 45.
					GObj_newEnemy.GetComponent<Items_Land>().Order((int) f_angle);
				}
				break;
			//포탑
			case 5:
				GObj_newEnemy = Enmey_Turret.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Turret>().Order((int) f_angle);
				}
				break;
			//헬기
			case 0:
				GObj_newEnemy = Enemy_MiniHelicopter.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<MiniHelicopter>().Order((int) f_angle);
				}
				break;
			//큰 헬기
			case 1:
				GObj_newEnemy = Enemy_ChinookHelicopter.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					// The Chinook takes no arguments, so the angle is unused for kind 1.
					GObj_newEnemy.GetComponent<Chinook_Helicopter>().Order();
				}
				break;
			//boat
			case 8:
				GObj_newEnemy = Enemy_Boat.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Boat>().Order((int) f_angle);
				}
				break;
			//Ship
			case 9:
				GObj_newEnemy = Enemy_Ship.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Ship_itemDrop>().Order((int) f_angle);
				}
				break;	
			//subTurret
			case 10:
				GObj_newEnemy = Enemy_SubTurret.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Sub_Turret>().Order((int) f_angle);
				}
				break;
			//BattleShip
			case 11:
				GObj_newEnemy = Enemy_BattleShip.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<BattleShip>().Order((int) f_angle);
				}
				break;
			//Fighter
			case 12:
				GObj_newEnemy = Enemy_Fighter.NewItem_Local(Vec3_startPos, Trans_parent);
				if(GObj_newEnemy != null) {
					GObj_newEnemy.GetComponent<Fighter>().Order((int) f_angle);
				}
				break;
			default:
				break;
		}
	}

	//알맞는 메모리풀로 복구
	public void Rest (int i_type, GameObject GObj_target) {
		//0 : miniHelicopter, 1 : ChinookHelicopter, 2 : item(air), 7 : item(land), 3 : Tank, 4 : Enemy_Bullet, 5 : Turret,
		//6 : EnemyBoomEffect, 8: swallow_boat, 9 : Ship 10 : SubTurret 11 : BattleShip 12 : Fighter
		switch(i_type) {
			// Returns an object to the pool that matches its kind; the kind must match the pool it
			// was spawned from, and a kind with no case is ignored.
			case 0:
				Enemy_MiniHelicopter.RemoveItem(GObj_target);
				break;
			case 1:
				Enemy_ChinookHelicopter.RemoveItem(GObj_target);
				break;
			//아이템(공중) 회수	
			case 2:
				Items_Air.RemoveItem(GObj_target);
				break;
			//아이템(육상) 회수
			case 7:
				Items_Land.RemoveItem(GObj_target);
				break;
			case 3:
				Enemy_Tank.RemoveItem(GObj_target);
				break;
			case 4:
				// Kind 4 returns to the shared weapon pool that also supplies kind-15 bullets.
				Enemy_Weapon.RemoveItem(GObj_target);
				break;
			case 5:
				Enmey_Turret.RemoveItem(GObj_target);
				break;
			case 6:
				// Kind 6 is the explosion pool filled by the two EnemyBoomEffect methods.
				Enemy_BoomAnimation.RemoveItem(GObj_target);
				break;
			case 8:
				Enemy_Boat.RemoveItem(GObj_target);
				break;
			case 9:
				Enemy_Ship.RemoveItem(GObj_target);
				break;
			case 10:
				Enemy_SubTurret.RemoveItem(GObj_target);
				break;
			case 11:
				Enemy_BattleShip.RemoveItem(GObj_target);
				break;
			case 12:
				Enemy_Fighter.RemoveItem(GObj_target);
				break;
			case 13:
				// Kind 13 is the train-tank pool.
				Enemy_TrainTank.RemoveItem(GObj_target);
				break;
		}
	}


	//==========================================
	//	적 폭파 애니메이션 생성 == id, 폭발타입
	//	 [0] : miniHelicopter, [1] : 화단 폭발, [2] : 바다 폭발
	public void EnemyBoomEffect (int i_boomType, Vector3 Vec3_pos, Transform Trans_parent) {

		// Draws an explosion at a world position and only afterwards reparents it, so the parent
		// is set after placement.
		GameObject GObj_newEnemy = null;

		// When the pool returns null, no explosion is shown and nothing else happens.
		GObj_newEnemy = Enemy_BoomAnimation.NewItem(Vec3_pos);

		if(GObj_newEnemy != null) {
			GObj_newEnemy.transform.parent = Trans_parent;
			//적 폭발타입 명령			
			GObj_newEnemy.GetComponent<Enemy_Boom>().Order(i_boomType);
		}

	}

	//==========================================
	//	적 폭파 애니메이션 생성 == id, 폭발타입
	//	 [0] : miniHelicopter, [1] : 화단 폭발, [2] : 바다 폭발
	//	 하위 오브젝트 생성
	public void EnemyBoomEffect_Local (int i_boomType, Vector3 Vec3_pos, Transform Trans_parent) {

		GameObject GObj_newEnemy = null;

		// Here the parent goes to the pool together with the position; Sub_Turret calls this with
		// its localPosition and its parent.
		GObj_newEnemy = Enemy_BoomAnimation.NewItem_Local(Vec3_pos, Trans_parent);

		if(GObj_newEnemy != null) {	
			//적 폭발타입 명령
			GObj_newEnemy.GetComponent<Enemy_Boom>().Order(i_boomType);
		}

	}

	//=========================================
	//		적 체력 반환
	//      int:  1 : ChinookHelicopter (체력15)
	//			  3 : Tank, 5 : Turret, 8 : boat, (체력2) 9 : Ship (체력15) 10 :subTurret (체력2) 
	//			  11 : BattleShip(체력13), 12 : Fighter(체력60), 13 :train_tank(체력 5) 				
	public int HP_TypeOfEnemy (int i_type) {
		// Kinds without a case return 0 HP, e.g. kinds 0, 2 and 4.
		int i_hp = 0;

		switch(i_type) {
			// Examples from the table: tank 2, Chinook 15, fighter 60, train tank 13 → 5.
			case 3:
				i_hp = 2;
				break;
			case 5:
				i_hp = 2;
				break;
			case 1:
				i_hp = 15;
				break;
			case 8:
				i_hp = 2;
				break;
			case 9:
				i_hp = 15;
				break;
			case 10:
				i_hp = 2;
				break;
			case 11:
				i_hp = 13;
				break;
			case 12:
				i_hp = 60;
				break;
			case 13:
				i_hp = 5;
				break;
		}

		return i_hp;
	}

	//=====================================
	//			점수 전송
	public void Send_GetScore (int i_score) {
		// Points are forwarded with the second argument fixed to false.
		CS_uiMaster.CalcScore(i_score, false);
	}



	//=========================================
	//			점수 체크
	//		0 : mini_heli, 1 : chinook_heli, 3 : tank, 5 : turret, 7 : item_land, 2 : item_Air, 14 : spoon, 18 : cam
	//		0 : enemy, 1 : item
	public int Score_TypeOfEnemy (int i_type, int i_index) {
		int i_score = 0;
		// Hit scoring is resolved first, so the switch below only handles kills and pickups, e.g.
		// any hit on kind 10 returns 20 from the helper.
		if(i_index == (int)EnemyType.TypeScore_Hit) {
			return Score_TypeOfEnemy_FromHit(i_type);
		}
		
		// Kill scores, e.g. Sub_Turret reports a kill as index 0, which for kind 10 yields 200.
		switch(i_type) {
			case 3:
				i_score = 350;
				break;
			case 1:
				i_score = 1000;
				break;
			case 12:
				// Every branch for kind 12 yields 3000, so the index does not change the fighter
				// score.
				if(i_index == 0) {
					i_score = 3000;
				} else if(i_index == 3){
					i_score = 3000;
				} else {
					i_score = 3000;
				}
				break;
			case 0:
				i_score = 200;
				break;
			case 8:
				i_score = 300;
				break;
			case 9:
				if(i_index == 0) {
					i_score = 1000;
				} else {
					i_score = 1000;
				}
				break;
			case 10:
				i_score = 200;
				break;
			case 5:
				// Turrets give 300 for indices 2 and 4 and 250 for any other index.
				if(i_index == 2) {
					i_score = 300;
				} else if(i_index == 4){ 
					i_score = 300;
				} else {
					i_score = 250;
				}
				break;
			case 13:
				i_score = 400;
				break;
			case 2:
				i_score = 100;
				break;
			case 7:
				i_score = 100;
				// A land item with index 1 also grants a Star item through the UI manager in
				// addition to its 100 points.
				if(i_index == 1) {
					CS_uiMaster.GetItem((int)ItemType.Star);
				}
				break;
			case 14:
				i_score = 300;
				break;
			case 18:
				i_score = 10000;
				break;
			default:
				// Unknown kinds log a message and score 0.
				Debug.Log("not Setting Score.");
				break;
		}
		return i_score;
	}

	//적 히트 점수 체크
	private int Score_TypeOfEnemy_FromHit (int i_enemyType) {
		// Every hit is worth 20, except kind 14, which is worth 30.
		int i_score = 20;

		if(i_enemyType == 14) {
			i_score = 30;
		}
		return i_score;
	}









}//class
