/*
 * Drives a reusable enemy gun that SpawnCenter sets up through Order. Types 0, 1 and 3 run two
 * coroutines together: Turret_AI_Rotation turns the head's parent toward the character every
 * frame, and Turret_AI_Attack reads that rotation to fire while is_collider is true and the target
 * is in range. Types 2 and 4 have one hit point and run AI_AttackAnimationPattern_3, which
 * ping-pongs through sprite frames, fires at the last frame and opens a hit window on the later
 * frames. Wall_limit triggers toggle is_collider, HP_Controller applies damage, and Rest hands the
 * object back to SpawnCenter.
 */
using UnityEngine;
using System.Collections;

public class Turret : Root_Common {

	public enum Turret_Part : int {

		Head	= 0, 
		Body
	}

	// UI 오브젝트
	public UISprite[] UI_turretPart;

	// 포 발사 위치
	public Transform Trans_firePoint;

	// 간소화를 위한 자주포 생산 명령 관리자
	private SpawnCenter		CS_spawnMaster;
	// 사유음 제어
	private SoundMaster		CS_soundMaster;

	// 셋업 관련
	private bool is_play;
	// 충돌체크
	private bool is_collider;
	// 무적 체크
	private bool is_hitAnimation;

	// 계산값 어큐물레이터
	private float f_angle;

	// 피관리
	private int i_enemyHP;					// 자주포 HP
	/// <summary>
	/// Comes from SpawnCenter for the turret type; types 2 and 4 override it to 1.
	/// </summary>
	private int i_enemyHPMax;
	/// <summary>
	/// The type passed to Order; it selects the kill score and, for type 4, the notice sent to the
	/// stage 5 boss.
	/// </summary>
	private int i_myType;
	/// <summary>
	/// True for types 2 and 4. These take hits only while is_collider is set, and side limits do
	/// not toggle their is_collider.
	/// </summary>
	private bool is_hideTurret;

	// 타겟
	// 타겟 게임오브젝트
	private GameObject GObj_target;

	// 끼우기용 게임오브젝트
	private GameObject GObj_this;
	private Transform Trans_this;

	private void Awake() {

		if (GObj_target == null) {
			Init();
		}
	}


	/// <summary>
	/// Stops firing and ends every coroutine loop but does not call Rest.
	/// </summary>
	private void OnBecameInvisible() {

		if (is_play) {

			is_collider = false;
			is_play = false;
		}
	}


	// 타겟 지정
	private void Init() {

		GObj_this = gameObject;
		Trans_this = GObj_this.transform;

		if (GObj_target == null) {
			GObj_target = GameObject.FindWithTag("Char");
		}

		if (CS_spawnMaster == null) {
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").
							 GetComponent<SpawnCenter>();
		}

		if (CS_soundMaster == null) {
			CS_soundMaster = GameObject.FindWithTag("SoundMaster").
							 GetComponent<SoundMaster>();
		}

		is_play = false;
		is_collider = false;
	}



	// 자주포 명령 수행 명령
	public void Order(int i_type) {

		if (GObj_target == null) {
			Init();
		}

		Trans_this.localScale = Vector3.one;

		// z 재배치
		Trans_this.position = 
			XYZ(Trans_this.position.x, Trans_this.position.y, -5.7f);

		is_play = true;
		is_collider = false;
		is_hitAnimation = false;
		i_enemyHPMax = CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.Turret);
		i_enemyHP = i_enemyHPMax;

		// Every per-use value is reset here because the object is reused, and HP_Controller may
		// have hidden the head or left a tint on it.
		UI_turretPart[(int)Turret_Part.Head].color = Color.white;
		if (!UI_turretPart[(int)Turret_Part.Head].gameObject.activeSelf) {
			UI_turretPart[(int)Turret_Part.Head].gameObject.SetActive(true);
		}

		// The fire point sits 12 units below centre, where angle 0 aims along local down; type 4
		// moves it to (-2, 2, 0).
		Trans_firePoint.localPosition = 
			Vector3.up * -12f;
		UI_turretPart[(int)Turret_Part.Head].transform.parent.eulerAngles	= 
			Vector3.zero;

		i_myType = i_type;
		is_hideTurret = false;

