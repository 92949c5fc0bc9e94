/*
 * An enemy boat that one of two Order overloads activates: one drives it in a straight line chosen
 * by type, the other walks it through a copied list of waypoints. Both call Common_Init, which
 * resets flags, picks sprites and scale by type index, loads HP from the spawn center and starts
 * the attack and sprite-flip coroutines next to the move coroutine. Every coroutine loops while
 * is_play is true, so clearing it in HP_Controller or Rest stops them all. Trigger callbacks
 * toggle is_collider, which gates firing, and is_hitBGObject, which blocks damage.
 */
using UnityEngine;
using System.Collections;

public class Boat : Root_Common
{
	#region same valuable part
	/// <summary>
	/// Indexed by Boat_Part: element 0 is the cannon, whose parent transform is rotated to aim, and
	/// element 1 is the hull, so at least two entries are needed.
	/// </summary>
	public UISprite[] UI_boatPart;
	public Transform Trans_firePoint;
	SpawnCenter CS_spawnMaster;
	SoundMaster CS_soundMaster;
	private enum Boat_Part
	{
		head, body
	}
	UISprite UI_head{
		get{ return UI_boatPart[(int)Boat_Part.head]; }
	}
	UISprite UI_body{
		get{ return UI_boatPart[(int)Boat_Part.body]; }
	}

	/// <summary>
	/// Rows are the boat type index 0–3 and columns the two hull frames that AI_MoveAnimation
	/// alternates.
	/// </summary>
	string[,] Str_name;
	bool is_play, is_collider, is_hitBGObject, is_startBottom, is_hitAnimation;
	int i_curTypeIndex, i_enemyHPMax, i_enemyHP;
	Vector3[] Vec3_node;
	GameObject GObj_target, GObj_this;
	Transform Trans_this;
	#endregion


	/// <summary>
	/// A null GObj_target serves as the not-yet-initialized marker, so Init runs once whether Awake
	/// or Order comes first.
	/// </summary>
	void Awake()
	{
		if(GObj_target == null){
			Init();
		}
	}

	#region [Order_Init_Play]
	public void Order(int i_boatTypeIndex)
	{
		if(GObj_target == null){
			Init();
		}
		// Firing stays off until OnTriggerExit leaves a wall, except for type 3, because
		// Common_Init runs afterwards and turns it on.
		is_collider = false;
		Common_Init(i_boatTypeIndex);
		StartCoroutine(AI_Move());
	}
	
	public void Order(int i_type, Vector3[] nodeInfo)
	{
		if(GObj_target == null){
			Init();
		}
		is_collider = true;
		// The nodes are copied because AI_Move_2_Calc overwrites each node's z, and the caller's
		// array is left unchanged.
		Vec3_node = new Vector3[nodeInfo.Length];
		for(int i=0; i<nodeInfo.Length ; i++){
			Vec3_node[i] = nodeInfo[i];
		}
		Common_Init(i_type);
		StartCoroutine(AI_Move_2());
	}
	#endregion

	#region [Init]
	void Init()
	{
		GObj_this = gameObject;
		Trans_this = GObj_this.transform;
		if(CS_spawnMaster == null){
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		if(CS_soundMaster == null){
			CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
		}
		if(GObj_target == null){
			GObj_target = GameObject.FindWithTag("Char");
		}
		Str_name = new string[4,2];
		Str_name[0,0] = "boat1_body_1"; Str_name[0,1] = "boat1_body_2";
		Str_name[1,0] = "boat2_body1"; Str_name[1,1] = "boat2_body2";
		Str_name[2,0] = "boat3_body1"; Str_name[2,1] = "boat3_body2";
		Str_name[3,0] = "boat4_1"; Str_name[3,1] = "boat4_2";
	}
	#endregion
	
	#region [Common_Init]
	void Common_Init(int i_type)
	{
		// Every boat is placed at depth z = -5.7, whatever depth it had before.
		Trans_this.position = new Vector3(Trans_this.position.x, Trans_this.position.y, -5.7f);
		is_play = true;
		is_hitBGObject =  false;
		is_startBottom = false;
		is_hitAnimation = false;
		i_curTypeIndex = i_type;
		UI_head.color = Color.white; UI_body.color = Color.white;
		UI_head.transform.parent.localPosition = XYZ(-1.716019f,2.574018f,0f);
		UI_head.spriteName = "canon_3";
		// i_type must be 0–3, the row count of Str_name, and any other value throws here.
		UI_body.spriteName = Str_name[i_type,0];
		switch(i_curTypeIndex){
		case 0:
			UI_head.transform.parent.localPosition = Vector3.zero;
			UI_body.transform.localScale = XYZ(28f, 36f,1f);
			break;
		case 1:
			UI_body.transform.localScale = XYZ(34f, 28f,1f);
			break;
		case 2:
			UI_head.spriteName = "canon_5";
			UI_body.transform.localScale = XYZ(36f, 27f,1f);
			break;
		case 3:
			// Type 3 enters from the bottom, so OnTriggerEnter resets it at Wall_Top instead of
			// Wall_Bottom.
			is_startBottom = true;
			is_collider = true;
			UI_head.spriteName = "canon_4";
			UI_body.transform.localScale = XYZ(29f, 34f,1f);
			break;
		default:
			Debug.Log("not use Boat Type.");
			break;
		}
		// HP comes from the boat enemy type alone, so all four boat types share the same maximum.
		i_enemyHPMax = CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.Boat);
		i_enemyHP = i_enemyHPMax;
		Trans_this.eulerAngles = Vector3.zero;
		StartCoroutine(AI_Attack());
		StartCoroutine(AI_MoveAnimation());
	}
	#endregion
	
