/*
 * Drives a pooled train enemy: Order places and resets it, then starts one coroutine that walks it
 * through copied path nodes and another that cycles its gun sprites and fires missiles from the
 * left and right mounts. Trigger callbacks for wall strips and background objects switch
 * is_collider, which gates the gun and is pushed to each Train_Tank_Sub so the mounts can be hit.
 * Damage from the body or a mount goes through HP_Controller; at zero HP the train plays a wreck
 * animation and then calls Rest. Rest clears is_play, which ends the is_play loops, and hands the
 * object back to SpawnCenter. When a mount breaks, LRWeapones_Manager plays that side's explosion
 * and stops it firing.
 */
using UnityEngine;
using System.Collections;

public class Train_Tank : Root_Common {
	/// <summary>
	/// Order calls Init(a) on each mount with its array index, and LRWeapones_Manager only acts on
	/// index 0 (left) and 1 (right), so the order of this array decides which side a mount breaks.
	/// </summary>
	public Train_Tank_Sub[] CS_TrainSub;
	/// <summary>
	/// Indexed by the Train_Part values, so it needs at least eight sprites in that enum's order.
	/// </summary>
	public UISprite[] UI_trainPart;
	private SpawnCenter CS_spawnMaster;
	private SoundMaster CS_soundMaster;

	/// <summary>
	/// Found by the "Char" tag in Init; AI_Attack_Fire measures range to it and aims at it.
	/// </summary>
	private GameObject GObj_target;
	/// <summary>
	/// First child of the root. Order sets its z rotation and RealTimeShadow reads it, while
	/// movement and firing use the root transform.
	/// </summary>
	private Transform Trans_thisRot;

	/// <summary>
	/// One flag per side, set when that mount breaks. It stops LRWeapones_Manager from replaying
	/// the explosion and stops that side firing.
	/// </summary>
	private bool[] is_weaponBoom;
	/// <summary>
	/// is_collider is true while the gun may animate and the mounts' hit boxes are on.
	/// is_baseCollider is armed by the first wall-strip crossing so later crossings toggle
	/// is_collider. is_dieState blocks further damage and keeps the wreck loop running.
	/// </summary>
	private bool is_play, is_collider, is_baseCollider, is_dieState;
	/// <summary>
	/// is_hitAnimation prevents overlapping flashes. is_hitBGObject is set while inside a BGObject
	/// and blocks damage and side-strip toggles.
	/// </summary>
	private bool is_hitAnimation, is_hitBGObject;

	private Vector3[] Vec3_node;
	private string[] Str_moveName, Str_attackName;
	/// <summary>
	/// Row 0 holds the left explosion frames and row 1 the right. Row 2 holds wreck frames: its
	/// first two entries are used by the left side and its last two by the right.
	/// </summary>
	private string[,] Str_aniName;
	/// <summary>
	/// Body frame index shared by every call of Tank_Animation.
	/// </summary>
	private int i_aniIndex;

	/// <summary>
	/// Values are indexes into UI_trainPart: Body is 0, and the rest follow in order up to Shadow
	/// at 7.
	/// </summary>
	public enum Train_Part {
		Body = 0, Weapon, LBoom, LWreck, RBoom, RWreck, Wreck, Shadow
	}

	//반드시 맨처음에 호출되는 함수 : 게임 오브젝트 생성시에 적용되는 함수 이다
	void Awake () {
		// Order repeats this null check, so whichever of Awake or Order runs first does the setup.
		if(CS_spawnMaster==null) {
			Init();
		}
	}

