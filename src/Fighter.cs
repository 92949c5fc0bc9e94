/*
 * A pooled enemy fighter: each Order runs Init if it is needed, then Common_Init resets the run's
 * state and starts three coroutines (move, attack, sprite flip), all looping while is_play holds.
 * Movement follows the optional node path, then goes straight on in the type's direction. Trigger
 * contacts end the run at a wall, take damage from the ship's missiles and bombs, or kill the ship
 * on contact. Rest clears is_play, which ends every loop at its next resume, and passes the object
 * to SpawnCenter.Rest.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Pooled fighter (SpawnCenter code 12). Order resets every piece of per-run state, since the
/// object comes back from the pool with whatever its last life left.
/// </summary>
public class Fighter : Root_Common
{
	#region same valuable part
	public UISprite UI_body;
	SpawnCenter CS_spawnMaster;
	SoundMaster CS_soundMaster;

	string[] Str_name;
	bool is_play, is_collider, is_startBottom, is_hitAnimation;
	int i_curTypeIndex, i_enemyHPMax, i_enemyHP;
	Vector3 Vec3_dir;
	Vector3[] Vec3_node;
	GameObject GObj_target, GObj_this;
	Transform Trans_this;
	#endregion


	void Awake()
	{
		// GObj_target marks whether Init has run. If no object is tagged Char, it stays null and
		// Init runs again on the next Order.
		if(GObj_target == null){
			Init();
		}
	}

	#region [Order_Init_Play]
	public void Order(int i_type)
	{
		if(GObj_target == null){
			Init();
		}
		// Without a path, firing waits until OnTriggerExit from a wall. Type 3 turns it on in
		// Common_Init.
		is_collider = false;
		Vec3_node = null;
		Common_Init(i_type);
	}

	public void Order(int i_type, Vector3[] nodeInfo)
	{
		if(GObj_target == null){
			Init();
		}
		is_collider = true;
		// Copied because AI_Move_Calc rewrites each node's z, which would otherwise change the
		// caller's array. A path turns firing on at once.
		Vec3_node = new Vector3[nodeInfo.Length];
		for(int i=0; i<nodeInfo.Length ; i++){
			Vec3_node[i] = nodeInfo[i];
		}
		Common_Init(i_type);
	}
	#endregion

	#region [Init]
	void Init()
	{
		GObj_this = gameObject;
		Trans_this = GObj_this.transform;
		// Falls back to the first child's UISprite, so a child must exist.
		if(UI_body == null){
			UI_body = Trans_this.GetChild(0).GetComponent<UISprite>();
		}
		if(CS_spawnMaster == null){
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		if(CS_soundMaster == null){
			CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
		}
		if(GObj_target == null){
			GObj_target = GameObject.FindWithTag("Char");
		}
		// The two frames that AI_MoveAnimation alternates.
		Str_name = new string[2];
		Str_name[0] = "fighter1_1"; Str_name[1] = "fighter1_2";
	}
	#endregion

	#region [Common_Init]
	void Common_Init(int i_type)
	{
		// Only the world z is forced; x and y stay where the spawner put the object.
		Trans_this.position = new Vector3(Trans_this.position.x, Trans_this.position.y, -6f);
		is_play = true;
		is_startBottom = false;
		is_hitAnimation = false;
		i_curTypeIndex = i_type;
		UI_body.color = Color.white;
		// Type 0 flies down, 1 and 2 cut across to the left and right, 3 comes up from the bottom.
		// After a node path the fighter goes on in its type's direction.
		switch(i_curTypeIndex){
		case 0:
			Vec3_dir = Vector3.down;
			break;
		case 1:
			Vec3_dir = Vector3.down + Vector3.left;
			break;
		case 2:
			Vec3_dir = Vector3.down + Vector3.right;
			break;
		case 3:
			is_startBottom = true;
			is_collider = true;
			Vec3_dir = Vector3.up;
			break;
		default:
			Vec3_dir = Vector3.down;
			Debug.Log("not use Fighter Type.");
			break;
		}
		// HP is refilled from SpawnCenter on every Order.
		i_enemyHPMax = CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.Fighter);
		i_enemyHP = i_enemyHPMax;
		// Rotation must be zero because AI_Attack's aim uses InverseTransformPoint, which depends
		// on it.
		Trans_this.eulerAngles = Vector3.zero;
		StartCoroutine(AI_Move());
		StartCoroutine(AI_Attack());
		StartCoroutine(AI_MoveAnimation());
	}
	#endregion

	IEnumerator AI_Move()
	{
		float _f_speed = 80f;
		for(int i=0; Vec3_node != null && i<Vec3_node.Length ; i++){
			yield return StartCoroutine(AI_Move_Calc(i, _f_speed));
		}
		while(is_play){
			// Vec3_dir is not normalized, so types 1 and 2 move diagonally at about 80 × 1.414 ≈
			// 113 units per second.
			Trans_this.localPosition += Vec3_dir * Time.deltaTime * _f_speed;
			yield return null;
		}
	}

	IEnumerator AI_Move_Calc(int i_nodeIndex, float f_speed)
	{
		// Keeps the node's x and y at the current z, so the exact arrival check can be reached.
		Vec3_node[i_nodeIndex] = XYZ(Vec3_node[i_nodeIndex].x,Vec3_node[i_nodeIndex].y, Trans_this.localPosition.z);
		while(is_play){
			Trans_this.localPosition = Vector3.MoveTowards(Trans_this.localPosition, Vec3_node[i_nodeIndex], Time.deltaTime * f_speed);
			// MoveTowards returns the target exactly once it is within one step, so this equality
			// is reached.
			if(Trans_this.localPosition == Vec3_node[i_nodeIndex]){
				break;
			}
			yield return null;
		}
	}

	IEnumerator AI_MoveAnimation()
	{
		int _i_aniIndex = 0;
		while(is_play){
			UI_body.spriteName = Str_name[_i_aniIndex];
			// Toggles 0 and 1, so the frame changes about every two frames' worth of time.
			_i_aniIndex = 1 - _i_aniIndex;
			yield return new WaitForSeconds(Time.deltaTime * 2f);
		}
	}

	IEnumerator AI_Attack()
	{
		float _f_delay = 2f;
		float _f_angle = 0f;
		float _f_distance = 0f;
		Vector3 _Vec3_relative = Vector3.zero;
		Transform _Trans_target = GObj_target.transform;
		while(is_play){
			if(is_collider){
				_f_distance = Vector2.Distance(_Trans_target.position, Trans_this.position);
				// The Vector2 conversion drops z, so only x and y distance counts.
				if(_f_distance >= EnemyFireDistanceMin && _f_distance < EnemyFireDistanceMax){
					// Angle from the local down axis to the ship, folded into (-180, 180].
					_Vec3_relative = Trans_this.InverseTransformPoint(_Trans_target.position);
					// A target straight below gives Atan2(0, −1) = 180°, so the angle is 0. A
					// target to the left gives −90° and 270°, which folds to −90°.
					_f_angle = 180f - Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
					if(_f_angle > 180f){
						_f_angle -= 360f;
					}
					CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
					// Three missiles spread 45° apart plus a twinkle effect, then a 2-second
					// pause. Outside the distance band, the check repeats every frame.
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile,Trans_this.position, _f_angle, Trans_this.parent);
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile,Trans_this.position, _f_angle - 45f, Trans_this.parent);
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile,Trans_this.position, _f_angle + 45f, Trans_this.parent);
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle,Trans_this.position, _f_angle, Trans_this.parent);
					yield return new WaitForSeconds(_f_delay);
				}
			}
			yield return null;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(!is_play){
			return;
		}
		// It leaves by any wall but the one it comes in through: type 3 comes up from the bottom.
		if(other.CompareTag("Wall") && !other.name.Equals(is_startBottom ? "Wall_Bottom" : "Wall_Top")){
			Rest();
		}else if(other.CompareTag("Char_Missile")){
			HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
		}else if(other.CompareTag("Char_Bomb")){
			HP_Controller(CharBoomDamage);
		}else if(other.CompareTag("Char")){
			CharMove _CS_move = other.GetComponent<CharMove>();
			if(!_CS_move.Check_PlayerDieState()){
				Vector2 v = _CS_move.SendCurItemIndex();
				_CS_move.Player_Die();
				// A ship that had powered up drops an air item.
				if(v.x != 0){
					CS_spawnMaster.Spawn((int)EnemyType.ItemsAir, Trans_this.position);
				}
				// Ramming costs the fighter 1 HP.
				HP_Controller(1);
			}
		}
	}

	void HP_Controller(int i_hitDamage)
	{
		i_enemyHP -= i_hitDamage;
		// At zero or below: explosion, score by type, then Rest. Otherwise: a hit score and a
		// green flash.
		if(i_enemyHP <= 0){
			CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Chinook);
			CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No5_Fighter, Trans_this.localPosition, Trans_this.parent);
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Fighter,i_curTypeIndex));
			Rest();
		}else{
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Fighter,(int)EnemyType.TypeScore_Hit));
			// A hit during a flash does not restart it or stack a second one.
			if(!is_hitAnimation){
				StartCoroutine(Hit_Animation());
			}
		}
	}

	void Rest()
	{
		is_collider = false;
		is_play = false;
		// Clearing is_play first stops the coroutines from moving or firing after the object is
		// handed back.
		CS_spawnMaster.Rest((int)EnemyType.Fighter, GObj_this);
	}

	IEnumerator Hit_Animation()
	{
		is_hitAnimation = true;
		UI_body.color = Color.green;
		yield return new WaitForSeconds(Time.deltaTime * 10f);
		UI_body.color = Color.white;
		is_hitAnimation = false;
	}

	void OnTriggerExit(Collider other)
	{
		// Firing starts once the fighter has come in past the wall it was spawned on.
		if(!is_collider && other.CompareTag("Wall")){
			is_collider = true;
		}
	}
}
