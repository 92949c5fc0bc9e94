/*
 * Drives one pooled enemy ship from spawn to recycling. Order picks a ship type, resets health and
 * flags, lays out the tail, body and two gun sprites, and starts the coroutines that move the
 * ship, cycle its tail frames and fire at the object tagged Char. Types 0 and 3 use the small
 * layout with two-frame gun animations; the other types use the large layout with three frames and
 * triple health, and follow scripted rising paths. Shared flags tie the coroutines together:
 * is_play ends every loop, and is_collider gates both taking damage and firing. Trigger events
 * apply hits and wall rules, and Rest hands the object back to SpawnCenter.
 */
using UnityEngine;
using System.Collections;

public class Ship_itemDrop : Root_Common {
	#region 전역변수
	/// <summary>
	/// The U_ship part.
	/// Elements --- 0 : tail, 1 : body, 2 : gun1, 3 : gun2
	/// </summary>
	public UISprite[] UI_shipPart;

	/// <summary>
	/// The C s_spawn master.
	/// </summary>
	private SpawnCenter CS_spawnMaster;
	/// <summary>
	/// Ships the part.
	/// </summary>
	public enum Ship_Part { Tail, Body, Gun_First, Gun_Second }

	/// <summary>
	/// The C s_sound master.
	/// </summary>
	private SoundMaster CS_soundMaster;
	/// <summary>
	/// The is_play.
	/// </summary>
	private bool is_play;
	/// <summary>
	/// The is_collider.
	/// </summary>
	private bool is_collider;
	/// <summary>
	/// The is_start bottom.
	/// </summary>
	private bool is_startBottom;
	/// <summary>
	/// The i_my ship index.
	/// </summary>
	private int i_myShipIndex;
	/// <summary>
	/// The is_hit animation.
	/// </summary>
	private bool is_hitAnimation;
	/// <summary>
	/// The St r_tail name.
	/// </summary>
	private string[] Str_tailName;
	/// <summary>
	/// The St r_fire name.
	/// </summary>
	private string[] Str_fireName;
	/// <summary>
	/// The i_fire name max.
	/// </summary>
	private int i_fireNameMax;

	/// <summary>
	/// The i_enemy HP max.
	/// </summary>
	private int i_enemyHPMax;
	/// <summary>
	/// The i_enemy HP.
	/// </summary>
	private int i_enemyHP;

	/// <summary>
	/// The G obj_target.
	/// </summary>
	private GameObject GObj_target;
	/// <summary>
	/// The G obj_this.
	/// </summary>
	private GameObject GObj_this;
	/// <summary>
	/// The Tran s_this.
	/// </summary>
	private Transform Trans_this;
	#endregion

