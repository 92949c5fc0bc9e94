/*
 * A destructible background sprite that reacts to player missiles and bombs. Awake caches the
 * spawn center and the sprite, and records the starting sprite name; Init restores that sprite and
 * state for reuse and gives control-room objects hit points from the spawn center. Hits count only
 * after is_collider is armed. Plain objects explode on the first hit, while control-room objects
 * lose hit points in HP_Controller and explode at zero or below. An explosion awards score, plays
 * an effect, swaps or hides the sprite and spawns an item.
 */
using UnityEngine;

public class BGObjectAction : Root_Common
{
	public Transform Trans_BoomPos = null;
	public string Str_initName = null;
	
	public bool is_mapObject = false;
	public bool is_collider = false;
	public bool is_used = false;
	public bool is_controlRoomObject = false;
	
	private SpawnCenter CS_spawnMaster = null;
	private UISprite UI_object = null;
	
	private int i_objectHPMax = 0;
	private int i_objectHP = 0;
	
	private Transform Trans_this = null;
	
	
	void Awake () // 처음 생성될때 한번만 실행해야함
	{
		Trans_this = transform;
		
		if(CS_spawnMaster == null)
		{
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		if(UI_object == null)
		{
			UI_object = GetComponent<UISprite>();
		}
		
		is_collider = false;
		is_used = false;
		
		// The intact sprite name is captured here, before BoomState_Action can swap it, so Init
		// can restore it later.
		Str_initName = UI_object.spriteName.ToString();
	}
	
	public void Init() // 재사용을 위한 초기화함
	{
		if(UI_object.gameObject.activeSelf == false)
		{
			UI_object.gameObject.SetActive(true);
		}
		
		UI_object.spriteName = Str_initName;
		
		is_collider = false;
		is_used = false;
		
		if(is_controlRoomObject == true)
		{
			i_objectHPMax = CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.BattleShip);
		}
		else
		{
			// Plain objects never reach HP_Controller because they explode on the first hit, so a
			// zero maximum is harmless.
			i_objectHPMax = 0;
		}
		
		i_objectHP = i_objectHPMax;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if((is_collider == true) && (other.CompareTag("Char_Missile") == true))
		{
			if(is_controlRoomObject == false) // 보통의 건물 타입
			{
				ThisState_Boom();
			}
			else // 관제실 타입
			{
				HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType(), other.transform.position);
			}
		}
		else if((is_collider == true) && (other.CompareTag("Char_Bomb") == true))
		{
			if(is_controlRoomObject == false) // 보통의 건물 타입
			{
				ThisState_Boom();
			}
			else // 관제실 타입
			{
				// Bomb hits pass Vector3.zero, which HP_Controller treats as "no position", so no
				// damage effect plays.
				HP_Controller(CharBoomDamage, Vector3.zero);
			}
		}
		else if((is_used == true) && (other.CompareTag("Wall") == true) && 
			(other.name == "Wall_Bottom"))
		{
			// Clearing is_used lets the next exit from a Wall trigger arm is_collider again.
			is_used = false;
		}
	}
	
	private void HP_Controller(int i_hitDamage, Vector3 Vec3_hitPos) // 관제실 타입의 체력 감소 기능 함수
	{
		i_objectHP -= i_hitDamage;
		
		if(i_objectHP <= 0)
		{
			ThisState_Boom();
		}
		else
		{
			CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy(14, (int)EnemyType.TypeScore_Hit));
			
			if(Vec3_hitPos != Vector3.zero)
			{
				CS_spawnMaster.EnemyBoomEffect((int)BoomType.Damage_Object, Vec3_hitPos, Trans_this.parent.parent);
			}
		}
	}
	
	private void ThisState_Boom()
	{
		CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy(14, 0));
		
		// Disarming first makes any later missile or bomb contact be ignored until the object is
		// armed again.
		is_collider = false;
		is_used = true;
		
		Vector3 vec3 = Vector3.zero;
			
		if(Trans_BoomPos != null)
		{
			vec3 = Trans_BoomPos.position;
		}
		else
		{
			vec3 = Trans_this.position;
		}
		
		if(is_mapObject == true)
		{
			CS_spawnMaster.EnemyBoomEffect((int)BoomType.No4_Chinook, vec3, Trans_this.parent.parent);
		}
		else
		{
			CS_spawnMaster.EnemyBoomEffect((int)BoomType.No2_Tank, vec3, Trans_this.parent.parent);
		}
		
		BoomState_Action();
	}
	
	private void BoomState_Action()
	{
		if(UI_object == null) return;
		
		if(Str_initName == "map1_e")
		{
			UI_object.spriteName = "map1_e_2";
		}
		else if(Str_initName == "map4_g")
		{
			UI_object.spriteName = "map4_g2";
		}
		else if(Str_initName == "map5_a")
		{
			UI_object.spriteName = "map5_a2";
		}
		else if(Str_initName == "map5_f")
		{
			UI_object.spriteName = "map5_f2";
		}
		else if(Str_initName == "map5_h")
		{
			UI_object.spriteName = "map5_h2";
		}
		else
		{
			UI_object.gameObject.SetActive(false);
		}
		
		Vector3 vec3 = Vector3.zero;
			
		if(Trans_BoomPos != null)
		{
			// The local position is paired with Trans_this.parent in Spawn, unlike the world
			// position used for the effect in ThisState_Boom.
			vec3 = Trans_BoomPos.localPosition;
		}
		else
		{
			vec3 = Trans_this.localPosition;
		}
		
		CS_spawnMaster.Spawn((int)EnemyType.ItemsLand, vec3,
			3.0f, Trans_this.parent);
	}
	
	void OnTriggerExit(Collider other)
	{
		// Arming happens only for an unused, disarmed object as it leaves a Wall trigger, so hits
		// are ignored until then.
		if((is_used == false) && (is_collider == false) && (other.CompareTag("Wall") == true))
		{
			is_collider = true;
		}
	}
}