	/// <summary>
	/// Reset from SpawnCenter on every Order.
	/// </summary>
	private int i_enemyHP, i_enemyHPMax;
	private GameObject GObj_this;
	private Transform Trans_this;
	/*------------------------------------------------------------------------------
	함수 : 메모리 할당 및 변수 초기화 함수
	------------------------------------------------------------------------------*/
	private void Init() {
		GObj_this = gameObject;
		Trans_this = GObj_this.transform;
		
		// Each tag must be present in the scene when this runs. Otherwise FindWithTag returns null
		// and the GetComponent call on it throws.
		if(CS_spawnMaster==null) {
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		if(CS_soundMaster==null) {
			CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
		}
		
		if(GObj_target==null) {
			GObj_target = GameObject.FindWithTag("Char");
		}
		if(Trans_thisRot==null) {
			Trans_thisRot = Trans_this.GetChild(0);
		}

		Str_moveName = new string[2] { "train_body1", "train_body2" };
		Str_attackName = new string[3] { "train_gun1", "train_gun2", "train_gun3" };
		Str_aniName = new string[3, 4] {
			{ "train_l_boom1", "train_l_boom2", "train_l_boom3", "train_l_boom4" },
			{ "train_r_boom1", "train_r_boom2", "train_r_boom3", "train_r_boom4" },
			{ "train_l_wreck1", "train_l_wreck2", "train_r_wreck3", "train_r_wreck4" }
		};
		// One entry per side, 0 left and 1 right.
		is_weaponBoom = new bool[2];
	}

	/// <summary>
	/// Spawn entry point for a new or reused object. f_angle rotates the child, i_type picks z
	/// depth and sprite layering, and nodeInfo is copied so the z rewrite in CalcMove only touches
	/// this object's array. f_delayTime is added to a fixed five-second wait before moving.
	/// </summary>
	public void Order(TankMovePattern TMP_index, Vector3[] nodeInfo, float f_delayTime, float f_angle, int i_type) {
		if (CS_spawnMaster == null) {
			Init();
		}
		// Type 1 sits at z -5.6 and every other type at -5.7. Setting_depth splits on type 0
		// instead, so types above 1 share type 1's layering but not its z.
		if (i_type == 1) {
			Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, -5.6f);
		}
		else {
			Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, -5.7f);
		}
		Setting_depth(i_type);
		// Only the child is rotated; the root, whose localPosition the move coroutines change, is
		// not turned here.
		Trans_thisRot.eulerAngles = Vector3.forward * f_angle;

		RealTimeShadow(f_angle);

