/*
 * Tracks hit points for the ship's box part and turns hits from player missiles and bombs into
 * damage, score and effects. BattleShip.Order calls Init, which resets colour, alpha, collider
 * size and HP for the given type. Each later hit runs HP_Controller until HP reaches zero. After
 * that, is_collider blocks further hits.
 */
using UnityEngine;

public class BattleShip_SubHit : Root_Common {

#region ScriptsInstance
	public SpawnCenter CS_spawnMaster; public SoundMaster CS_soundMaster;
#endregion ScriptsInstance

#region UILabel
	public UISprite UI_object;
#endregion UILabel

#region int
	public int i_enemyHPMax;
	public int i_enemyHP;
	public int i_myIndex;
#endregion int

#region bool
	public bool is_collider;
#endregion bool

#region ScriptsInstance
	BoxCollider Collider_hit;
#endregion ScriptsInstance

#region Init
	public void Init( int i_type ) {
		if( UI_object == null ) {
			UI_object 				= GetComponent<UISprite>();
		}	
		if( CS_spawnMaster == null ) {
			CS_spawnMaster			= GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		if( CS_soundMaster == null ) {
			CS_soundMaster			= GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
		}

		UI_object.color				= Color.white;
		UI_object.alpha				= 1f;

		is_collider					= true;

		if( Collider_hit == null ) {
			Collider_hit			= GetComponent<BoxCollider>();
		}
		// Type 2 gets a smaller 48 by 48 box; the 700 depth is the same for all types.
		if( i_type == 2 ) {
			Collider_hit.size		= new Vector3( 48f, 48f, 700f );
		} else {
			Collider_hit.size		= new Vector3( 54f, 62f, 700f );
		}
		

		// HP is read from the BattleShip enemy entry, so every type starts with the same maximum.
		i_enemyHPMax 				= CS_spawnMaster.HP_TypeOfEnemy ( ( int )EnemyType.BattleShip );
		i_enemyHP 					= i_enemyHPMax;
		i_myIndex					= i_type;	
	}
#endregion Init

#region OnTriggerEnter
	void OnTriggerEnter( Collider other ) {
		if( is_collider && other.CompareTag ("Char_Missile") ) {
			HP_Controller( other.GetComponent<CharMissile>().Check_AttackWeaponType(), other.transform.position );
		} else if( is_collider && other.CompareTag ("Char_Bomb") ) {
			// Bombs pass Vector3.zero as the position, which HP_Controller treats as no hit point,
			// so no damage effect is shown.
			HP_Controller( CharBoomDamage, Vector3.zero );
		}
	}
#endregion OnTriggerEnter

#region HP_Controller
	void HP_Controller( int i_hitDamage, Vector3 Vec3_hitPos ) {
		// HP may drop below zero; any value at or under zero counts as destroyed.
		i_enemyHP					-= i_hitDamage;
		if( i_enemyHP <= 0 ) {
			is_collider				= false;
			UI_object.alpha			= 0;
			
			CS_soundMaster.SoundCenter ( ( int )AudioState.EnemyDie_Chinook );

			// Explosion and land item are placed in the parent's space, so they follow the
			// moving ship.
			CS_spawnMaster.EnemyBoomEffect_Local ( ( int )BoomType.No4_Chinook, this.transform.localPosition, this.transform.parent );
			
			// Both the kill score and the hit score are read for enemy type 14: 0 selects the kill
			// score and TypeScore_Hit the hit score.
			CS_spawnMaster.Send_GetScore( CS_spawnMaster.Score_TypeOfEnemy ( 14 , 0 ) );
			// Type 2 drops its item where the box sits; the other types drop it at a fixed point,
			// (0, 50, 0), in the ship's space.
			if( i_myIndex == 2 ) {
				CS_spawnMaster.Spawn ( ( int )EnemyType.ItemsLand, this.transform.localPosition, ( float )SpawnCenter.DirectType.Left, this.transform.parent );
			} else {
				CS_spawnMaster.Spawn ( ( int )EnemyType.ItemsLand, new Vector3( 0, 50f, 0 ), ( float )SpawnCenter.DirectType.Left, this.transform.parent );
			}
		} else {
			CS_spawnMaster.Send_GetScore( CS_spawnMaster.Score_TypeOfEnemy ( 14 , ( int )EnemyType.TypeScore_Hit ) );

			if( Vec3_hitPos != Vector3.zero ) {
				CS_spawnMaster.EnemyBoomEffect ( ( int )BoomType.Damage_Object, Vec3_hitPos, this.transform.parent);
			}
		}
	}
#endregion HP_Controller

}
