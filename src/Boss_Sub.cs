/*
 * A boss turret that comes alive the first time it becomes visible. Init resets HP, picks the gun
 * frame names from the maximum HP and resets the part sprites. Two coroutines then run: one walks
 * the Vec3_node waypoints with pauses from f_aniTime, and one alternates shots between two guns,
 * animating each gun before it fires. Character missiles and bombs lower HP, award score and flash
 * the parts green, and below 40% HP they start looping damage effects. At zero HP the turret shows
 * its wreck and plays explosion frames. Touching Wall_Bottom or finishing the path stops it.
 */
using UnityEngine;
using System.Collections;

public class Boss_Sub : Root_Common
{
	public enum Boss1_Part{
		Chain,
		GunL,
		GunR,
		Body,
		Wreck,
		Bomb,
		GunL_,
		GunR_,
	}
	private SpawnCenter CS_spawnMaster;
	private BossManager CS_bossMaster;
	private SoundMaster CS_soundMaster;
	public GameObject GObj_target;
	public Transform Trans_Rot;
	public Transform[] Trans_firePoint;
	public UISprite[] UI_BossPart;
	private string[] Str_name;

	public Vector3[] Vec3_node;
	public float[] f_aniTime;

	private bool is_play;
	private bool is_damageEffect_1;
	public bool is_hitAnimation;

	private float f_damageEffectDelay;
	public int i_enemyHP;
	public int i_enemyHPMax;
	public Transform[] Trans_damagePoints;

	private string[] Str_bossBoomName;

	private int i_stage5SubTurretCount;
	private int i_stage5SubSpawnLCount;
	private int i_stage5SubSpawnRCount;

	private Transform Trans_this;

