using UnityEngine;
using System.Collections;

/// <summary>
/// Ground item. Star boxes (types 0 and 1) must first be shot, then touched. Life (2) and type 3
/// can be touched straight away.
/// </summary>
public class Items_Land : Root_Common {

	// 스폰 관리 스크립트
	private SpawnCenter CS_spawnMaster;
	private SoundMaster	CS_soundMaster;

	// UI 아이템 오브젝트
	private UISprite	UI_item;

	// 실행 체크
	private bool is_play;
	// 충돌체크
	private bool is_collider;
	// 터치체크
	private bool is_getItem;
	private int i_type;

	private Transform Trans_this;



	// Use this for initialization
	private void Awake() {
		
		Trans_this = transform;

		if (UI_item == null) {
			UI_item = Trans_this.GetChild(0).GetComponent<UISprite>();
		}
		if (CS_spawnMaster == null) {
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").
							GetComponent<SpawnCenter>();
		}
		if (CS_soundMaster == null) {
			CS_soundMaster = GameObject.FindWithTag("SoundMaster").
							 GetComponent<SoundMaster>();
		}
	}

	// 명령 수행
	public void Order(int i_itemType) {

		// z 재배치
		Trans_this.position = 
			XYZ(Trans_this.position.x, Trans_this.position.y, -5.85f);

		is_play = true;
		i_type = i_itemType;
		StartCoroutine(LandItem_Animation(i_itemType));
	}


	// 아이템이 떨어지는 애니메이션
	private IEnumerator LandItem_Animation(int i_itemType) {

		int _i_nameIndex = 0;

		// 그림 조절
		// 해당 아이템이 power아닌 보너스일경우
		if (i_itemType == 0) {
			UI_item.spriteName = "star_box_1";
		}
		else if (i_itemType == 1) {
			UI_item.spriteName = "star_box_2";
		}

		// 해당 아이템이 생명일 경우
		if (i_itemType == 2) {
			// Life has three frames and the rest have four; this value sizes the array and also
			// bounds the animation index.
			_i_nameIndex = 3;
		}
		// 보너스나 파워아이템일 경우
		else {
			_i_nameIndex = 4;
		}

		// 별아이템 그림이 겹쳐있을 경우 본래 위치로 돌림
		UI_item.transform.localPosition = 
			Vector3.zero;

		// Pooled reuse: is_getItem and is_collider are set per type below. For life, is_collider
		// is not set here and stays off until OnTriggerExit turns it on.
		string[] _Str_name = new string[_i_nameIndex];
		
		switch (i_itemType) {

			// 보너스 
			// 파워업
			// 별 이동하지 않는 값
			case 0:
			case 1:
			case 3:

				_Str_name[0] = "star_1";
				_Str_name[1] = "star_2";
				_Str_name[2] = "star_3";
				_Str_name[3] = "star_4";

				// 불변할 경우
				if (i_itemType == 3) {

					UI_item.spriteName = _Str_name[0];

					// 상호작용 가드와 사용 가드
					is_getItem = true;
					is_collider = true;
				}
				else {
					is_getItem = false;
				}

				break;

			// 생명
			case 2:

				_Str_name[0] = "life item_1";
				_Str_name[1] = "life item_2";
				_Str_name[2] = "life item_3";

				// 상호작용 가드와 사용 가드
				is_getItem = true;

				break;
		}

		int _i_aniIndex = 0;


		while (is_play) {

			// Until a star box is shot, the closed box sprite stays and the index does not
			// advance.
			if (is_getItem) {

				UI_item.spriteName = 
					_Str_name[_i_aniIndex];

				_i_aniIndex ++;

			}

			yield return new WaitForSeconds(Time.deltaTime * 5f);

			// The wrap check comes after the wait, so the index can reach _i_nameIndex only
			// briefly and is reset before the next array read.
			if (_i_aniIndex >= _i_nameIndex) {
				_i_aniIndex = 0;
			}

		}

		yield break;
	}


	// 충돌계
	private void OnTriggerEnter(Collider other) {
	
		// Z 벽
		// y 벽이 아래쪽 벽일 경우
		if (other.CompareTag("Wall") && 
			other.name == "Wall_Bottom") {

			Rest();
		}
		// 상호작용 가능하고, 사용 불가능 하고, 별 아이템일 경우
		else if (is_collider && !is_getItem) {

			// 캐릭터의 미사일 공격 혹은 폭격
			if (other.CompareTag("Char_Missile") || 
				other.CompareTag("Char_Bomb")) {

				// 상호작용 불가
				is_getItem = true;

				// 그림 이동
				UI_item.transform.localPosition = new Vector3(-3.5f, 4f,  0f);

				// 캐릭터의 미사일 공격일 경우
				if (other.CompareTag("Char_Missile")) {
					// Missiles are consumed on opening the box; bombs are not.
					other.GetComponent<CharMissile>().WeaponRest();
				}

				// 폭파 이펙트
				CS_spawnMaster.EnemyBoomEffect((int)BoomType.No2_Tank, Trans_this.position,
											   Trans_this.parent);
				// 폭파음
				CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Tank);

				CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.ItemsLand, 0));
			}
		}
		// 상호작용 가능하고, 사용 가능하고, 주인공일 경우
		else if (is_collider && is_getItem && other.CompareTag("Char")) {

			// 상호작용 음
			CS_soundMaster.SoundCenter((int)AudioState.GetItem);

			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.ItemsLand, 1));
			if (i_type == 2) {
				other.GetComponent<CharMove>().GetItem((int)ItemType.Life);
			}

			Rest();
		}
	}


	// 리턴
	private void Rest() {

		// 준비 해제
		// 사용 불가 혹은 대기 가드
		if (is_play) {
			is_play = false;
			is_collider = false;
		}

		CS_spawnMaster.Rest((int)EnemyType.ItemsLand, gameObject);
	}

	// 처음 트리거 외 에 드는 통로 (=벽이 아닌 바닥)
	private void OnTriggerExit(Collider other) {

		// 준비 수행
		if (!is_collider && 
			other.CompareTag("Wall")) {
			
			is_collider = true;
		}
	}


}