		switch (i_type) {

			// 블랙 워 타입일 경우
			case 0:
				// 블랙 워 타입이거나 소형 비행기인 경우
			case 1:
				if (!UI_turretPart[(int)Turret_Part.Body].gameObject.activeSelf) {
					UI_turretPart[(int)Turret_Part.Body].gameObject.SetActive(true);
				}
		
				UI_turretPart[(int)Turret_Part.Head].transform.localScale =
					XYZ(48f, 48f, 1f);
				UI_turretPart[(int)Turret_Part.Head].transform.parent.localPosition 
					= XYZ(-4f, 5f, 0f);

				if (i_type == 0) {
					UI_turretPart[(int)Turret_Part.Body].transform.localPosition =
						Vector3.zero;

					UI_turretPart[(int)Turret_Part.Body].spriteName	= "turret_body1";
					UI_turretPart[(int)Turret_Part.Head].spriteName	= "turret_head1";

				}
				else {
					UI_turretPart[(int)Turret_Part.Body].transform.localPosition =
						XYZ(-3f, 5f, 0f);

					UI_turretPart[(int)Turret_Part.Body].spriteName	= "aircraft2_body";
					UI_turretPart[(int)Turret_Part.Head].spriteName	= "aircraft2";
				}

				// 발포 패턴 돌리기
				StartCoroutine(Turret_AI_Rotation());
				StartCoroutine(Turret_AI_Attack());
				break;

			// 큰 비행기 2
			case 2:
				is_hideTurret = true;
				i_enemyHPMax = 1;
				i_enemyHP = i_enemyHPMax;

				// 해당 오브젝트 이미지 꺼놓기
				if (UI_turretPart[(int)Turret_Part.Body].gameObject.activeSelf) {
					UI_turretPart[(int)Turret_Part.Body].gameObject.SetActive(false);
				}

				UI_turretPart[(int)Turret_Part.Head].transform.localScale =
					XYZ(32f, 32f, 1f);
				UI_turretPart[(int)Turret_Part.Head].transform.parent.localPosition 
					= Vector3.zero;
				
				UI_turretPart[(int)Turret_Part.Head].spriteName		= "aircraft3_1";
				
				string[] Str_part = new string[6];
				Str_part[0] = "aircraft3_1";
				Str_part[1] = "aircraft3_2";
				Str_part[2] = "aircraft3_3";
				Str_part[3] = "aircraft3_4";
				Str_part[4] = "aircraft3_5";
				Str_part[5] = "aircraft3_6";


				StartCoroutine(AI_AttackAnimationPattern_3(Str_part));
				break;

			// 비행기
			case 3:

				// 해당 오브젝트 이미지 꺼놓기
				if (UI_turretPart[(int)Turret_Part.Body].gameObject.activeSelf) {
					UI_turretPart[(int)Turret_Part.Body].gameObject.SetActive(false);
				}

				UI_turretPart[(int)Turret_Part.Head].transform.localScale =
					XYZ(48f, 48f, 1f);
				UI_turretPart[(int)Turret_Part.Head].transform.parent.localPosition 
					= XYZ(-4f, 5f, 0f);
				
				UI_turretPart[(int)Turret_Part.Head].spriteName		= "aircraft2";
				
				// 발포 패턴 돌리기
				StartCoroutine(Turret_AI_Rotation());
				StartCoroutine(Turret_AI_Attack());
				break;

			// 큰 비행기 3
			case 4:
				is_hideTurret = true;
				i_enemyHPMax = 1;
				i_enemyHP = i_enemyHPMax;

				Trans_firePoint.localPosition = 
					XYZ(-2f, 2f, 0f);

				// 해당 오브젝트 이미지 꺼놓기
				if (UI_turretPart[(int)Turret_Part.Body].gameObject.activeSelf) {
					UI_turretPart[(int)Turret_Part.Body].gameObject.SetActive(false);
				}

				UI_turretPart[(int)Turret_Part.Head].transform.localScale =
					XYZ(30f, 30f, 1f);
				UI_turretPart[(int)Turret_Part.Head].transform.parent.localPosition 
					= XYZ(-4f, 5f, 0f);
				
				UI_turretPart[(int)Turret_Part.Head].spriteName		= "boss5_aircraft1";
				
				string[] Str_part2 = new string[4];
				Str_part2[0] = "boss5_aircraft1";
				Str_part2[1] = "boss5_aircraft2";
				Str_part2[2] = "boss5_aircraft3";
				Str_part2[3] = "boss5_aircraft4";


				StartCoroutine(AI_AttackAnimationPattern_3(Str_part2));
				break;
			default:
				// 디버깅
				Debug.Log("not use type.");
				break;
		}


	}


	// 발사 3 패턴
	private IEnumerator AI_AttackAnimationPattern_3(string[] Str_name) {

		// Only the four-frame set used by type 4 waits a random 0.1 to 1 second before starting.
		if (Str_name.Length == 4) {
			yield return new WaitForSeconds(Random.Range(0.1f, 1f));
		}

		int _i_aniIndex = 0;
		int _i_value = 1;
		Vector3 _Vec3_relative = Vector3.zero;
		float _f_angle = 0f;
		Transform _Trans_target = GObj_target.transform;

		while (is_play) {

			UI_turretPart[(int)Turret_Part.Head].spriteName =
				Str_name[_i_aniIndex];

			// The index moves one step per frame in the direction of _i_value. Overshooting the
			// end clamps the index to the last frame, reverses the direction and fires at the
			// character; dropping below 0 clamps it to 0, reverses it and waits 1.5 seconds. With
			// six frames the shown sequence is 0 to 5, 5 again, 4 down to 0, then 0 again after
			// the pause.
			_i_aniIndex	+= (1 * _i_value);

			if (_i_aniIndex > Str_name.Length - 1) {

				_i_aniIndex = Str_name.Length - 1;
				_i_value	*= -1;

				// 타겟 좌표 계산
				_Vec3_relative = 
					Trans_this.InverseTransformPoint(_Trans_target.position);
				// The angle is 180 minus the target's bearing in local space, folded into the
				// range -180 to 180. A target straight below at (0, -1) gives Atan2 of 180 and an
				// angle of 0; one straight above gives 180; one to the right at (1, 0) gives 90.
				_f_angle = 180f - Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * 
						   Mathf.Rad2Deg;
				if (_f_angle > 180f) {
					_f_angle -= 360f;
				}

				CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
				CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_this.position, _f_angle,
									 Trans_this.parent);
				CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_this.position, _f_angle,
									 Trans_this.parent);
			}
			else if (_i_aniIndex < 0) {

				_i_aniIndex = 0;
				_i_value	*= -1;
				yield return new WaitForSeconds(1.5f);
			}

			// The turret is hittable only while the next frame index is 3 or more: indexes 3 to 5
			// with six frames, index 3 alone with four.
			if (_i_aniIndex >= 3 && _i_aniIndex <= Str_name.Length - 1) {
				is_collider = true;
			}
			else {
				is_collider = false;
			}

			yield return null;
		}

		yield return null;
	}


	// 발사 2 패턴
	private IEnumerator Turret_AI_Attack() {
	
		if (GObj_target == null) {
			Debug.Log("error");
		}

		float _f_attackDelay 	= 5f;
		float _f_distance		= 0f;

		Transform _Trans_target			= GObj_target.transform;
		Transform _Trans_firePoint		= UI_turretPart[(int)Turret_Part.Head].transform.parent;
		while (is_play) {

			if (is_collider) {

				// Only x and y count toward range; the minimum bound is inclusive and the maximum
				// exclusive.
				_f_distance = Vector2.Distance(_Trans_target.position, Trans_this.position);

				// 공격 범위
				if (_f_distance >= EnemyFireDistanceMin && 
					_f_distance < EnemyFireDistanceMax) {

					// y의 절대각으로 하여 이질감 제거
					f_angle = _Trans_firePoint.eulerAngles.z;

					// The angle is the z rotation of the head's parent, which Turret_AI_Rotation
					// keeps aimed, so firing relies on that coroutine running alongside.
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint.position, f_angle,
										 Trans_this.parent);
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint.position, f_angle,
										 Trans_this.parent);

					yield return new WaitForSeconds(_f_attackDelay);
				}
				yield return null;
			}

			yield return new WaitForSeconds(Time.deltaTime);
		}
	}

	// 타겟 조준 패턴
	private IEnumerator Turret_AI_Rotation() {
	
		if (GObj_target == null) {
			Debug.Log("error");
		}

		
		Transform _Trans_target			= GObj_target.transform;
		Transform _Trans_firePoint		= UI_turretPart[(int)Turret_Part.Head].transform.parent;
		Vector3 _Vec3_relative = Vector3.zero;
		float _f_angle = 0f;
		while(is_play) {

			// 타겟 좌표 계산
			_Vec3_relative = Trans_this.InverseTransformPoint(_Trans_target.position);
			_f_angle = 180f - Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * 
					   Mathf.Rad2Deg;
			if (_f_angle > 180f) {
				_f_angle -= 360f;
			}
			_Trans_firePoint.eulerAngles = Vector3.forward * _f_angle;

			yield return null;
		}
	}


	// 트리거계
	// 트리거 인
	private void OnTriggerEnter(Collider other) {
	
		// 마지막 벽일 경우
		if (other.CompareTag("Wall") && 
			other.name == "Wall_Bottom") {

			// 초기화 및 대기
			Rest();
		}
		// 유저가 공격했을 경우
		// hp가 잔존하고, 미사일 공격일 경우
		else if (i_enemyHP > 0 && other.CompareTag("Char_Missile")) {

			// 특수한 경우는 출현초기 공격무시
			if (is_hideTurret) {
				// Hidden types ignore hits that land outside the window opened by
				// AI_AttackAnimationPattern_3.
				if (is_collider) {
					HP_Controller(other.GetComponent<CharMissile>().
								  Check_AttackWeaponType());
				}
			}
			// 기본 경우
			else {
				HP_Controller(other.GetComponent<CharMissile>().
							  Check_AttackWeaponType());
			}
		}
		// hp가 잔존하고, 폭탄 공격일 경우
		else if (i_enemyHP > 0 && other.CompareTag("Char_Bomb")) {

			// 특수한 경우는 출현초기 공격무시
			if (is_hideTurret) {
				if (is_collider) {
					HP_Controller(CharBoomDamage);
				}
			}
			// 기본 경우
			else {
				HP_Controller(CharBoomDamage);
			}
		}

		
		// 탑 벽이 아닌 마지노선일 경우
		else if (other.CompareTag("Wall_limit") && 
				 other.name == "Wall_Bottom") {
			is_collider = false;
		}



		// 비행기의 경우
		if (!is_hideTurret) {

			// 좌우로 움직이는 패턴들일 경우
			if (other.CompareTag("Wall_limit")) {

				// 벽 넘기
				if (other.name == "Wall_Left" ||
					other.name == "Wall_Right") {

					// Entering a side limit flips is_collider, and OnTriggerExit flips it again on
					// leaving, so a full crossing ends in the starting state.
					if (is_collider) {
						is_collider = false;
					}
					else {
						is_collider = true;
					}
				}
			}
		}
	}

	// 아이템 HP에 대한 제어
	private void HP_Controller(int i_hitDamage) {

		// HP계산
		i_enemyHP -= i_hitDamage;

		// HP가 0 이하일 경우
		if (i_enemyHP <= 0) {

			// 리턴 준비와 발포불가
			is_collider = false;
			// Clearing is_play ends every coroutine loop, so the dead turret stops aiming and
			// firing; Rest is not called here.
			is_play = false;

			// 폭발 및 사운드 명령
			CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Tank);
			CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No2_Tank, Trans_this.localPosition,
												 Trans_this.parent);
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Turret, i_myType));

			// 출력 이미지 없애기
			if (i_myType == 4) {
				// Type 4 reports its loss to the object tagged Stage5Boss, which must exist at
				// this point.
				GameObject GObj_boss = GameObject.FindWithTag("Stage5Boss");
				Boss CS_boss = GObj_boss.GetComponent<Boss>();
				CS_boss.Stage5Boss_SubTurretState();
			}
			// is_collider is false here, so the head is hidden; Order reactivates it on reuse.
			UI_turretPart[(int)Turret_Part.Head].gameObject.
				SetActive(is_collider);

		}
		else {
			// 점수만 줌
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Turret, (int)EnemyType.TypeScore_Hit));

			// 이펙트 명령
			if (!is_hitAnimation) {
				// is_hitAnimation stops a second hit from starting an overlapping flash.
				StartCoroutine(Hit_Animation());
			}
		}
		

		
	}

	// 무적 애니메이션
	private IEnumerator Hit_Animation() {

		is_hitAnimation = true;
		UI_turretPart[(int)Turret_Part.Head].color = Color.green;
		
		yield return new WaitForSeconds((Time.deltaTime * 10));

		UI_turretPart[(int)Turret_Part.Head].color = 
			Color.white;

		is_hitAnimation = false;

		yield return null;
	}

	// 대기
	private void Rest() {

		if (is_play) {
			is_play = false;
			is_collider = false;
		}

		CS_spawnMaster.Rest((int)EnemyType.Turret, GObj_this);
	}


	// 트리거 아웃
	private void OnTriggerExit(Collider other) {
	
		// 비정상적상황만 하고 정상상황에서는 true를 보장함
		// 가장 상단일 때 대기 (적기일 때)
		if (!is_hideTurret && 
			!is_collider && 
			other.CompareTag("Wall_limit") &&
			other.name == "Wall_Top") {
			// Leaving the top limit arms a non-hidden turret. If is_collider is already true, the
			// exit instead reaches the last branch, which toggles it.
			is_collider = true;
		}
		// 맨 아래에 붙어있을 때 정지
		else if (other.CompareTag("Wall_limit") && 
				 other.name == "Wall_Bottom") {
			is_collider = false;
		}
		// 좌우로 움직이는 패턴들일 경우 (적기일 때)
		else if (!is_hideTurret && 
				 other.CompareTag("Wall_limit")) {
			if (is_collider) {
				is_collider = false;
			}
			else {
				is_collider = true;
			}
		}
		
	}
}