	private void Awake()
	{
		Trans_this = transform;
	}
	private void Start()
	{
		if (Trans_this == null) {
			Trans_this = transform;
		}
		f_damageEffectDelay = 0f;
		// Local x and y are kept, but world z is always set to -5.7.
		Trans_this.position = new Vector3 (Trans_this.position.x, Trans_this.position.y, -5.7f);

		if(CS_spawnMaster == null){
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		if(CS_bossMaster == null){
			// BossManager is fetched from the SpawnCenter-tagged object, so that object must carry
			// both components.
			CS_bossMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<BossManager>();
		}
		if(CS_soundMaster == null){
			CS_soundMaster = GameObject.FindWithTag ("SoundMaster").GetComponent<SoundMaster>();
		}
		if(GObj_target == null){
			GObj_target = GameObject.FindWithTag("Char");
		}

		Str_bossBoomName = new string[9];
		Str_bossBoomName [0] = "boss_boom1_1";
		Str_bossBoomName [1] = "boss_boom1_2";
		Str_bossBoomName [2] = "boss_boom1_3";
		Str_bossBoomName [3] = "boss_boom1_4";
		Str_bossBoomName [4] = "boss_boom1_5";
		Str_bossBoomName [5] = "boss_boom1_6";
		Str_bossBoomName [6] = "boss_boom1_7";
		Str_bossBoomName [7] = "boss_boom1_8";
		Str_bossBoomName [8] = "boss_boom1_9";
	}
	public void Order()
	{
	}
	private void OnBecameVisible()
	{
		// The guard lets this run only while stopped. Becoming visible again after a stop restarts
		// the turret: Init restores HP and creates new fire points.
		if (!is_play) {
			Init ();
			is_play = true;
			is_hitAnimation = false;
			Hit_EffectAnimation (is_hitAnimation);

			StartCoroutine (Boss_AI_Move ());
			StartCoroutine (AI_Attack_2 ());
		}
	}
	private void Init()
	{
		if (Trans_this == null) {
			Trans_this = transform;
		}
		is_play = false;
		is_damageEffect_1 = false;

		// Eight fire points are created, but AI_Attack_2 uses only indices 0 and 1.
		Trans_firePoint = new Transform[8];
		for (int i = 0; i < Trans_firePoint.Length; i++) {
			Trans_firePoint [i] = new GameObject("FirePoint").transform;
			Trans_firePoint [i].parent = Trans_this;
		}
		//HP start
		i_enemyHP = i_enemyHPMax;

		// The gun animations read Str_name, so i_enemyHPMax must be 180 or 135. Any other value
		// leaves Str_name unset.
		if(i_enemyHPMax == 180){
			Str_name = new string[2];
			Str_name [0] = "boss3_1_gun1";	
			Str_name [1] = "boss3_1_gun2";
		}
		else if(i_enemyHPMax == 135){
			Str_name = new string[2];
			Str_name [0] = "boss3_2_gun1";	
			Str_name [1] = "boss3_2_gun2";
		}

		// The indices follow Boss1_Part, so UI_BossPart needs at least eight entries.
		UI_BossPart [(int)Boss1_Part.Chain].gameObject.SetActive (false);
		UI_BossPart [(int)Boss1_Part.GunL].gameObject.SetActive (false);
		UI_BossPart [(int)Boss1_Part.GunR].gameObject.SetActive (false);
		UI_BossPart [(int)Boss1_Part.Body].gameObject.SetActive (true);
		UI_BossPart [(int)Boss1_Part.Wreck].gameObject.SetActive (false);
		UI_BossPart [(int)Boss1_Part.Bomb].gameObject.SetActive (false);

		UI_BossPart [(int)Boss1_Part.GunL_].gameObject.SetActive (false);
		UI_BossPart [(int)Boss1_Part.GunR_].gameObject.SetActive (false);
	}

	private IEnumerator Boss_AI_Move()
	{
		int _i_moveTotalCount = 0;
		// Adds the current local z to every node. Example: at local z -5, node (10, 20, 0) becomes
		// target (10, 20, -5).
		Vector3 test_add = Vector3.forward * Trans_this.localPosition.z;
		while (is_play) {
			if(_i_moveTotalCount >= Vec3_node.Length){
				break;
			}
			yield return StartCoroutine (Boss_AI_MoveAction (Vec3_node[_i_moveTotalCount] + test_add));
			yield return new WaitForSeconds (f_aniTime[_i_moveTotalCount]);

			_i_moveTotalCount++;
			yield return null;
		}
		// After the last node, clearing is_play also ends the attack loop and makes later hits
		// ignored.
		is_play = false;
	}
	private IEnumerator Boss_AI_MoveAction(Vector3 Vec3_TargetPos)
	{
		float _f_speed = 70f;

		while (is_play) {
			// Moves at 70 units per second. MoveTowards lands exactly on the target, so the
			// equality check ends the loop.
			Trans_this.localPosition = Vector3.MoveTowards (Trans_this.localPosition, Vec3_TargetPos, Time.deltaTime * _f_speed);
			if (Trans_this.localPosition == Vec3_TargetPos) {
				break;
			}
			yield return new WaitForSeconds (Time.deltaTime);
		}
	}
	private void Hit_EffectAnimation(bool is_addColor)
	{
		if (is_addColor) {
			UI_BossPart [(int)Boss1_Part.Body].color = Color.green;
			UI_BossPart [(int)Boss1_Part.GunL].color = Color.green;
			UI_BossPart [(int)Boss1_Part.GunL_].color = Color.green;
			UI_BossPart [(int)Boss1_Part.GunR].color = Color.green;
			UI_BossPart [(int)Boss1_Part.GunR_].color = Color.green;
		} else {
			UI_BossPart [(int)Boss1_Part.Body].color = Color.white;
			UI_BossPart [(int)Boss1_Part.GunL].color = Color.white;
			UI_BossPart [(int)Boss1_Part.GunL_].color = Color.white;
			UI_BossPart [(int)Boss1_Part.GunR].color = Color.white;
			UI_BossPart [(int)Boss1_Part.GunR_].color = Color.white;
		}
	}
	private IEnumerator AI_Attack_2()
	{
		Trans_firePoint [0].localPosition = Vector3.right * -12.5f;
		Trans_firePoint [1].localPosition = Vector3.right * 3.5f;

		// Starts with GunR (index 2) at fire point 1, then alternates with GunL (index 1) at fire
		// point 0.
		int _i_curAnimationIndex = 2;
		Transform _Trans_fire = Trans_firePoint [1];

		int _i_fireCount = 0;
		while (is_play) {
			yield return StartCoroutine(AI_Attack_2_Animation (_i_curAnimationIndex, _Trans_fire));

			if(_i_curAnimationIndex == 1){
				_i_curAnimationIndex = 2;
				_Trans_fire = Trans_firePoint[1];
			}
			else{
				_i_curAnimationIndex = 1;
				_Trans_fire = Trans_firePoint[0];
			}

			_i_fireCount++;
			// After eight shots the count passes 7, so the loop pauses 1 s and restarts the count.
			if(_i_fireCount > 7){
				_i_fireCount = 0;
				yield return new WaitForSeconds (1f);
			}
			yield return null;
		}
		yield return null;
	}
	private IEnumerator AI_Attack_2_Animation(int i_aniIndex, Transform Trans_firePoint)
	{
		int _i_curAniIndex = 0;
		int _i_value = 1;
		while (is_play) {

			// Frames run 0,1 and then 1,0 (frame 2 is never shown). When the index goes below 0,
			// the gun hides and fires, so the Str_name frames must have at least 2 entries.
			if(!UI_BossPart [i_aniIndex].gameObject.activeSelf){
				UI_BossPart [i_aniIndex].gameObject.SetActive (true);
				// The first step only shows the gun and starts its overlay animation; the frame
				// sequence begins on the next step.
				StartCoroutine(AI_Attack_2_Animation_1(i_aniIndex));
			}
			else if(_i_curAniIndex == 2 && UI_BossPart [i_aniIndex].gameObject.activeSelf){
				_i_curAniIndex = 1;
				_i_value *= -1;
			}
			else{
				UI_BossPart [i_aniIndex].spriteName = Str_name [_i_curAniIndex];
				_i_curAniIndex += 1 * _i_value;

				if(_i_curAniIndex < 0){
					UI_BossPart [i_aniIndex].gameObject.SetActive (false);
					AI_Attack_2_Fire(Trans_firePoint);
					break;
				}
			}
			yield return new WaitForSeconds (Time.deltaTime * 2f);

		}
		yield return null;
	}

	private IEnumerator AI_Attack_2_Animation_1(int i_aniIndex)
	{
		// Maps each main gun to its GunL_ or GunR_ overlay; any other index is used unchanged.
		if (i_aniIndex == (int)Boss1_Part.GunL) {
			i_aniIndex = (int)Boss1_Part.GunL_;
		} else if (i_aniIndex == (int)Boss1_Part.GunR) {
			i_aniIndex = (int)Boss1_Part.GunR_;
		}

		int _i_curAniIndex = 0;
		int _i_value = 1;
		while (is_play) {

			// Waits five frame-times per step, against two in the main animation, so the overlay
			// runs slower. It never fires.
			yield return new WaitForSeconds (Time.deltaTime * 5f);
			if(!UI_BossPart [i_aniIndex].gameObject.activeSelf){
				UI_BossPart [i_aniIndex].gameObject.SetActive (true);
			}
			else if(_i_curAniIndex == 2 && UI_BossPart [i_aniIndex].gameObject.activeSelf){
				_i_curAniIndex = 1;
				_i_value *= -1;
			}
			else{
				UI_BossPart [i_aniIndex].spriteName = Str_name [_i_curAniIndex];
				_i_curAniIndex += 1 * _i_value;

				if(_i_curAniIndex < 0){
					UI_BossPart [i_aniIndex].gameObject.SetActive (false);
					break;
				}
			}

		}
		yield return null;
	}

	private void AI_Attack_2_Fire(Transform Trans_firePoint)
	{
		Vector3 res = Trans_firePoint.InverseTransformPoint (GObj_target.transform.position);

		// atan2(x, y) is the target's angle from local up. Subtracting it from 180 and wrapping
		// keeps the result within -180..180. Examples: straight below (0, -10) gives 0, straight
		// above gives 180, and left (-10, 0) gives 270, wrapped to -90.
		float angle = 180 - Mathf.Atan2 (res.x, res.y) * Mathf.Rad2Deg;
		if (angle > 180)
			angle -= 360;
		
		CS_soundMaster.SoundCenter ((int)AudioState.EnemyAttack);

		CS_spawnMaster.Spawn ((int)EnemyType.EnemyMissile, Trans_firePoint.position, angle, Trans_this.parent);
		CS_spawnMaster.Spawn ((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint.position, 0f, Trans_this.parent);
	}
	void OnTriggerEnter(Collider other)
	{
		// This check does not test is_play, and it stops movement and attacks without dealing
		// damage.
		if(other.CompareTag("Wall") && other.name.Equals("Wall_Bottom")){
			is_play = false;
		}
		else if(is_play && other.CompareTag("Char_Missile")){
			HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
		}
		else if(is_play && other.CompareTag("Char_Bomb")){
			HP_Controller(CharBoomDamage);
		}
	}

	private void HP_Controller(int i_hitDamage)
	{
		i_enemyHP -= i_hitDamage;

		if(i_enemyHP <= 0){
			// Clearing is_play makes the turret ignore later hits, so the death score and the
			// death animation happen once.
			is_play = false;

			UI_BossPart [(int)Boss1_Part.Chain].gameObject.SetActive (false);
			UI_BossPart [(int)Boss1_Part.GunL].gameObject.SetActive (false);
			UI_BossPart [(int)Boss1_Part.GunR].gameObject.SetActive (false);
			UI_BossPart [(int)Boss1_Part.Body].gameObject.SetActive (false);
			UI_BossPart [(int)Boss1_Part.Wreck].gameObject.SetActive (true);
			UI_BossPart [(int)Boss1_Part.Bomb].gameObject.SetActive (true);
			if (UI_BossPart [(int)Boss1_Part.GunL_] != null)
				UI_BossPart [(int)Boss1_Part.GunL_].gameObject.SetActive (false);
			if (UI_BossPart [(int)Boss1_Part.GunR_] != null)
				UI_BossPart [(int)Boss1_Part.GunR_].gameObject.SetActive (false);

			//GetScoreCount -> Send
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Boss, (int)EnemyType.TypeScore_Die));
			StartCoroutine(DieAnimation());
		}
		else{
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Boss, (int)EnemyType.TypeScore_Hit));
			// Example: with max 180, HP 60 gives 0.33 and an effect delay of 0.33 s. At 0.20 or
			// below the delay keeps its last value. A turret dropped straight below 20% never
			// starts the damage effects.
			float _f_damagePercentage = (float)i_enemyHP / (float)i_enemyHPMax;