	IEnumerator AI_Move()
	{
		float _f_speed = 50f;
		Transform _Trans_head = UI_head.transform.parent;
		Vector3 _Vec3_targetPos = Vector3.zero;
		Vector3 _Vec3_relative = Vector3.zero;
		float _f_angle = 0f;
		while(is_play){
			if(i_curTypeIndex == 0){
				Trans_this.localPosition += Vector3.down * Time.deltaTime * _f_speed;
			}else if(i_curTypeIndex == 1){
				Trans_this.localPosition += Vector3.left * Time.deltaTime * _f_speed;
			}else if(i_curTypeIndex == 2){
				Trans_this.localPosition += Vector3.right * Time.deltaTime * _f_speed;
			}else if(i_curTypeIndex == 3){
				// Type 3 moves upward at 80 units per second, while types 0–2 use 50.
				_f_speed = 80f;
				Trans_this.localPosition += Vector3.up * Time.deltaTime * _f_speed;
			}
			//Rotation Cal
			_Vec3_targetPos = GObj_target.transform.position;
			_Vec3_relative = Trans_this.InverseTransformPoint(_Vec3_targetPos);
			// Aims the cannon at the target in local space: target behind (x 0, y -1) gives 180 -
			// 180 = 0; target at local -x gives 180 + 90 = 270, wrapped to -90, which keeps the
			// angle in (-180, 180].
			_f_angle = 180f - Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
			if(_f_angle > 180f){
				_f_angle -= 360f;
			}
			_Trans_head.eulerAngles = Vector3.forward * _f_angle;
			yield return null;
		}
	}
	
	IEnumerator AI_Move_2()
	{
		
		int _i_moveIndex = 0;
		StartCoroutine(AI_Move_2_Rot());
		while(is_play){
			// Each leg is awaited to the end, the loop stops after the last node, and the boat
			// then holds still while AI_Move_2_Rot keeps aiming.
			yield return StartCoroutine(AI_Move_2_Calc(_i_moveIndex, Trans_this));
			_i_moveIndex ++;
			if(_i_moveIndex >= Vec3_node.Length){
				break;
			}
			yield return null;
		}
		yield return null;
	}
	
	IEnumerator AI_Move_2_Rot()
	{
		Transform _Trans_head = UI_head.transform.parent;
		Vector3 _Vec3_targetPos = Vector3.zero;
		Vector3 _Vec3_relative = Vector3.zero;
		float _f_angle = 0f;
		while(is_play){
			//Rotation Cal
			_Vec3_targetPos = GObj_target.transform.position;
			_Vec3_relative = Trans_this.InverseTransformPoint(_Vec3_targetPos);
			_f_angle = 180f - Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
			if(_f_angle > 180f){
				_f_angle -= 360f;
			}
			_Trans_head.eulerAngles = Vector3.forward * _f_angle;
			yield return null;
		}
		yield return null;
	}
	
	IEnumerator AI_Move_2_Calc(int i_nodeIndex, Transform Trans_this)
	{
		// Copying the boat's own z onto the node lets MoveTowards reach it exactly, so the
		// equality check below can end the leg.
		Vec3_node[i_nodeIndex] = XYZ(Vec3_node[i_nodeIndex].x,Vec3_node[i_nodeIndex].y, Trans_this.localPosition.z);
		while(is_play){
			Trans_this.localPosition = Vector3.MoveTowards(Trans_this.localPosition, Vec3_node[i_nodeIndex], Time.deltaTime * 50f);
			if(Trans_this.localPosition == Vec3_node[i_nodeIndex]){
				break;
			}
			yield return null;
		}
		yield return null;
	}
	
