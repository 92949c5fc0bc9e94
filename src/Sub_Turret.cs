using UnityEngine;
using System.Collections;

/// <summary>
/// Gun emplacement. It aims at the player every frame, fires a bullet and its flash when the player
/// is within range while the turret is on screen, and leaves looping wreckage when destroyed.
/// </summary>
public class Sub_Turret : Root_Common {
	public UISprite UI_head, UI_wreck;	//회전 머리 이미지 //잔해
	public Transform Trans_firePoint;	//발사 포인트
	
	private SpawnCenter CS_spawnMaster;	//메모리풀 매니저
	private SoundMaster CS_soundMaster;

	//로직 체크 변수
	private bool is_play, is_collider, is_wreck, is_hitAnimation;
	
	//적 내부 체력
	private int i_enemyHP, i_enemyHPMax;
	
	/// <summary>
	/// Wreck frames cycled in order and looped until the object is returned to the pool.
	/// </summary>
	private string[] Str_wreckName;

	//타겟, 나
	private GameObject GObj_target, GObj_this;
	//나의 컴포넌트 
	private Transform Trans_this;

	void Awake () {
		// Links are made once. Order repeats the check because pooled objects may be ordered
		// before Awake has linked them.
		if(GObj_target == null) {
			Init_link();
		}	
	}

	void Init_link () {
		GObj_this = this.gameObject;
		Trans_this = GObj_this.transform;
		if(GObj_target == null) {
			GObj_target = GameObject.FindWithTag("Char");
		}
		if(CS_spawnMaster == null) {
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		if(CS_soundMaster == null) {
			CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
		}
		
		Str_wreckName = new string[] {"wreck1_1", "wreck1_2", "wreck1_3", "wreck1_4"};
		
		// Forces z to -5.8 so the turret sits at a fixed depth regardless of spawn z.
		Trans_this.position = new Vector3(Trans_this.position.x, Trans_this.position.y, -5.8f);
	}

	public void Order (int i_type) {
		if(GObj_target == null) {
			Init_link();
		}

		//타입별로 머리 결정
		if(i_type == 0 || i_type == 2) {
			// Types 0 and 2 share a sprite. Any other type keeps whatever head sprite the pooled
			// object last had.
			UI_head.spriteName = "canon_3";
		} else if(i_type == 1){
			UI_head.spriteName = "canon_4";
		}

		//변수 초기화
		is_play = true;
		// Fires only after a wall trigger marks it visible. Reset here because pooled objects keep
		// flags from their previous life.
		is_collider = false;
		is_wreck = false;
		is_hitAnimation = false;

		UI_head.color = Color.white;

		UI_head.gameObject.SetActive(is_play);
		UI_wreck.gameObject.SetActive(is_wreck);

		// Takes its hit points from type 5, the turret entry (2), not type 10.
		i_enemyHPMax = CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.Turret);
		i_enemyHP = i_enemyHPMax;

		// Both loops exit once is_play turns false on death or return.
		StartCoroutine(AI_Rotation());
		StartCoroutine(AI_Attack());
	}