			if(_f_damagePercentage <= 0.20f){
			}
			else if(_f_damagePercentage <= 0.40f){
				f_damageEffectDelay = _f_damagePercentage;
				if(!is_damageEffect_1){
					is_damageEffect_1 = true;
					StartCoroutine(Hit_AnimationNo1());
				}
			}

			// The flag keeps flashes from overlapping.
			if(!is_hitAnimation){
				StartCoroutine(Hit_Animation());
			}

		}
	}

	/// <summary>
	/// Spawns an effect at each damage point in turn, waiting f_damageEffectDelay between them and
	/// four times that between rounds. Lower HP within the 20–40% band shortens the delay.
	/// </summary>
	private IEnumerator Hit_AnimationNo1()
	{
		int i = 0;
		while (is_play) {
			i = 0;
			while (i < Trans_damagePoints.Length) {
				CS_spawnMaster.EnemyBoomEffect ((int)BoomType.Damage_Enemy, Trans_damagePoints [i].position, Trans_this);
				yield return new WaitForSeconds(f_damageEffectDelay);
				i++;
			}
			yield return new WaitForSeconds(f_damageEffectDelay * 4f);
		}

	}
	private IEnumerator Hit_Animation()
	{
		is_hitAnimation = true;
		Hit_EffectAnimation (is_hitAnimation);
		// The parts stay green for ten frame-times.
		yield return new WaitForSeconds (Time.deltaTime * 10f);

		is_hitAnimation = false;
		Hit_EffectAnimation (is_hitAnimation);
		yield return null;
	}

	private IEnumerator DieAnimation()
	{
		CS_soundMaster.SoundCenter ((int)AudioState.EnemyDie_Boss);

		UI_BossPart [(int)Boss1_Part.Bomb].spriteName = Str_bossBoomName [0];
		// Each of the nine frames stays for ten frame-times, then the bomb sprite is hidden.
		for (int i = 0; i < Str_bossBoomName.Length; i++) {
			UI_BossPart [(int)Boss1_Part.Bomb].spriteName = Str_bossBoomName [i];
			yield return new WaitForSeconds (Time.deltaTime * 10f);
		}
		UI_BossPart [(int)Boss1_Part.Bomb].gameObject.SetActive (false);
		yield return null;
	}
}
