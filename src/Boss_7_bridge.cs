/*
 * Manages a breakable bridge sprite between two stage-7 bosses. Order resets the state and
 * attaches the bridge to the first boss. Character missiles and bombs then lower its HP: the
 * sprite changes at half HP and the bridge explodes at zero. Stage7BossState records which boss
 * died. If the first boss dies while the second lives, the bridge moves under the second boss and
 * breaks after a delay. If the second boss dies first, the bridge breaks where it is. Each
 * explosion is spawned through SpawnCenter at the bridge's local position under its current
 * parent.
 */
using UnityEngine;
using System.Collections;

public class Boss_7_bridge : Root_Common
{
	public UISprite UI_bridge;
	public Transform[] Trans_boss;

	public int i_bridgeHP;
	public int i_bridgeHPMax;
	public bool is_play;
	public bool[] is_bossState;

	public float f_HPPercentage;
	public bool is_half;

	private Transform Trans_this;

	private void Awake()
	{
		Trans_this = transform;
		// With a maximum of 18, the half-HP sprite swap happens at HP 9 or below (9 / 18 = 0.5).
		i_bridgeHPMax = 18;

		i_bridgeHP = i_bridgeHPMax;
		f_HPPercentage = (float)i_bridgeHP / (float)i_bridgeHPMax;
		// Index 0 is set when Stage7BossState gets true, index 1 when it gets false.
		is_bossState = new bool[2];
	}
	public void Order()
	{
		if (Trans_this == null) {
			Trans_this = transform;
		}
		is_play = true;
		is_bossState [0] = false;
		is_bossState [1] = false;
		is_half = false;

		UI_bridge.gameObject.SetActive (true);
		// Parenting makes the bridge follow that boss; ChangePointGoLEFT moves it under the second
		// boss.
		Trans_this.parent = Trans_boss[0];
		UI_bridge.spriteName = "boss7_connection2";
	}
	public void Stage7BossState(bool is_dieType)
	{
		if(is_dieType){
			is_bossState [0] = true;
			if(is_play && !is_bossState[1]){
				ChangePointGoLEFT ();
			}
			Debug.Log("Boss1 die");
		}
		else{
			is_bossState [1] = true;
			if(is_play && !is_bossState[0]){
				StartCoroutine(AutoBoom());
			}
			Debug.Log("Boss2 die");
		}
		// When both flags are set, the code here only logs.
		if (is_bossState [0] && is_bossState [1]) {
			//success
			Debug.Log("Stage Clear");
		}
	}
	public void ChangePointGoLEFT()
	{
		Trans_this.parent = Trans_boss[1];
		StartCoroutine(AutoBoom());
	}
	private IEnumerator AutoBoom()
	{
		// The bridge is breaking: it takes no more hits, so it cannot be shot down a second time.
		is_play = false;
		yield return new WaitForSeconds(1f);
		UI_bridge.spriteName = "boss7_connection1";
		yield return new WaitForSeconds (0.7f);
		UI_bridge.gameObject.SetActive (false);

		SpawnCenter CS_spawnMaster = GameObject.FindWithTag ("SpawnCenter").GetComponent<SpawnCenter> ();
		CS_spawnMaster.EnemyBoomEffect_Local ((int)BoomType.No2_Tank, Trans_this.localPosition, Trans_this.parent);

		yield return null;
	}
	void OnTriggerEnter(Collider other)
	{
		if(is_play && other.CompareTag("Char_Missile")){
			HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
		}
		else if(is_play && other.CompareTag("Char_Bomb")){
			HP_Controller(CharBoomDamage);
		}
	}
	private void HP_Controller(int i_hitDamage)
	{
		i_bridgeHP -= i_hitDamage;

		if(i_bridgeHP <= 0){
			is_play = false;
			UI_bridge.gameObject.SetActive (false);
			SpawnCenter CS_spawnMaster = GameObject.FindWithTag ("SpawnCenter").GetComponent<SpawnCenter> ();
			CS_spawnMaster.EnemyBoomEffect_Local ((int)BoomType.No2_Tank, Trans_this.localPosition, Trans_this.parent);
		}
		else{
			f_HPPercentage = (float)i_bridgeHP / (float)i_bridgeHPMax;
			// is_half limits the swap to once. Example: 18 HP hit for 10 leaves 8, and 8 / 18 ≈
			// 0.44 triggers the swap.
			if(!is_half && f_HPPercentage <= 0.5f){
				is_half = true;
				UI_bridge.spriteName = "boss7_connection1";
			}
		}

	}
}