	private IEnumerator AI_Attack () {
		//포탄 변수
		float _f_fireLimitDistance = 0f;
		bool _is_fire = false;
		float _f_fireDelay = 0f;
		float _f_angle = 0;

		Transform _Trans_target = GObj_target.transform;
		Transform _Trans_fireAngle = UI_head.transform.parent;

		while(is_play) {		
			//화면에 보일 때
			if(is_collider) {
				//거리 계산
				_f_fireLimitDistance = Vector2.Distance(_Trans_target.position, Trans_this.position);
				//발사 조건 : 발사 중이 아니고, 거리가 사거리 안일 때
				if(!_is_fire && _f_fireLimitDistance >= EnemyFireDistanceMin && _f_fireLimitDistance < EnemyFireDistanceMax) {
					_is_fire = true;
					// The head's parent z rotation, set by AI_Rotation, is used as the bullet
					// angle.
					_f_angle = _Trans_fireAngle.eulerAngles.z;
					//Get Attack from master
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint.position, _f_angle, Trans_this.parent);
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint.position, _f_angle, Trans_this.parent);
					//발사된 후 쉬고있는 시간
					yield return new WaitForSeconds(5f);
				}
				//발사한 후 연사할 지 체크
				if(_is_fire) {
					// Pauses 5 seconds after each volley before rechecking.
					_f_fireDelay += Time.deltaTime;
					if(_f_fireDelay < 0.5f) {
						_is_fire = false;
						_f_fireDelay = 0;
					}
				}

			}//is_Play
			yield return null;
		}

		yield return null;
	}
	//돌아가기
	private IEnumerator AI_Rotation () {
		Vector3 _Vec3_relative = Vector3.zero;
		float _f_angle = 0;

		Transform _Trans_target = GObj_target.transform;
		Transform _Trans_fireAngle = UI_head.transform.parent;

		while(is_play) {
			//상대위치
			_Vec3_relative = Trans_this.InverseTransformPoint(_Trans_target.position);
			//앵글 계산
			_f_angle = 180f - Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
			//180도는 바로 사격 -> 180보다 크면 -360
			if(_f_angle > 180) {
				// Keeps the angle in (-180, 180]. For example, 200 becomes -160.
				_f_angle = _f_angle - 360;
			}

			//Set Rotation
			_Trans_fireAngle.localEulerAngles = Vector3.forward * _f_angle;

			yield return null;
		}//is_play

		yield return null;
	} 



	//================================================
	//			트리거 관련 로직들
	/**
	* 벽 리미트와는 관련이 없다. 오직 자기 자신이 리미트에 부딪히면 회수
	*	 Wall_Bottom, Wall_Limit, Char_missile
	*   is_collider로서 상단에서는 나타나지만, 포메이션 도중에 움직이지 않기 위함
	*   Wall_Bottom : 메모리풀,  Wall_Limit : is_collider 비교, Char_missile : HP_Controller
	**/
	void OnTriggerEnter (Collider other) {

		// Leaving past the bottom wall returns the object to its pool even when it is already
		// wrecked.
		if(other.CompareTag("Wall") && other.name.Equals("Wall_Bottom")) {
			Rest();
		} else if(is_play && other.CompareTag("Char_Missile")) {
			HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
		} else if(is_play && other.CompareTag("Char_Bomb")) {
			HP_Controller(CharBoomDamage);
		} else if (other.CompareTag("Wall_limit") && other.name.Equals("Wall_Bottom")) {
			is_collider = false;
		} else if (other.CompareTag("Wall_limit")) {
			// Side walls toggle visibility: the first crossing enables firing and the next
			// disables it.
			if (other.name.Equals("Wall_Left") || other.name.Equals("Wall_Right") ) {
				if (is_collider){
					is_collider = false;
				}else{
					is_collider = true;
				}

			}
		}
	}

	//메모리풀로!
	private void Rest () {
		// is_play false stops the AI and wreck loops before pooling.
		is_collider = false;
		is_wreck = false;
		is_play = false;

		//메모리풀 회수 : type 10
		CS_spawnMaster.Rest((int)EnemyType.ESub_Turret, GObj_this);
	}

	//충돌 시, 에너미 HP 체크
	private void HP_Controller (int i_hitDamage) {
		//체력 = 체력 - 총 데미지
		i_enemyHP -= i_hitDamage;

		// Death path: a hit at 0 or below destroys the turret, and surplus damage is ignored.
		if(i_enemyHP <= 0) {
			is_collider = false;
			is_play = false;
			is_wreck = true;

			CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Tank);
			CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No2_Tank, Trans_this.localPosition, Trans_this.parent);
			//점수 전송
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.ESub_Turret, 0));

			UI_head.gameObject.SetActive(false);

			StartCoroutine(DieWreck_Animation());
		} else {
			//점수 전송
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.ESub_Turret, (int)EnemyType.TypeScore_Hit));

			// The flag prevents overlapping flash coroutines from restoring color at different
			// times.
			if(!is_hitAnimation) {
				StartCoroutine(Hit_Animation());	//잠깐 동안 초록 이펙트
			}
		}
	}

	//잔해 애니메이션 재생
	IEnumerator DieWreck_Animation () {
		int _i_wreckAniIndex = 0;
		UI_wreck.spriteName = Str_wreckName[_i_wreckAniIndex];
		UI_wreck.gameObject.SetActive(is_wreck);

		while(is_wreck) {
			UI_wreck.spriteName = Str_wreckName[_i_wreckAniIndex];
			_i_wreckAniIndex ++;
			if(_i_wreckAniIndex >= Str_wreckName.Length) {
				_i_wreckAniIndex = 0;
			}
			// Frame length is ten times the current frame's delta, so wreck speed follows frame
			// rate.
			yield return new WaitForSeconds(Time.deltaTime * 10);
		}
		yield return null;
	}

	//잠깐 동안 초록 이펙트
	IEnumerator Hit_Animation () {
		is_hitAnimation = true;

		UI_head.color = Color.green;

		yield return new WaitForSeconds(Time.deltaTime * 10);
		
		UI_head.color = Color.white;

		is_hitAnimation = false;
		
		yield return null;
	}


	void OnTriggerExit (Collider other) {
		// Crossing out through the top wall turns firing on once it enters the screen.
		if (!is_collider && other.CompareTag("Wall_limit") && other.name.Equals("Wall_Top")) {
			is_collider = true;
		} else if(other.CompareTag("Wall_limit") && other.name.Equals("Wall_Bottom")) {
			is_collider = false;
		} else if (other.CompareTag("Wall_limit")) {
			if (is_collider){
				is_collider = false;
			}else{
				is_collider = true;
			}
		}
	}





}//class
