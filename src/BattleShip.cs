/*
 * Sets up and moves down a ship built from a body sprite and a box sprite. A spawner calls Order
 * with a type index from 0 to 2. Order lays out and names both sprites and initialises the box's
 * hit handler. It then spawns turrets (and, for types 0 and 1, a land item) with the ship's
 * transform, and starts the downward move. The ship hands itself back to SpawnCenter when it
 * touches the bottom wall.
 */
using UnityEngine;
using System.Collections;

public class BattleShip : Root_Common {
#region enum
	public enum BShip_Part { Body, Box, }
#endregion enum

	/// <summary>
	/// Indexed by BShip_Part: element 0 is the body sprite, element 1 the box sprite that carries
	/// BattleShip_SubHit.
	/// </summary>
	public UISprite[] UI_battleShipPart;

	public Vector3[] InputVec3_subSpawnTurretPos;

#region ScriptsInstance
	SpawnCenter CS_spawnMaster;
	SoundMaster CS_soundMaster;
#endregion ScriptsInstance

#region bool
	bool is_play;
#endregion bool

#region int
	int i_myTypeIndex;
#endregion int
	
#region Vector3
	 Vector3[ , ] Vec3_subSpawnTurretPos;
#endregion Vector3
	
#region string
	string[ , ] Str_name;
#endregion string

#region Awake
	void Awake() {
		// Row 0 serves types 0 and 1, row 1 serves type 2. Row 1 fills only three slots, so its
		// fourth stays Vector3.zero and stops the turret loop after three spawns.
		Vec3_subSpawnTurretPos 		= new Vector3[2, 5];
		Vec3_subSpawnTurretPos[0,0] = XYZ(  -16f,   -64f,  0f ); Vec3_subSpawnTurretPos[0,1] = XYZ(   16f,   -64f,  0f ); 
		Vec3_subSpawnTurretPos[0,2] = XYZ( 0.6f,   -32f,  0f ); Vec3_subSpawnTurretPos[0,3] = XYZ( 0.6f, 0f, 0f ); Vec3_subSpawnTurretPos[0,4] = XYZ( 0.8f, 135f, 0f); 

		Vec3_subSpawnTurretPos[1,0] = XYZ(   -7f,   -23f,  0f ); Vec3_subSpawnTurretPos[1,1] = XYZ(    9f,  58f,  0f ); Vec3_subSpawnTurretPos[1,2] = XYZ( -23f,   58f,  0f );

		// Indexed [type, BShip_Part], so the type passed to Order must be 0, 1 or 2.
		Str_name					= new string[3,2];
		Str_name[0,0] 				= "battleship1_body"; 
		Str_name[0,1] 				= "battleship1_box";
		Str_name[1,0] 				= "battleship2_body"; 
		Str_name[1,1] 				= "battleship2_box";
		Str_name[2,0] 				= "warship1_body"; 
		Str_name[2,1] 				= "warship1_box";
	}
#endregion Awake

#region Order
	public void Order( int i_type ) {
		this.transform.position		= XYZ( this.transform.position.x, this.transform.position.y, -5.6f );

		// The lookups run only while the references are empty, so later calls reuse them.
		if( CS_spawnMaster == null ) {
			CS_spawnMaster 				= GameObject.FindWithTag( "SpawnCenter" ).GetComponent<SpawnCenter>();
		}
		if( CS_soundMaster == null ) {
			CS_soundMaster				= GameObject.FindWithTag ( "SoundMaster" ).GetComponent<SoundMaster>();
		}

		is_play							= true;

		i_myTypeIndex					= i_type;

		Init( i_type );

		// The box gets the same type, so its collider size and where it drops its item match this
		// layout.
		UI_battleShipPart[( int )BShip_Part.Box].GetComponent<BattleShip_SubHit>().Init( i_type );
		SubSpawnTurret ();
		StartCoroutine ( Move() );
	}
#endregion Order

#region Init
	void Init( int i_type ) {
		if( i_type == 2) {
			UI_battleShipPart[(int)BShip_Part.Body].transform.localPosition = Vector3.zero;
			UI_battleShipPart[(int)BShip_Part.Box].transform.localPosition = XYZ( -7.5f, 19f, 0f );
		} else {
			UI_battleShipPart[(int)BShip_Part.Body].transform.localPosition = XYZ( 12f, 0, 0f );
			UI_battleShipPart[(int)BShip_Part.Box].transform.localPosition = XYZ( 0, 59f, 0f );
		}
		UI_battleShipPart[(int)BShip_Part.Box].spriteName = Str_name[i_type, ( int )BShip_Part.Box];
		UI_battleShipPart[(int)BShip_Part.Body].spriteName = Str_name[i_type, ( int )BShip_Part.Body];
	}
#endregion Init

#region SubSpawnTurret
	void SubSpawnTurret() {
		int i_changeMemberIndex		= 0;
		if( i_myTypeIndex == 2 ) {
			i_changeMemberIndex			= 1;
		}
		// Up to four turret slots; slot 4 of row 0 is the position of the extra land item.
		int i_max					= 4;
		for( int i = 0; i < i_max; i++  ) {
			// A zero entry marks the end of a row; all four turret slots of row 0 are set, so
			// types 0 and 1 get four turrets.
			if( Vec3_subSpawnTurretPos[i_changeMemberIndex,i] == Vector3.zero ) {
				break;
			}
			// The ship's type goes in as the float argument, together with the ship's transform.
			CS_spawnMaster.Spawn ( ( int )EnemyType.ESub_Turret, Vec3_subSpawnTurretPos[i_changeMemberIndex,i], ( float )i_myTypeIndex, this.transform );
		}

		if( i_changeMemberIndex == 0 ) {
			int _i_motionIndex = 0;
			// Type 0 gets motion index 1 for the land item, type 1 gets 0; type 2 spawns none
			// here.
			if( i_myTypeIndex == 0 ) {
				_i_motionIndex = 1;
			}
			CS_spawnMaster.Spawn ( ( int )EnemyType.ItemsLand, Vec3_subSpawnTurretPos[i_changeMemberIndex,i_max], ( float )_i_motionIndex, this.transform );
		} 
	}
#endregion SubSpawnTurret

#region Move
	/// <summary>
	/// Moves down 30 local units per second, scaled by frame time, until is_play turns false.
	/// </summary>
	IEnumerator Move() {	
		float _f_speed 		= 30f;
		Transform _Trans_this = this.transform;
		while( is_play ) {
			_Trans_this.localPosition += Vector3.down * Time.deltaTime * _f_speed;

			yield return null;
		}
	}
#endregion Move

#region OnTriggerEnter
	void OnTriggerEnter( Collider other ) {
		if( other.CompareTag ( "Wall" ) ) {
			if( other.name.Equals ( "Wall_Bottom" ) ) {
				// Only the wall named Wall_Bottom ends the ship; touching any other Wall leaves it
				// moving.
				CS_spawnMaster.Rest( ( int )EnemyType.BattleShip, this.gameObject );
			}
		}
	}
#endregion OnTriggerEnter

}
