/*
 * Runs a flying pickup handed out by SpawnCenter. Order sets up physics, picks an item type from
 * the character's current item state, then starts two coroutines that run side by side.
 * ItemAnimation loops the sprite frames and, for weapon types, steps through types 1 to 4. Move
 * drifts the pickup near its local origin, spirals it outward and finally calls Rest. Both
 * coroutines and the trigger share is_play and i_itemType, so touching the character grants
 * whatever type is showing at that moment.
 */
using UnityEngine;
using System.Collections;

public class Items_Air : Root_Common {

	// UI 오브젝트들
	public UISprite[] UI_ItemsAir;

	// 스폰 관리 스크립트
	private SpawnCenter CS_spawnMaster;
	private CharMove	CS_charMove;

	/// <summary>
	/// Rows are item types 0 to 5; columns are the four animation frames of each type.
	/// </summary>
	private string[,] Str_ItemNames;
	/// <summary>
	/// Indexed by the shadow index chosen in ItemAnimation: 0 for type 0, 2 for type 5 and 1 for
	/// types 1 to 4.
	/// </summary>
	private string[] Str_ItemShadowNames;

	/// <summary>
	/// Read at contact time in OnTriggerEnter, so it always holds the type currently displayed,
	/// which ItemAnimation may change while the item is live.
	/// </summary>
	private int i_itemType;

	private bool is_play;

	// Transform
	private Transform Trans_this;


	public void Order(Vector3 Vec3_startPos) {

		if (Trans_this == null) {
			Trans_this = transform;
		}
		
		Trans_this.localScale = Vector3.one * 1f;

		// z 재배치
		Trans_this.position = 
			XYZ(Trans_this.position.x, Trans_this.position.y, -6.4f);

		if (CS_spawnMaster == null) {
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").
							GetComponent<SpawnCenter>();
		}
		
		// 강체 없을 시 생성
		if (rigidbody == null)	{
			gameObject.AddComponent<Rigidbody>();
		}

		// 중력 사용 시 끄기
		if (rigidbody.useGravity) {
			rigidbody.useGravity = false;
		}

		if (CS_charMove == null) {
			CS_charMove = GameObject.FindWithTag("Char").
						  GetComponent<CharMove>();
		}


		is_play = true;
		
		Init_Setting();
		Init_ItemType();

		// Types 0 and 5 keep their type for the item's life; any other type is a weapon that
		// ItemAnimation cycles.
		bool is_weapon = false;
		if (i_itemType != 0 && i_itemType != 5) {
			is_weapon = true;
		}

		StartCoroutine(ItemAnimation(is_weapon));
		StartCoroutine(Move());
	}

	private void Init_ItemType() {

		// An x of zero gives type 5. Otherwise y selects the type: 0 gives 5, 1 gives 0 and 2
		// gives iRand(1, 4). Any other y leaves i_itemType as it was left by this object's
		// previous use.
		Vector2 temp = CS_charMove.SendCurItemIndex();

		if (temp.x == 0f) {

			// 해당 무기의 경우 별 아이템
			i_itemType = 5;
		}
		else {

			switch ((int)temp.y) {

				// 폭탄
				case 0:
					i_itemType = 5;
					break;

				// 비행기 공격
				case 1:
					i_itemType = 0;
					break;

				// 미사일
				case 2:
					i_itemType = iRand(1, 4);
					break;

				default:
					break;
			}
		}
	}


	// 초기 설정 조절
	private void Init_Setting() {

		// 이미지 조정
		Str_ItemNames = new string[6, 4];

		Str_ItemNames[0, 0] = "boom_item_1";
		Str_ItemNames[0, 1] = "boom_item_2";
		Str_ItemNames[0, 2] = "boom_item_3";
		Str_ItemNames[0, 3] = "boom_item_4";

		Str_ItemNames[1, 0] = "fire_item_1";
		Str_ItemNames[1, 1] = "fire_item_2";
		Str_ItemNames[1, 2] = "fire_item_3";
		Str_ItemNames[1, 3] = "fire_item_4";

		Str_ItemNames[2, 0] = "fire_item_5";
		Str_ItemNames[2, 1] = "fire_item_6";
		Str_ItemNames[2, 2] = "fire_item_7";
		Str_ItemNames[2, 3] = "fire_item_8";

		Str_ItemNames[3, 0] = "fire_item_9";
		Str_ItemNames[3, 1] = "fire_item_10";
		Str_ItemNames[3, 2] = "fire_item_11";
		Str_ItemNames[3, 3] = "fire_item_12";

		Str_ItemNames[4, 0] = "fire_item_13";
		Str_ItemNames[4, 1] = "fire_item_14";
		Str_ItemNames[4, 2] = "fire_item_15";
		Str_ItemNames[4, 3] = "fire_item_16";

		Str_ItemNames[5, 0] = "power_item_1";
		Str_ItemNames[5, 1] = "power_item_2";
		Str_ItemNames[5, 2] = "power_item_3";
		Str_ItemNames[5, 3] = "power_item_4";


		Str_ItemShadowNames = new string[3];
		Str_ItemShadowNames[0] = "boom_item_shadow";
		Str_ItemShadowNames[1] = "fire_item_shadow";
		Str_ItemShadowNames[2] = "power_item_shadow";
	}


