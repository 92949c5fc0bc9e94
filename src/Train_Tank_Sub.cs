using UnityEngine;

public class Train_Tank_Sub : MonoBehaviour {
	private Train_Tank CS_TrainTank;

	private bool is_collider;
	private int i_myHP;
	public int i_myIndex;

	//초기화 함수
	public void Init(int i_index) {
		if(CS_TrainTank==null) {
			// Assumes the tank sits two levels above this mount in the hierarchy.
			CS_TrainTank = transform.parent.parent.GetComponent<Train_Tank>();
		}
		i_myIndex = i_index;
		// With HP 2 and a check for below zero, the mount breaks once 3 damage has been taken.
		i_myHP = 2;
		is_collider = false;
	}

	//왼/오른 쪽 box 들어오거나 나갔을 때 처리하는 곳
	public void Set_colliderState(bool is_state) {
		is_collider = is_state;
	}

	//충돌처리 : 트리거 이벤트 처리 함수 콜리젼
	void OnTriggerEnter (Collider other) {
		//무기 충돌체 감지 시 통신처리
		if(is_collider && other.CompareTag("Char_Missile")) {
			SubHP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
		} else if(is_collider && other.CompareTag("Char_Bomb")) {
			SubHP_Controller(1);
		}
	}

	//sub hp 제어 함수
	private void SubHP_Controller (int i_hitDamage) {
		i_myHP = (i_myHP - i_hitDamage);

		// Every mount hit also damages the main body by the same amount.
		CS_TrainTank.HP_Controller(i_hitDamage);

		//sub HP 가 없을 경우 : 파괴점 세팅 후 본인 비활성화
		if(i_myHP<0) {
			is_collider = false;
			CS_TrainTank.LRWeapones_Manager(i_myIndex);
		}
	}
}