	IEnumerator AI_MoveAnimation()
	{
		int _i_aniIndex = 0;
		while(is_play){
			UI_body.spriteName = Str_name[i_curTypeIndex, _i_aniIndex];
			if(_i_aniIndex == 0){
				_i_aniIndex = 1;
			}else{
				_i_aniIndex = 0;
			}
			// The flip interval depends on the frame time when it is read: at 60 fps it is about
			// 4/60 ≈ 0.067 s.
			yield return new WaitForSeconds(Time.deltaTime * 4f);
		}
	}

	IEnumerator AI_Attack()
	{
		float _f_delay = 5f;
		float _f_angle = 0f;
		float _f_distance = 0f;
		Transform _Trans_target = GObj_target.transform;
		Transform _Trans_head = UI_head.transform.parent;
		while(is_play){
			if(is_collider){
				// Range is measured in x and y only, and both missiles spawn at the fire point
				// with the cannon's current z angle.
				_f_distance = Vector2.Distance(_Trans_target.position, Trans_this.position);
				if(_f_distance >= EnemyFireDistanceMin && _f_distance < EnemyFireDistanceMax){
					_f_angle = _Trans_head.eulerAngles.z;
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile,Trans_firePoint.position, _f_angle, Trans_this.parent);
					CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle,Trans_firePoint.position, _f_angle, Trans_this.parent);
					// After a volley the boat waits 5 s, while an out-of-range check repeats every
					// two frames because of the two yields.
					yield return new WaitForSeconds(_f_delay);
				}
				yield return null;
			}
			yield return null;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// The exit wall is the one opposite the start side, and reaching it returns the boat
		// without score.
		if(is_startBottom && other.CompareTag("Wall") && other.name.Equals("Wall_Top")){
			Rest();
		}else if(!is_startBottom && other.CompareTag("Wall") && other.name.Equals("Wall_Bottom")){
			Rest();
		}else if(other.CompareTag("BGObject")){
			is_collider = false;
			is_hitBGObject = true;
		}else if(!is_hitBGObject && other.CompareTag("Char_Missile")){
			HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
		}else if(!is_hitBGObject && other.CompareTag("Char_Bomb")){
			HP_Controller(CharBoomDamage);
		}
	}
		
	void HP_Controller(int i_hitDamage)
	{
		// At zero HP the kill score is looked up by the boat's type index, while any lesser hit
		// scores TypeScore_Hit and flashes the sprites.
		i_enemyHP -= i_hitDamage;
		if(i_enemyHP <= 0){
			is_collider = false;
			is_play = false;
			CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Tank);
			CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No2_Tank, Trans_this.localPosition, Trans_this.parent);
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Boat,i_curTypeIndex));
			Rest();
		}else{
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Boat,(int)EnemyType.TypeScore_Hit));
			// The flag keeps hits that land during a flash from stacking extra color-reset
			// coroutines.
			if(!is_hitAnimation){
				StartCoroutine(Hit_Animation());
			}
		}
	}

	void Rest()
	{
		// Flags are cleared only while the boat is playing, but the spawn center's Rest is still
		// called on every call, including from HP_Controller after is_play was set false.
		if(is_play){
			is_collider = false;
			is_hitBGObject = false;
			is_play = false;
		}
		CS_spawnMaster.Rest((int)EnemyType.Boat, GObj_this);
	}

	IEnumerator Hit_Animation()
	{
		is_hitAnimation = true;
		UI_head.color = Color.green; UI_body.color = Color.green;
		// The green flash lasts about ten frames at the frame rate of that moment.
		yield return new WaitForSeconds(Time.deltaTime * 10f);
		UI_head.color = Color.white; UI_body.color = Color.white;
		is_hitAnimation = false;
		yield return null;
	}

	void OnTriggerExit(Collider other)
	{
		// A boat with firing off is armed on leaving any wall trigger, which is how straight-line
		// boats start shooting.
		if(!is_collider && other.CompareTag("Wall")){
			is_collider = true;
		}else if(other.CompareTag("BGObject")){
			is_hitBGObject = false;
			is_collider = true;
		}
	}
}