	private IEnumerator ItemAnimation(bool is_weapon) {

		int _i_index = 0;
		int _i_changeIndex = 0;
		int _i_shadowIndex = 0;

		UI_ItemsAir[0].spriteName = 
			Str_ItemNames[i_itemType, _i_index];

		if (i_itemType == 0) {
			_i_shadowIndex = i_itemType;
		}
		else if (i_itemType == 5) {
			_i_shadowIndex = 2;
		}
		else {
			_i_shadowIndex = 1;
		}

		UI_ItemsAir[1].spriteName = 
			Str_ItemShadowNames[_i_shadowIndex];

		while (is_play) {

			UI_ItemsAir[0].spriteName = 
				Str_ItemNames[i_itemType, _i_index];
			_i_index++;

			// Each wrap of the four frames counts one cycle for weapons. After 11 wraps, or 44
			// frames, the type steps up and rolls from 4 back to 1, giving 1, 2, 3, 4, 1 and so
			// on. The shadow is set only once because types 1 to 4 share shadow index 1.
			if (_i_index > 3) {
				_i_index = 0;

				// 무기 체크
				if (is_weapon) {
					_i_changeIndex++;
				}
			}

			// 변경
			if (_i_changeIndex > 10) {
				i_itemType++;
				
				// 복귀
				if (i_itemType > 4) {
					i_itemType = 1;
				}
				_i_changeIndex = 0;
			}

			yield return new WaitForSeconds(Time.deltaTime * 2f);
		}
	}
	

	private IEnumerator Move() {

		// The two legs run in order, and Rest is reached here only if the spiral finishes before a
		// trigger ends the item.
		yield return StartCoroutine(ToWardZeroPoint());
		yield return StartCoroutine(MoveAnimation());

		Rest();
	}

	private IEnumerator ToWardZeroPoint() {

		// The target is a random point within 0.1 units of the local origin in x and y, at the
		// inherited z.
		Vector3 _Vec3_StartPos = 
			XYZ(Random.Range(-0.1f, 0.1f), 
				Random.Range(-0.1f, 0.1f), z);

		Trans_this.localPosition = 
			XYZ(Trans_this.localPosition.x, Trans_this.localPosition.y, z);

		while (true) {

			Trans_this.localPosition =
				Vector3.MoveTowards(Trans_this.localPosition, 
								 _Vec3_StartPos,
								 Time.deltaTime * 50f);

			// Exact equality is reached because Vector3.MoveTowards returns the target itself once
			// it lies within one step of 50 units per second times the frame time.
			if (Trans_this.localPosition == _Vec3_StartPos) {
				break;
			}
			yield return null;
		}
	}

	private IEnumerator MoveAnimation() {

		int _i_baseValue = 25;
		int _i_moveIndex = 1;
		int _i_direction = 3;


		// 19 legs; each leg is 25 times its index long, so 25, 50, ... up to 475 units, and the
		// direction cycles up, right, down, left.
		while (_i_moveIndex < 20) {

			// 방향 전환
			if (_i_direction == 0) {
				_i_direction = 1;
			}
			else if (_i_direction == 1) {
				_i_direction = 2;
			}
			else if (_i_direction == 2) {
				_i_direction = 3;
			}
			else {
				_i_direction = 0;
			}

			yield return StartCoroutine(Move(_i_direction, 
							     (_i_baseValue * _i_moveIndex)));

			_i_moveIndex++;
		}
	}

	private IEnumerator Move(int i_direction, int i_distance) {

		// Each leg starts where the previous one ended, so the offsets accumulate into a square
		// spiral around the start point.
		Vector3 _Vec3_startPos = Trans_this.localPosition;
		Vector3 _Vec3_arrivePos = _Vec3_startPos;

		switch (i_direction) {

			// 상 -> 하
			case 0:
				_Vec3_arrivePos += Vector3.up * i_distance;
				break;
	
			// 좌 -> 우
			case 1:
				_Vec3_arrivePos += Vector3.right * i_distance;
				break;
				
			// 하 -> 상
			case 2:
				_Vec3_arrivePos += Vector3.down * i_distance;
				break;
			// 우 -> 좌
			case 3:
				_Vec3_arrivePos += Vector3.left * i_distance;
				break;
		}

		_Vec3_arrivePos = XYZ(_Vec3_arrivePos.x, 
							  _Vec3_arrivePos.y, z);

		while (true) {

			Trans_this.localPosition =
				Vector3.MoveTowards(Trans_this.localPosition, 
								 _Vec3_arrivePos,
								 Time.deltaTime * 50f);

			if (Trans_this.localPosition == _Vec3_arrivePos) {
				break;
			}
			yield return null;
		}

	}



	// 충돌계
	private void OnDestroy() {
	
		// OnTriggerEnter 호출을 방지하기 위한 가드
		is_play = false;
	}

	private void OnDisable() {
	
		// OnTriggerEnter 호출을 방지하기 위한 가드
		is_play = false;
	}


	
	private void OnTriggerEnter(Collider other) {

		// Every Wall-tagged trigger except Wall_Top ends the item, so the pickup can cross the top
		// wall and keep moving.
		if (other.CompareTag("Wall") && 
			other.name != "Wall_Top") {
			Rest();
		}
		else if(other.CompareTag("Char")) {

			// 캐릭터 플러스 연산
			CS_charMove.GetItem(i_itemType);
			// The score request passes 0 as its second argument, after the character has received
			// the type shown at the moment of contact.
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.ItemsAir, 0));

			Rest();
		}
	}


	// 리턴
	private void Rest() {
		
		// 무조건 끄기
		is_play = false;

		CS_spawnMaster.Rest((int)EnemyType.ItemsAir, gameObject);
	}
}