	#region Order 함수
	/// <summary>
	/// Awake this instance.
	/// </summary>
	/// <description>
	/// 최초 1회 호출
	/// </description>
	void Awake() {// 최초 1회 호출
		#region 변수 초기화
		// Order repeats this check, so the references are ready even if Order runs before Awake.
		if (GObj_target == null) {
			Init();
		}
		#endregion
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	void Init() {
		GObj_this		= gameObject;
		Trans_this		= GObj_this.transform;

		// Each lookup runs only while its reference is still null, so repeated calls keep the
		// objects already found; the name arrays below are rebuilt every time.
		if (GObj_target == null) {
			GObj_target = GameObject.FindWithTag("Char");
		}

		if (CS_spawnMaster == null) {
			CS_spawnMaster	= GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		
		if (CS_soundMaster == null) {
			CS_soundMaster	= GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
		}
		
		Str_tailName	= new string[4];
		Str_tailName[0]	= "ship1_tail1";
		Str_tailName[1]	= "ship1_tail2";
		Str_tailName[2]	= "ship1_tail3";
		Str_tailName[3]	= "ship1_tail4";

		// Sized for the large layout's three frames; Init_Setting writes the names for the chosen
		// layout.
		Str_fireName	= new string[3];
	}

	/// <summary>
	/// Order the specified i_ShipTypeIndex.
	/// </summary>
	/// <param name="i_ShipTypeIndex">I ship type index.</param>
	public void Order(int i_ShipTypeIndex) {
		if (GObj_target == null) {
			Init();
		}

		// is_startBottom is set for type 2 and cleared by the stage-3 path on its last leg; any
		// other type starts without it, as a pooled type 2 may have died before that leg.
		is_startBottom	= (i_ShipTypeIndex == 2);
		Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, -5.55f);
		
		is_play				= true;
		// Reset on every Order so a reused instance can flash again even if its last run ended
		// mid-flash.
		is_hitAnimation		= false;
		i_myShipIndex		= i_ShipTypeIndex;
		// Base health comes from SpawnCenter. Types other than 0 and 3 overwrite it below with
		// three times that value, so a base of 10 gives 30.
		i_enemyHPMax		= CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.Ship);
		i_enemyHP			= i_enemyHPMax;

		// Must run before the coroutines start, since it fills Str_fireName and i_fireNameMax,
		// which the attack animations read.
		Init_Setting(i_ShipTypeIndex);
		
		UI_shipPart[(int)Ship_Part.Body].color			= Color.white;
		UI_shipPart[(int)Ship_Part.Gun_First].color		= Color.white;
		UI_shipPart[(int)Ship_Part.Gun_Second].color	= Color.white;

		if (i_ShipTypeIndex == 0) {
			StartCoroutine(AI_Move());
			StartCoroutine(AI_Attack());
		} else if (i_ShipTypeIndex == 3) {
			// Type 3 keeps the small layout but hides the tail and starts no movement coroutine,
			// so it only fires from where it was placed.
			if (UI_shipPart[(int)Ship_Part.Tail].gameObject.activeSelf) {
				UI_shipPart[(int)Ship_Part.Tail].gameObject.SetActive(false);
			}

			StartCoroutine(AI_Attack());
		} else {
			// Types 1, 2 and 4 land here, and so does any other index; an index outside those
			// three gets the large layout and triple health but no movement.
			i_enemyHPMax	= CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.Ship) * 3;
			i_enemyHP		= i_enemyHPMax;

			if (i_ShipTypeIndex == 1) {
				StartCoroutine(Ship2_AI_Move());
			} else if (i_ShipTypeIndex == 2) {
				StartCoroutine(Ship2_AI_Move_stage3());
			} else if (i_ShipTypeIndex == 4) {
				StartCoroutine(Ship2_AI_Move_Stage9());
			}
		}