		is_play = true;
		// Every flag is reset here because the object is reused through SpawnCenter.Rest, and old
		// collider, death or mount state would carry over into the next spawn.
		is_collider = is_baseCollider = is_dieState = false;
		is_hitAnimation = is_hitBGObject = false;
		is_weaponBoom[0] = is_weaponBoom[1] = false;
		// Each mount is reset to 2 HP with its collider off, matching the cleared is_collider
		// above.
		for(int a=0; a<CS_TrainSub.Length; a++) {
			CS_TrainSub[a].Init(a);
		}
		i_aniIndex = 0;
		i_enemyHPMax = CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.Train_Tank);
		i_enemyHP = i_enemyHPMax;

		//시작할때 초기 셋팅
		Init_Setting();

		//적 이동 제어
		if(nodeInfo.Length!=0) {
			// Only reached with at least one node. An empty list leaves the train standing where
			// it was placed, still attacking.
			Vec3_node = new Vector3[nodeInfo.Length];
			for(int a=0; a<nodeInfo.Length; a++) {
				Vec3_node[a] = nodeInfo[a];
			}
			StartCoroutine(AI_MoveOrder(TMP_index, f_delayTime));
		}
		//적 공격 제어
		StartCoroutine(AI_Attack());
	}

	/*------------------------------------------------------------------------------
	함수 : 파트별 세팅 순서
	------------------------------------------------------------------------------*/
	private void Setting_depth(int i_type) {
		// Type 0 uses depths 6 to 11, with the right mount sprites above the left. Any other type
		// packs into 0 to 4, with all mount sprites sharing 4. In both, Wreck is lowest, then
		// Shadow, Body and Weapon.
		switch(i_type) {
		case 0:
			UI_trainPart[(int)Train_Part.Wreck].depth = 6;
			UI_trainPart[(int)Train_Part.Shadow].depth = 7;
			UI_trainPart[(int)Train_Part.Body].depth = 8;
			UI_trainPart[(int)Train_Part.Weapon].depth = 9;
			UI_trainPart[(int)Train_Part.LWreck].depth = 10;
			UI_trainPart[(int)Train_Part.LBoom].depth = 10;
			UI_trainPart[(int)Train_Part.RWreck].depth = 11;
			UI_trainPart[(int)Train_Part.RBoom].depth = 11;
			break;
		default:
			UI_trainPart[(int)Train_Part.Wreck].depth = 0;
			UI_trainPart[(int)Train_Part.Shadow].depth = 1;
			UI_trainPart[(int)Train_Part.Body].depth = 2;
			UI_trainPart[(int)Train_Part.Weapon].depth = 3;
			UI_trainPart[(int)Train_Part.LWreck].depth = 4;
			UI_trainPart[(int)Train_Part.LBoom].depth = 4;
			UI_trainPart[(int)Train_Part.RWreck].depth = 4;
			UI_trainPart[(int)Train_Part.RBoom].depth = 4;
			break;
		}
	}

	/*------------------------------------------------------------------------------
	함수 : 열차 각도에 따른 그림자 위치보정 함수
	------------------------------------------------------------------------------*/
	private void RealTimeShadow(float f_angle) {
		// Moves the shadow around a 3-unit square as the angle turns. Angle 0 gives (3, -3), 90
		// gives (-3, -3), 180 gives (-3, 3), 270 gives (3, 3), and 135 gives (-3, 0).
		float plusValue_X = Calc_X(f_angle);
		float plusValue_Y = Calc_Y(f_angle);

		// Mirrors the x offset when the child's y angle reads exactly 180.
		if(Trans_thisRot.eulerAngles.y==180f) {
			plusValue_X *= -1f;
		}

		UI_trainPart[(int)Train_Part.Shadow].transform.localPosition = XYZ(plusValue_X, plusValue_Y, 0f);
	}
	/// <summary>
	/// Expects 0 to 360. From 0 to 90 it sweeps 3 to -3 (45 gives 0), holds -3 up to 180, then
	/// sweeps -3 to 3 from 180 to 270 (225 gives 0). Above 270 it holds 3, and negative angles give
	/// -3.
	/// </summary>
	private float Calc_X(float f_angle) {
		float f_value = 0f;
		if(f_angle>=0 && f_angle<=90f) {
			f_value = Mathf.Cos(f_angle*2f * Mathf.PI / 180) * 3f;
		}
		else if(f_angle>=180f && f_angle<=270f) {
			f_value = Mathf.Cos((f_angle*2f-180f) * Mathf.PI / 180) * 3f;
		}
		else if(f_angle>270) {
			f_value = 3f;
		}
		else {
			f_value = -3f;
		}

		return f_value;
	}
	/// <summary>
	/// Same shape shifted by 90. It gives -3 below 90, sweeps -3 to 3 across 90 to 180 (135 gives
	/// 0), and holds 3 up to 270. It sweeps 3 to -3 across 270 to 360 (315 gives 0); above 360 it
	/// gives 3, and below 0 it gives -3.
	/// </summary>
	private float Calc_Y(float f_angle) {
		float f_value = 0f;
		if(f_angle>=90f && f_angle<=180f) {
			f_value = Mathf.Cos(f_angle*2f * Mathf.PI / 180) * 3f;
		}
		else if(f_angle>=270f && f_angle<=360f) {
			f_value = Mathf.Cos((f_angle*2f-180f) * Mathf.PI / 180) * 3f;
		}
		else if(f_angle>180f) {
			f_value = 3f;
		}
		else {
			f_value = -3f;
		}
		
		return f_value;
	}

	/*------------------------------------------------------------------------------
	함수 : TrainSub_Controller 한테 collider 상태값 전송하는 함수
	------------------------------------------------------------------------------*/
	private void Send_FromTrainSub_collider(bool is_state) {
		// The mounts' collider state changes only through this push, so every change of
		// is_collider that should reach them must call it.
		for(int a=0; a<CS_TrainSub.Length; a++) {
			CS_TrainSub[a].Set_colliderState(is_state);
		}
	}

	/*------------------------------------------------------------------------------
	함수 : 시작할때 Trasform 초기 설정 함수
	------------------------------------------------------------------------------*/
	private void Init_Setting() {
		// Restores a reused object's sprites after an earlier death or explosion. Body and shadow
		// are shown, the gun stays hidden until AI_Attack shows it, mount explosion and wreck
		// sprites are hidden, and any leftover green hit tint is cleared.
		UI_trainPart[(int)Train_Part.Body].gameObject.SetActive(true);
		UI_trainPart[(int)Train_Part.Weapon].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.LBoom].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.LWreck].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.RBoom].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.RWreck].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.Wreck].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.Shadow].gameObject.SetActive(true);
		UI_trainPart[(int)Train_Part.Body].color = Color.white;
		UI_trainPart[(int)Train_Part.Weapon].color = Color.white;
	}

	/*------------------------------------------------------------------------------
	함수 : 주어진 명령 수행 함수
	------------------------------------------------------------------------------*/
	IEnumerator AI_MoveOrder(TankMovePattern TMP_index, float f_delay) {
		yield return new WaitForSeconds(5f);
		if(f_delay!=0f) { yield return new WaitForSeconds(f_delay); }

		// Any pattern other than these two ends without moving the train.
		switch(TMP_index) {
		case TankMovePattern.Infinite_TwoAction: yield return StartCoroutine(AI_Move_LoopInfinite()); break;
		case TankMovePattern.One_Loop_Action: yield return StartCoroutine(AI_Move_arrivedStop()); break;
		}

		yield return null;
	}

	/*------------------------------------------------------------------------------
	함수 : 주어진 명령 수행 함수 : 무한루프
	------------------------------------------------------------------------------*/
	IEnumerator AI_Move_LoopInfinite() {
		// Visits nodes in order and wraps to 0 until is_play is false; with three nodes it goes 0,
		// 1, 2, 0, 1 and so on.
		int _i_moveIndex = 0;
		while(is_play) {
			yield return StartCoroutine(CalcMove(_i_moveIndex, Trans_this));

			_i_moveIndex++;
			if(_i_moveIndex>=Vec3_node.Length) {
				_i_moveIndex = 0;
			}
		}
	}
	IEnumerator CalcMove(int i_arriveIndex, Transform Trans_this) {
		// Copies the current z into the target node, so MoveTowards travels only in x and y and
		// the arrival check can be met at the train's own depth.
		Vec3_node[i_arriveIndex] = XYZ(Vec3_node[i_arriveIndex].x, Vec3_node[i_arriveIndex].y, Trans_this.localPosition.z);
		while(is_play) {
			// Each step first advances the body frame, which takes one frame. It then moves at
			// most Time.deltaTime * 100 and waits about one more frame, so the body sprite
			// alternates once per step.
			yield return StartCoroutine(Tank_Animation());

			//목적지 도달시까지 이동
			Trans_this.localPosition = Vector3.MoveTowards(Trans_this.localPosition, Vec3_node[i_arriveIndex], Time.deltaTime * 100f);
			// MoveTowards lands exactly on the target once it is within one step, so this
			// comparison ends the leg.
			if(Trans_this.localPosition==Vec3_node[i_arriveIndex]) {
				yield break; //코루틴 강제종료 : 목적지 도착
			}
			yield return new WaitForSeconds(Time.deltaTime);
		}
	}

	/*------------------------------------------------------------------------------
	함수 : 주어진 명령 수행 함수 : 목적지 도달 후 정지
	------------------------------------------------------------------------------*/
	IEnumerator AI_Move_arrivedStop() {
		// This pattern only uses node 0 and ignores the rest.
		Vec3_node[0] = XYZ(Vec3_node[0].x, Vec3_node[0].y, Trans_this.localPosition.z);
		while(is_play) {
			yield return StartCoroutine(Tank_Animation());

			//목적지 도달시까지 이동
			Trans_this.localPosition = Vector3.MoveTowards(Trans_this.localPosition, Vec3_node[0], Time.deltaTime * 100f);
			if(Trans_this.localPosition==Vec3_node[0]) {
				break;
			}
			yield return new WaitForSeconds(Time.deltaTime);
		}

		//화면 밖 도달 시 Rest
		if(Trans_this.localPosition.x==-270f || Trans_this.localPosition.x==160f) {
			// Goes back to the pool only if the end x is exactly -270 or 160. At any other end
			// point it stays, still attacking, until a wall trigger or death calls Rest.
			Rest();
		}
	}

	/*------------------------------------------------------------------------------
	함수 : Tank_Animation 수행 함수
	------------------------------------------------------------------------------*/
	IEnumerator Tank_Animation() {
		// Advances the shared i_aniIndex, so the two body frames alternate. The single yield makes
		// the caller wait one frame.
		UI_trainPart[(int)Train_Part.Body].spriteName = Str_moveName[i_aniIndex];
		i_aniIndex++;
		if(i_aniIndex>=Str_moveName.Length) {
			i_aniIndex = 0;
		}

		yield return null;
	}

	/*------------------------------------------------------------------------------
	함수 : Tank_Attack 수행 함수
	------------------------------------------------------------------------------*/
	IEnumerator AI_Attack() {
		// While is_collider is true the gun plays frames 0, 1, 2, then 2, 1, 0. Stepping past the
		// last frame fires once and reverses; passing below the first hides the gun and waits 2 s,
		// and the next pass shows it again at frame 0. Each active step yields twice, so a frame
		// change takes two frames. While is_collider is false the sequence pauses where it is, and
		// the gun keeps its visibility.
		GameObject _GObj_weapon = UI_trainPart[(int)Train_Part.Weapon].gameObject;
		float _f_delay = 2f;
		int _i_attackAniIndex = 0;
		int _i_AAniValue = 1;
		while(is_play) {
			if(is_collider) {
				if(!_GObj_weapon.activeSelf) {
					_GObj_weapon.SetActive(true);
					UI_trainPart[(int)Train_Part.Weapon].spriteName = Str_attackName[_i_attackAniIndex];
				} else {
					UI_trainPart[(int)Train_Part.Weapon].spriteName = Str_attackName[_i_attackAniIndex];
					_i_attackAniIndex += _i_AAniValue;
					if(_i_attackAniIndex>=Str_attackName.Length) {
						_i_attackAniIndex = (Str_attackName.Length - 1);
						_i_AAniValue *= -1;
						// Firing happens at the top of the gun animation, once per up-and-down
						// cycle.
						AI_Attack_Fire();
					} else if(_i_attackAniIndex<0) {
						_i_attackAniIndex = 0;
						_i_AAniValue *= -1;
						_GObj_weapon.SetActive(false);
						yield return new WaitForSeconds(_f_delay);
					}
				}
				yield return null;
			}
			yield return null;
		}
		yield return null;
	}

	/*------------------------------------------------------------------------------
	함수 : Tank_Attack 수행 동작 함수
	------------------------------------------------------------------------------*/
	private void AI_Attack_Fire() {
		//1.타킷, 나와의 거리를 구함
		Transform Trans_target = GObj_target.transform;
		// Vector2.Distance ignores z, so the train's and the player's different depths do not change
		// the range check.
		float f_distance = Vector2.Distance(Trans_target.position, Trans_this.position);
		
		//2.미사일 발사 가능한 거리에 있는지 확인해서 맞으면 발사
		//미사일 발사 거리 에 있지 않을 경우 함수 빠져 나감
		if(f_distance>=EnemyFireDistanceMin  && f_distance<EnemyFireDistanceMax) {}
		else { return; }
		
		//3.본인의 위치와 주인공과의 위치를 계산한다
		int _i_num = 0;
		// Only reached when the distance is at least EnemyFireDistanceMin and below
		// EnemyFireDistanceMax.
		Vector3 _vt_heading = Vector3.zero;
		float _f_angle = 0;
		//총알이 나오는 위치와 회전값을 구해서 넣어준다
		for(int a=0; a<2; a++) {
			// Pass 0 fires from the left mount and pass 1 from the right. A mount whose
			// is_weaponBoom flag is set is skipped, so with both broken the gun still animates but
			// nothing is spawned.
			if(a==0) {
				_i_num = (int)Train_Part.LBoom;
			} else {
				_i_num = (int)Train_Part.RBoom;
			}
			if(!is_weaponBoom[a]) {
				//내 기준 주인공이 어디에 위치해있는지를 추적
				_vt_heading = Trans_this.InverseTransformPoint(Trans_target.position);
				// Uses the target's position in the root's local space. A target straight above
				// gives 180, straight below 0, and to the right 90; to the left gives 270, which
				// wraps to -90. The result stays within -180 to 180.
				_f_angle = (180 - Mathf.Atan2(_vt_heading.x, _vt_heading.y) * Mathf.Rad2Deg);
				if(_f_angle>180f) {
					_f_angle = _f_angle - 360;
				}

				// Each firing mount spawns a missile and a twinkle at the same spot and angle,
				// both under the train's parent.
				CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, UI_trainPart[_i_num].transform.position, _f_angle, Trans_this.parent);
				CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, UI_trainPart[_i_num].transform.position, _f_angle, Trans_this.parent);
			}
		}
	}

	/*------------------------------------------------------------------------------
	함수 : 충돌체 감지 알림 처리 함수
	------------------------------------------------------------------------------*/
	void OnTriggerEnter(Collider other) {
		//is_play 가 false 일 때로 나타나는 RSB 의 경우
		if(other.CompareTag("Wall")==true && other.name.Equals("Wall_Bottom")==true) {
			// A Wall-tagged bottom wall returns the train to the pool at once, whatever its state.
			Rest();
		}
		//지형지물 hit 처리
		else if(other.CompareTag("BGObject")) {
			// While over a background object the train takes no damage and ignores side strips.
			// The matching OnTriggerExit branch turns is_collider back on.
			is_hitBGObject = true;
			is_collider = false;
			Send_FromTrainSub_collider(is_collider);
		}
		//무기 충돌체 감지 시 통신처리
		else if(!is_dieState && !is_hitBGObject && other.CompareTag("Char_Missile")) {
			// Body hits are gated only by death and background cover, not by is_collider. Mount
			// hits in Train_Tank_Sub also need is_collider.
			HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
		}
		else if(!is_dieState && !is_hitBGObject && other.CompareTag("Char_Bomb")) {
			// Bomb hits on the body take the fixed CharBoomDamage rather than a per-weapon value.
			HP_Controller(CharBoomDamage);
		}
		//WallBottom 감지 시 일어날 동작0
		else if(other.CompareTag("Wall_limit") && other.name.Equals("Wall_Bottom")==true) {
			// Turns off hits and disarms, so the next strip crossing only re-arms is_baseCollider.
			is_collider = false;
			is_baseCollider = false;
			Send_FromTrainSub_collider(is_collider);
		}
		//화면 기준 왼, 오른쪽 think box 통과 시 
		else if(!is_hitBGObject && other.CompareTag("Wall_limit")) {
			// The first entry only arms is_baseCollider, and every later entry flips is_collider.
			// Together with OnTriggerExit, a first crossing goes like this: entering arms it, and
			// leaving turns is_collider on.
			if(other.name.Equals("Wall_Left") || other.name.Equals("Wall_Right")) {
				//처음 박스를 통과함
				if(is_baseCollider==false) {
					is_baseCollider = true;
				}
				//처음이 아님
				else if(is_baseCollider==true) {
					if(is_collider==true) {
						is_collider = false;
					}
					else if(is_collider==false) {
						is_collider = true;
					}

					//자식들한테 is_collider 제어 값 넘겨주기
					Send_FromTrainSub_collider(is_collider);
				}
			}
		}
	}

	/*------------------------------------------------------------------------------
	함수 : 파괴 시 비활성화 처리 함수
	------------------------------------------------------------------------------*/
	private void Rest() {
		// Clearing is_play ends the movement, attack and mount animation loops. The object then
		// goes to SpawnCenter for reuse, and only a new Order call makes it active again.
		is_play = false;
		CS_spawnMaster.Rest((int)EnemyType.Train_Tank, GObj_this);
	}

	/*------------------------------------------------------------------------------
	함수 : HP 제어 함수
	------------------------------------------------------------------------------*/
	public void HP_Controller(int i_hitDamage) {
		// A dying train ignores further hits, including those reported by mounts.
		if(is_dieState) {
			return;
		}

		//적의 HP 제어
		i_enemyHP = (i_enemyHP - i_hitDamage);

		//적 죽음 판별
		if(i_enemyHP<=0) {
			// Mount hits also come through here, so they reduce the train's HP as well. For
			// example, 5 HP hit for 5 reaches 0 and dies here, while 5 HP hit for 3 leaves 2 and
			// takes the hit branch.
			is_play = false;
			is_collider = false;
			Send_FromTrainSub_collider(is_collider);
			is_dieState = true;

			CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Tank);
			CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No2_Tank, Trans_this.localPosition, Trans_this.parent);
			// A kill requests its score with 0 as the second argument, while a non-fatal hit
			// passes TypeScore_Hit.
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Train_Tank, 0));
			// The wreck animation calls Rest itself when it ends.
			StartCoroutine(TrainTank_DieAnimation());
		}
		//아직 살음
		else {
			//충돌 ui 입증값 : 플레이어가 적을 때렸다
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Train_Tank, (int)EnemyType.TypeScore_Hit));

			//적 충돌 연출 이펙트
			if(!is_hitAnimation) {
				// Skipped while a flash is running, so rapid hits do not start overlapping colour
				// resets.
				StartCoroutine(Hit_Animation());
			}
		}
	}
	public void Stage5_SubEnemy_ClearState() {
		// Forces the same death path as a fatal hit, including score and wreck animation, whatever
		// HP is left; a train already dying is left to its own.
		if(is_dieState) {
			return;
		}
		i_enemyHP = -1;
		is_play = false;
		is_collider = false;
		Send_FromTrainSub_collider(is_collider);
		is_dieState = true;
		CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Tank);
		CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No2_Tank, Trans_this.localPosition, Trans_this.parent);
		CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Train_Tank, 0));
		StartCoroutine(TrainTank_DieAnimation());
	}

	/*------------------------------------------------------------------------------
	함수 : 적의 피격시 연출 코루틴
	------------------------------------------------------------------------------*/
	IEnumerator Hit_Animation() {
		// Tints green for about ten frames' worth of time; the gun is tinted only while is_play is
		// true. If is_play turns false mid-flash the gun keeps its colour, and Init_Setting
		// restores white on the next Order.
		is_hitAnimation = true;
		UI_trainPart[(int)Train_Part.Body].color  = Color.green;
		if(is_play) {
			UI_trainPart[(int)Train_Part.Weapon].color = Color.green;
		}
		yield return new WaitForSeconds(Time.deltaTime*10f);
		UI_trainPart[(int)Train_Part.Body].color = Color.white;
		if(is_play) {
			UI_trainPart[(int)Train_Part.Weapon].color = Color.white;
		}
		is_hitAnimation = false;
		yield return null;
	}

	/*------------------------------------------------------------------------------
	함수 : 죽었을 때 해야할 동작 수행 코루틴
	------------------------------------------------------------------------------*/
	IEnumerator TrainTank_DieAnimation() {
		// Only the wreck sprite stays visible; the mount explosions and shadow are hidden with the
		// body.
		UI_trainPart[(int)Train_Part.Body].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.Weapon].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.LBoom].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.LWreck].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.RBoom].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.RWreck].gameObject.SetActive(false);
		UI_trainPart[(int)Train_Part.Wreck].gameObject.SetActive(true);
		UI_trainPart[(int)Train_Part.Shadow].gameObject.SetActive(false);

		string[] Str_wreckName = new string[4] { "wreck1_1", "wreck1_2", "wreck1_3", "wreck1_4" };
		int _i_aniIndex = 0;
		float _f_time = 0f;
		while(is_dieState) {
			UI_trainPart[(int)Train_Part.Wreck].spriteName = Str_wreckName[_i_aniIndex];
			_i_aniIndex++;
			if(_i_aniIndex>=Str_wreckName.Length) {
				_i_aniIndex = 0;
			}
			// _f_time adds the five frames each wait lasts, so the wreck stays about 3 s.
			yield return new WaitForSeconds(Time.deltaTime*5f);

			_f_time+=Time.deltaTime*5f;
			if(_f_time>=3.0f) {
				break;
			}
		}
		// Rest runs after the wreck animation rather than at death, so the wreck stays on screen;
		// is_play is already false by now.
		Rest();

		yield return null;
	}

	/*------------------------------------------------------------------------------
	함수 : 충돌체 벗어났을 때 알림 처리 함수
	------------------------------------------------------------------------------*/
	void OnTriggerExit(Collider other) {
		//화면 기준 왼, 오른쪽 think box 통과 시 
		if(!is_collider && !is_hitBGObject && other.CompareTag("Wall_limit") && other.name.Equals("Wall_Top")) {
			// Leaving the Wall_Top strip while hits are off turns them on at once. It also arms
			// is_baseCollider, so later side crossings toggle.
			is_collider = true;
			is_baseCollider = true;
			Send_FromTrainSub_collider(is_collider);
		}
		//탈출 시, WallBottom 감지 시 일어날 동작0
		else if(other.CompareTag("Wall_limit") && other.name.Equals("Wall_Bottom")) {
			// Leaving the bottom strip turns hits off and disarms, the same as entering it.
			is_collider = false;
			is_baseCollider = false;
			Send_FromTrainSub_collider(is_collider);
		}
		//빠져 나왔을때
		else if(!is_collider && other.CompareTag("BGObject")) {
			// Leaving a background object re-enables hits and clears is_hitBGObject, but only
			// while is_collider is off.
			is_collider = true;
			is_hitBGObject = false;
			//자식들한테 is_collider 제어 값 넘겨주기
			Send_FromTrainSub_collider(is_collider);
		}
		else if(!is_hitBGObject && other.CompareTag("Wall_limit")) {
			//처음 박스를 통과함
			if(is_baseCollider==false) {
				// Reached on leaving any other Wall_limit strip, including Wall_Top when
				// is_collider is already on. It arms or toggles like the side-strip entries in
				// OnTriggerEnter.
				is_baseCollider = true;
			}
			//처음이 아님
			else if(is_baseCollider==true) {
				if(is_collider==true) {
					is_collider = false;
				} else if(is_collider==false) {
					is_collider = true;
				}
				
				//자식들한테 is_collider 제어 값 넘겨주기
				Send_FromTrainSub_collider(is_collider);
			}
		}
	}

	/*------------------------------------------------------------------------------
	함수 : Left, Right 파괴점 생성 함수
	------------------------------------------------------------------------------*/
	public void LRWeapones_Manager(int i_index) {
		// Called by a Train_Tank_Sub after its HP drops below zero, with the index Order gave it.
		// Calls are ignored once the train has stopped playing.
		if(!is_play) { return; }

		//왼쪽 파괴점 인덱스
		if(i_index==0 && !is_weaponBoom[i_index] && !UI_trainPart[(int)Train_Part.LWreck].gameObject.activeSelf) {
			// Each side breaks at most once per spawn: the flag blocks repeats and makes
			// AI_Attack_Fire skip this mount. Indexes other than 0 or 1 do nothing.
			is_weaponBoom[i_index] = true;
			StartCoroutine(Destroy_Animation_L());
		}

		//오른쪽 파괴점 인덱스
		else if(i_index==1 && !is_weaponBoom[i_index] && !UI_trainPart[(int)Train_Part.RWreck].gameObject.activeSelf) {
			is_weaponBoom[i_index] = true;
			StartCoroutine(Destroy_Animation_R());
		}
	}
	/// <summary>
	/// Plays the four left explosion frames, one per wait of five frames' time, then hides the
	/// explosion. It then alternates wreck entries 0 and 1 until is_play turns false; the wreck
	/// sprite stays shown until death or Init_Setting hides it.
	/// </summary>
	IEnumerator Destroy_Animation_L() {
		UI_trainPart[(int)Train_Part.LWreck].gameObject.SetActive(true);
		UI_trainPart[(int)Train_Part.LBoom].gameObject.SetActive(true);

		//폭파하는 연출
		int _i_boomAniIndex = 0;
		while(is_play) {
			UI_trainPart[(int)Train_Part.LBoom].spriteName = Str_aniName[0, _i_boomAniIndex];
			_i_boomAniIndex ++;
			yield return new WaitForSeconds(Time.deltaTime*5f);
			if(_i_boomAniIndex>=4) { break; }
		}
		UI_trainPart[(int)Train_Part.LBoom].gameObject.SetActive(false);

		//박살난 열차 파츠가 반복되는 연출
		int _i_wreckIndex = 0;
		while(is_play) {
			UI_trainPart[(int)Train_Part.LWreck].spriteName = Str_aniName[2, _i_wreckIndex];
			_i_wreckIndex ++;
			if(_i_wreckIndex>=2) {  _i_wreckIndex = 0;  }
			yield return new WaitForSeconds(Time.deltaTime*10f);
		}
	}
	/// <summary>
	/// Mirror of the left side, using row 1 for the explosion.
	/// </summary>
	IEnumerator Destroy_Animation_R() {
		UI_trainPart[(int)Train_Part.RWreck].gameObject.SetActive(true);
		UI_trainPart[(int)Train_Part.RBoom].gameObject.SetActive(true);

		//폭파하는 연출
		int _i_boomAniIndex = 0;
		while(is_play) {
			UI_trainPart[(int)Train_Part.RBoom].spriteName = Str_aniName[1, _i_boomAniIndex];
			_i_boomAniIndex ++;
			yield return new WaitForSeconds(Time.deltaTime*5f);
			if(_i_boomAniIndex>=4) { break; }
		}
		UI_trainPart[(int)Train_Part.RBoom].gameObject.SetActive(false);
		
		//박살난 열차 파츠가 반복되는 연출
		int _i_wreckIndex = 2;
		while(is_play) {
			UI_trainPart[(int)Train_Part.RWreck].spriteName = Str_aniName[2, _i_wreckIndex];
			_i_wreckIndex ++;
			if(_i_wreckIndex>=4) {  _i_wreckIndex = 2;  }
			yield return new WaitForSeconds(Time.deltaTime*10f);
		}
	}
}