		// The tail animation runs for every type, including type 3 whose tail is hidden.
		StartCoroutine(AI_TailAnimation());
	}

	/// <summary>
	/// Inits the setting.
	/// </summary>
	/// <param name="i_index">I index.</param>
	void Init_Setting(int i_index) {
		if (! UI_shipPart[(int)Ship_Part.Tail].gameObject.activeSelf) {
			UI_shipPart[(int)Ship_Part.Tail].gameObject.SetActive(true);
		}

		// Only 0 and 3 use the small layout; every other index gets the large one.
		if (i_index == 0 || i_index == 3) {
			i_fireNameMax	= 2;
			
			Str_fireName[0]	= "ship1_gun1";
			Str_fireName[1]	= "ship1_gun2";
			
			UI_shipPart[(int)Ship_Part.Tail].transform.localPosition			= XYZ(-4.5f, 40, 0);
			UI_shipPart[(int)Ship_Part.Tail].transform.eulerAngles				= Vector3.zero;
			
			UI_shipPart[(int)Ship_Part.Gun_First].transform.parent.localPosition	= XYZ(-9, -8, 0);
			UI_shipPart[(int)Ship_Part.Gun_First].transform.localScale				= XYZ(16, 12, 1);
			
			UI_shipPart[(int)Ship_Part.Gun_Second].transform.parent.localPosition	= XYZ(-9, 8, 0);
			UI_shipPart[(int)Ship_Part.Gun_Second].transform.localScale			= XYZ(16, 12, 1);

			UI_shipPart[(int)Ship_Part.Body].transform.localScale				= XYZ(34, 65, 1);

			UI_shipPart[(int)Ship_Part.Tail].spriteName		= Str_tailName[0];
			UI_shipPart[(int)Ship_Part.Gun_First].spriteName	= Str_fireName[0];
			UI_shipPart[(int)Ship_Part.Gun_Second].spriteName	= Str_fireName[0];
			UI_shipPart[(int)Ship_Part.Body].spriteName		= "ship1_body";
		} else {
			i_fireNameMax	= 3;

			Str_fireName[0]	= "ship2_gun1";
			Str_fireName[1]	= "ship2_gun2";
			Str_fireName[2]	= "ship2_gun3";

			UI_shipPart[(int)Ship_Part.Tail].transform.localPosition			= XYZ(1.3f, -47, 0);
			// The large layout turns the tail half a turn and moves it below the body, the side
			// that trails while these types rise.
			UI_shipPart[(int)Ship_Part.Tail].transform.eulerAngles				= Vector3.forward * 180;

			UI_shipPart[(int)Ship_Part.Gun_First].transform.parent.localPosition	= XYZ(-2, 0, 0);
			UI_shipPart[(int)Ship_Part.Gun_First].transform.localScale				= XYZ(16, 16, 1);

			UI_shipPart[(int)Ship_Part.Gun_Second].transform.parent.localPosition	= XYZ(-2, 16f, 0);
			UI_shipPart[(int)Ship_Part.Gun_Second].transform.localScale			= XYZ(16, 16, 1);

			UI_shipPart[(int)Ship_Part.Body].transform.localScale				= XYZ(48, 80, 1);

			UI_shipPart[(int)Ship_Part.Tail].spriteName		= Str_tailName[0];
			UI_shipPart[(int)Ship_Part.Gun_First].spriteName	= Str_fireName[0];
			UI_shipPart[(int)Ship_Part.Gun_Second].spriteName	= Str_fireName[0];
			UI_shipPart[(int)Ship_Part.Body].spriteName		= "ship2_body";

			// Large-layout guns stay hidden until Ship2_AI_AttackAnimation shows them for a shot.
			UI_shipPart[(int)Ship_Part.Gun_First].gameObject.SetActive(false);
			UI_shipPart[(int)Ship_Part.Gun_Second].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// AI_s the move.
	/// </summary>
	/// <returns>The move.</returns>
	IEnumerator AI_Move() {
		// Type 0 only drifts down at 25 local units per second until is_play clears; it is removed
		// by Wall_Bottom or by death.
		float	_f_speed	= 25;

		while (is_play) {
			Trans_this.localPosition	+= Vector3.down * Time.deltaTime * _f_speed;

			yield return null;
		}
	}

	/// <summary>
	/// AI_s the tail animation.
	/// </summary>
	/// <returns>The tail animation.</returns>
	IEnumerator AI_TailAnimation() {
		int		_i_tailAniIndex		= 0;

		while (is_play) {
			UI_shipPart[(int)Ship_Part.Tail].spriteName	= Str_tailName[_i_tailAniIndex];
			_i_tailAniIndex++;

			if (_i_tailAniIndex > 3) {
				_i_tailAniIndex	= 0;
			}
			
			// Time.deltaTime is read once when the wait is created, so the interval is about four
			// frames at that moment's frame time.
			yield return new WaitForSeconds(Time.deltaTime * 4);
		}
	}
	
	/// <summary>
	/// AI_s the attack.
	/// </summary>
	/// <returns>The attack.</returns>
	IEnumerator AI_Attack() {
		int		_i_aniIndex		= (int)Ship_Part.Gun_First;

		while (is_play) {
			yield		return StartCoroutine(AI_AttackAnimation(_i_aniIndex));
			// Fires gun1, then gun2, then waits about thirty more frames before gun1 again, so
			// each cycle is a pair of shots followed by a pause.
			if (_i_aniIndex == (int)Ship_Part.Gun_First) {
				_i_aniIndex		= (int)Ship_Part.Gun_Second;
			} else {
				_i_aniIndex		= (int)Ship_Part.Gun_First;
				yield		return new WaitForSeconds(Time.deltaTime * 30);
			}
		}
	}

	/// <summary>
	/// AI_s the attack animation.
	/// </summary>
	/// <returns>The attack animation.</returns>
	/// <param name="i_fireIndex">I fire index.</param>
	IEnumerator AI_AttackAnimation(int i_fireIndex) {
		int			_i_aniIndex			= 0;
		Transform	_Trans_target		= GObj_target.transform;
		
		while (is_play) {
			if (! UI_shipPart[i_fireIndex].gameObject.activeSelf) {
				UI_shipPart[i_fireIndex].gameObject.SetActive(true);
			}

			UI_shipPart[i_fireIndex].spriteName	= Str_fireName[_i_aniIndex];
			_i_aniIndex++;

			// With two frames the trace is: frame 0 shown, wait, frame 1 shown, the index reaches
			// 2, and the gun fires and hides at once without a further wait.
			if (_i_aniIndex>=i_fireNameMax) {
				_i_aniIndex		= 0;
				
				// Firing is skipped while is_collider is false, but the animation still completes
				// and hides the gun.
				if (is_collider) {
					Ship_WeaponFire(i_fireIndex, _Trans_target.position);
				}

				UI_shipPart[i_fireIndex].gameObject.SetActive(false);
				break;
			}
			yield return new WaitForSeconds(Time.deltaTime * 30);
		}
	}

	/// <summary>
	/// Ship_s the weapon fire.
	/// </summary>
	/// <param name="i_fireIndex">I fire index.</param>
	/// <param name="Vec3_targetPos">Vec3_target position.</param>
	void Ship_WeaponFire(int i_fireIndex, Vector3 Vec3_targetPos) {
		// The target is moved into this ship's local space so the angle follows the ship's own
		// rotation.
		Vector3		relativePoint	= Trans_this.InverseTransformPoint(Vec3_targetPos);
		// Angle 0 means straight down the local y axis. A target at local (0, -1) gives 180 - 180
		// = 0, one at (1, 0) gives 90, and one at (-1, 0) gives 270, which the wrap below turns
		// into -90, keeping results in (-180, 180].
		float		f_angle			= (180.0f - Mathf.Atan2(relativePoint.x, relativePoint.y) * Mathf.Rad2Deg);
		if (f_angle > 180) {
			f_angle -= 360;
		}

		CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);

		// In the small layout gun1 fires one missile and gun2 fires a three-way spread at 45
		// degrees either side; the large layout always fires the spread.
		if (i_fireNameMax == 2) {
			CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, UI_shipPart[i_fireIndex].transform.parent.position, f_angle, Trans_this.parent);
			
			if (i_fireIndex == (int)Ship_Part.Gun_Second) {
				CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, UI_shipPart[i_fireIndex].transform.parent.position, f_angle-45, Trans_this.parent);
				CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, UI_shipPart[i_fireIndex].transform.parent.position, f_angle+45, Trans_this.parent);
			}
		} else {
			CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, UI_shipPart[i_fireIndex].transform.parent.position, f_angle, Trans_this.parent);
			CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, UI_shipPart[i_fireIndex].transform.parent.position, f_angle-45, Trans_this.parent);
			CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, UI_shipPart[i_fireIndex].transform.parent.position, f_angle+45, Trans_this.parent);
		}
		
		CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, UI_shipPart[i_fireIndex].transform.position, f_angle, Trans_this.parent);
	}
	#endregion

	#region 배 2번쨰 등장
	/// <summary>
	/// Ship2_AI_s the move.
	/// </summary>
	/// <returns>The move.</returns>
	IEnumerator Ship2_AI_Move() {
		// Targets are cumulative from the starting height: start+325, then +525, then +825 before
		// recycling.
		float			_f_startPosY		= Trans_this.localPosition.y;
		float			_f_speed			= 60;

		_f_startPosY	+= 325;
		yield			return StartCoroutine(Ship2_AI_MoveCalc(_f_startPosY, _f_speed, Trans_this));

		// Damage and firing turn on only after the first climb, so the ship cannot be hit while
		// entering.
		is_collider		= true;

		// Attacks are started, not awaited, so they run alongside the waits and the next climb.
		// The final burst of four can still be firing during the last leg until Rest clears
		// is_play.
		StartCoroutine(Ship2_AI_Attack(1));
		yield			return new WaitForSeconds(4);
		StartCoroutine(Ship2_AI_Attack(1));

		_f_startPosY	+= 200;
		yield			return StartCoroutine(Ship2_AI_MoveCalc(_f_startPosY, _f_speed, Trans_this));

		StartCoroutine(Ship2_AI_Attack(1));
		yield			return new WaitForSeconds(3);
		StartCoroutine(Ship2_AI_Attack(4));

		_f_startPosY	+= 300;
		yield			return StartCoroutine(Ship2_AI_MoveCalc(_f_startPosY, _f_speed, Trans_this));

		// Also reached when a climb ended because is_play cleared; Rest then skips the flag reset
		// but still returns the object to SpawnCenter.
		Rest();
	}
	
	/// <summary>
	/// AI_s the move_calc.
	/// </summary>
	/// <returns>The move_calc.</returns>
	/// <param name="f_endPosY">F_end position y.</param>
	/// <param name="f_speed">F_speed.</param>
	/// <param name="Trans_this">Trans_this.</param>
	IEnumerator Ship2_AI_MoveCalc(float f_endPosY, float f_speed, Transform Trans_this) {
		// The parameter shadows the field of the same name, and callers pass that field. Motion is
		// upward only, so an end height at or below the current y stops after a single step.
		while (is_play) {
			Trans_this.localPosition	+= Vector3.up * Time.deltaTime * f_speed;

			if (Trans_this.localPosition.y >= f_endPosY) {
				break;
			}

			yield return null;
		}

		yield return null;
	}

	/// <summary>
	/// AI_s the attack.
	/// </summary>
	/// <returns>The attack.</returns>
	/// <param name="i_repeatIndex">I repeat index.</param>
	IEnumerator Ship2_AI_Attack(int i_repeatIndex) {
		int		_i_count			= 0;
		Transform	_Trans_target		= GObj_target.transform;
		
		while (is_play) {
			// Each repeat fires gun2 then gun1 in sequence; a count of zero or less ends without
			// firing.
			if (_i_count < i_repeatIndex) {
				yield		return StartCoroutine(Ship2_AI_AttackAnimation((int)Ship_Part.Gun_Second, _Trans_target));
				yield		return StartCoroutine(Ship2_AI_AttackAnimation((int)Ship_Part.Gun_First, _Trans_target));
				_i_count++;
			} else {
				break;
			}

			// The pause of about twenty frames between repeats applies only to multi-shot bursts,
			// so a single burst ends right after its two shots.
			if (i_repeatIndex > 1) {
				yield		return new WaitForSeconds(Time.deltaTime * 20);
			}
			yield	return null;
		}
		yield	return null;
	}

	/// <summary>
	/// AI_s the attack animation.
	/// </summary>
	/// <returns>The attack animation.</returns>
	/// <param name="i_fireIndex">I fire index.</param>
	IEnumerator Ship2_AI_AttackAnimation(int i_fireIndex, Transform Trans_target) {
		// Frames ping-pong. With three frames the shown sequence is 0, 0, 1, 2, 2, 1, 0, then the
		// shot fires, with steps about two frames apart.
		int		_i_aniIndex			= 0;
		int		_i_aniValue			= 1;
		
		while (is_play) {
			// The first pass only activates the gun and shows frame 0 without advancing; if the
			// gun is already active, that pass is skipped.
			if (! UI_shipPart[i_fireIndex].gameObject.activeSelf) {
				UI_shipPart[i_fireIndex].gameObject.SetActive(true);
				UI_shipPart[i_fireIndex].spriteName	= Str_fireName[_i_aniIndex];
			} else {
				UI_shipPart[i_fireIndex].spriteName	= Str_fireName[_i_aniIndex];
				_i_aniIndex			+= _i_aniValue;

				if (_i_aniIndex >= i_fireNameMax) {
					_i_aniIndex			= i_fireNameMax - 1;
					_i_aniValue			*= -1;
				} else if (_i_aniIndex < 0) {
					if (is_collider) {
						Ship_WeaponFire(i_fireIndex, Trans_target.position);
					}

					UI_shipPart[i_fireIndex].gameObject.SetActive(false);

					break;
				}
			}
			yield return new WaitForSeconds(Time.deltaTime * 2);
		}

		yield return null;
	}
	#endregion

	#region 스테이지 3 - 2번쨰 배 떨구기
	IEnumerator Ship2_AI_Move_stage3() {
		float			_f_startPosY		= Trans_this.localPosition.y;
		float			_f_speed			= 60;

		// The stage 3 ship can be hit and can fire from the start, and its attack loop runs until
		// is_play clears, even after this path ends.
		is_collider							= true;
		StartCoroutine(Ship2_AI_Attack_stage3());

		// Legs end at start+600, +685 and +720, with pauses of 4 and 3 seconds between them; after
		// the last leg the coroutine ends and the ship stays put.
		_f_startPosY	+= 600;
		yield			return StartCoroutine(Ship2_AI_MoveCalc(_f_startPosY, _f_speed, Trans_this));

		yield			return new WaitForSeconds(4);

		_f_startPosY	+= 85;
		yield			return StartCoroutine(Ship2_AI_MoveCalc(_f_startPosY, _f_speed, Trans_this));

		yield			return new WaitForSeconds(3);

		_f_startPosY	+= 35;
		// From here on, Wall_Bottom recycles the ship as it does for other types.
		is_startBottom	= false;
		yield			return StartCoroutine(Ship2_AI_MoveCalc(_f_startPosY, _f_speed, Trans_this));
	}

	/// <summary>
	/// AI_s the attack_stage3.
	/// </summary>
	/// <returns>The attack_stage3.</returns>
	IEnumerator Ship2_AI_Attack_stage3() {
		// The first shot comes five seconds after start; then gun1 fires, half a second passes,
		// gun2 fires, one second passes, and the cycle repeats.
		yield					return new WaitForSeconds(5);
		Transform	_Trans_target	= GObj_target.transform;

		float		_f_delay		= 1;
		while (is_play) {
			yield		return StartCoroutine(Ship2_AI_AttackAnimation((int)Ship_Part.Gun_First, _Trans_target));
			yield		return new WaitForSeconds(_f_delay * 0.5f);

			yield		return StartCoroutine(Ship2_AI_AttackAnimation((int)Ship_Part.Gun_Second, _Trans_target));
			yield		return new WaitForSeconds(_f_delay);
		}
	}
	#endregion

	#region 스테이지 9번쨰 배 덕춤
	IEnumerator Ship2_AI_Move_Stage9() {
		// Nothing in this path sets is_collider, so damage and firing depend on OnTriggerExit
		// turning it on.
		yield				return new WaitForSeconds(8);

		StartCoroutine(Ship2_AI_Attack_stage3());

		// The step is computed once from the frame time at this moment and then added every frame,
		// so the rise is fixed per frame rather than per second.
		float		_f_speed		= 5 * Time.deltaTime;
		while (is_play) {
			Trans_this.localPosition	+= Vector3.up * _f_speed;

			yield	return null;
		}

		yield			return null;
	}
	#endregion

	#region 충돌
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other) {
		// Large-layout ships lose damage and firing when they touch the top wall; OnTriggerExit
		// restores them when they leave a wall.
		if (i_fireNameMax == 3 && other.CompareTag("Wall") && other.name.Equals("Wall_Top")) {
			is_collider		= false;
		}

		// The wall check comes first, so a ship touching Wall_Bottom is recycled rather than
		// damaged.
		if (! is_startBottom && other.CompareTag("Wall") && other.name.Equals("Wall_Bottom")) {
			Rest();
		} else if (is_collider && other.CompareTag("Char_Missile")) {
			// Missile damage comes from the weapon type the missile reports; bombs deal
			// CharBoomDamage.
			HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
		} else if (is_collider && other.CompareTag("Char_Bomb")) {
			HP_Controller(CharBoomDamage);
		}
	}

	/// <summary>
	/// HP_s the controller.
	/// </summary>
	/// <param name="i_hitDamage">I hit damage.</param>
	void HP_Controller(int i_hitDamage) {
		// No floor is applied, so overkill drives health below zero; any value at or below zero
		// counts as death.
		i_enemyHP	-= i_hitDamage;

		if (i_enemyHP <= 0) {
			// Flags clear before the effects so no further hit or shot is processed; Rest then
			// sees is_play false and only returns the object.
			is_collider			= false;

			is_play				= false;

			CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Chinook);
			// The kill score is looked up by ship index.
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Ship, i_myShipIndex));
			
			if (i_myShipIndex == 1) {	// 2번째 배가 죽으면 큰 폭파
				CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No3_Ship, Trans_this.localPosition, Trans_this.parent);
			} else {
				CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No5_Fighter, Trans_this.localPosition, Trans_this.parent);
			}
			CS_spawnMaster.Spawn((int)EnemyType.ItemsAir, Trans_this.position);

			Rest();
		} else {
			// Non-lethal hits also score, passing EnemyType.TypeScore_Hit in place of a ship
			// index.
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Ship, (int)EnemyType.TypeScore_Hit));

			// The flag stops a second flash from starting while one runs, so rapid hits keep a
			// single green tint of about ten frames.
			if (! is_hitAnimation) {
				StartCoroutine(Hit_Animation());
			}
		}
	}
	
	/// <summary>
	/// Rest this instance.
	/// </summary>
	void Rest() {
		// Guarded so a second call, as after a death, does not touch the flags again; the hand-off
		// to SpawnCenter happens on every call.
		if (is_play) {
			is_collider			= false;
			is_play				= false;
		}
		CS_spawnMaster.Rest((int)EnemyType.Ship, GObj_this);
	}
	#endregion

	#region Trigger 이벤트
	/// <summary>
	/// Hits the animation.
	/// </summary>
	/// <returns>The animation.</returns>
	IEnumerator Hit_Animation() {
		is_hitAnimation	= true;
		UI_shipPart[(int)Ship_Part.Body].color			= Color.green;
		UI_shipPart[(int)Ship_Part.Gun_First].color	= Color.green;
		UI_shipPart[(int)Ship_Part.Gun_Second].color	= Color.green;
		
		yield		return new WaitForSeconds(Time.deltaTime * 10);
		
		UI_shipPart[(int)Ship_Part.Body].color			= Color.white;
		UI_shipPart[(int)Ship_Part.Gun_First].color	= Color.white;
		UI_shipPart[(int)Ship_Part.Gun_Second].color	= Color.white;
		is_hitAnimation	= false;

		yield	return null;
	}

	/// <summary>
	/// Raises the trigger exit event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerExit(Collider other) {
		// The only code that sets is_collider true for types 0, 3 and 4, so those ships take
		// damage and fire only after leaving a wall trigger.
		if (! is_collider && other.CompareTag("Wall")) {
			is_collider		= true;
		}
	}
	#endregion
}
