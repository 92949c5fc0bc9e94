/*
 * Drives the player craft: it reads the first touch each frame, turns finger drags into clamped
 * movement and a left or right lean state, and plays sprite animations through coroutines.
 * Set_CharState starts takeoff or landing. Takeoff ends by turning on input and fire, then
 * launching the Attack and CharAnimation loops, which run while is_play stays true. Shots come
 * from a pool of 100 missile objects, and how many slots are free decides whether they fire.
 * GetItem, WeaponType and WeaponLV change the weapon kind and level that Shoot uses. Player_Die
 * and Player_Revival reset them and run a return slide that clears is_die last.
 */
using UnityEngine;
using System.Collections;

public class CharMove : Root_Common 
{
	/// <summary>
	/// Index 0 shows the craft's frames and index 1 its shadow, which the takeoff and landing
	/// animation also slides.
	/// </summary>
	public UISprite[]	UI_Char;

	/// <summary>
	/// Scales a drag delta as a percentage: with 40, a 50-pixel drag gives a 20-unit move target.
	/// </summary>
	public float 		f_touchPercentage;
	/// <summary>
	/// Lerp factor toward the move target on each drag step; 1 jumps to the target, 0.5 covers half
	/// the distance.
	/// </summary>
	public float		f_conversionRate;
	
	public CharState curCharState;
	/// <summary>
	/// Static, so a value set through Setting_MoveMaxPoint is shared by every instance; it bounds x
	/// to the range from minus the value to plus the value.
	/// </summary>
	public static int			i_moveMaxPoint;
	
	private UIManager		CS_uiMaster;
	private MapController 	CS_mapMaster;
	private SpawnCenter 	CS_spawnMaster;
	private SoundMaster 	CS_soundMaster;
	
	private Transform		Trans_this;
	
	private bool		is_play;
	private bool		is_fire;
	private bool		is_input;
	private bool		is_die;
	private bool 		is_charMove_;
	private bool		is_firstTouchUI;
	
	private bool		is_bomb;
	private bool		is_invincible;
	/// <summary>
	/// Seconds since the lean direction last changed, growing only during drag steps until it
	/// reaches at least 1; under 0.6, CharAnimation shows the lighter lean row.
	/// </summary>
	float				f_animationTime;
	private float		f_TimeScale;
	
	Vector2			View_touchPos;
	Vector2			View_touchStartPos;
	Vector2			View_btweenInputAndChar;
	Vector2			View_test_pos;
	Vector2			View_test_FinishPos;
	
	private int			i_weaponType;
	private int			i_weaponMaxCount;
	private int			i_attackLV;
	private int			i_itemType;
	
	/// <summary>
	/// Seven rows of three frames: rows 0-4 follow the CharState values, and rows 5 and 6 are used
	/// by the takeoff and landing animation.
	/// </summary>
	private string[,]	Str_name;
	/// <summary>
	/// One shadow sprite per CharState row.
	/// </summary>
	private string[]	Str_shadowName;
	
	public Memory_Pool			WeaponPool;
	public CharBomb				CS_bomb;
	
	public Transform 			Trans_bombPos;
	public Transform 			Trans_AttackObject;


	void Awake()
	{
		Screen.sleepTimeout	= SleepTimeout.NeverSleep;

		Trans_this	= transform;
		
		// Must follow the Trans_this assignment, since the pool parents its copies under
		// Trans_this.parent.
		Init_Weapons();
		
		// Each manager is looked up by tag only when it is not already set.
		if( CS_uiMaster == null )
		{
			CS_uiMaster		= GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
		}
		
		if( CS_mapMaster == null )
		{
			CS_mapMaster	= GameObject.FindWithTag("MapMaster").GetComponent<MapController>();
		}

		if( CS_soundMaster == null )
		{
			CS_soundMaster	= GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
		}
		
		if( CS_spawnMaster == null )
		{
			CS_spawnMaster	= GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
		}
		
		Trans_bombPos.localPosition		= Vector3.zero;
				
		is_play			= false;
		is_fire			= false;
		is_input		= true;
		is_firstTouchUI	= false;
		is_die			= false;
		// is_bomb true blocks Bomb until takeoff, the respawn sequence or Set_BoomState(false)
		// clears it.
		is_bomb			= true;
		
		View_touchPos			= View_touchStartPos = Vector2.zero;
		
		i_attackLV		= 0;
		i_weaponType	= 0;
		// WeaponType cycles i_weaponType from 0 up to one below this value.
		i_weaponMaxCount= 4;
		
		Str_name			= new string [ 7 , 3 ];
		
		Str_name[0,0]		= "cobra1_1";
		Str_name[0,1]		= "cobra1_2";
		Str_name[0,2]		= "cobra1_3";
		
		Str_name[1,0]		= "cobra1_4";
		Str_name[1,1]		= "cobra1_5";
		Str_name[1,2]		= "cobra1_6";
		
		Str_name[2,0]		= "cobra1_7";
		Str_name[2,1]		= "cobra1_8";
		Str_name[2,2]		= "cobra1_9";
		
		Str_name[3,0]		= "cobra1_10";
		Str_name[3,1]		= "cobra1_11";
		Str_name[3,2]		= "cobra1_12";
		
		Str_name[4,0]		= "cobra1_13";
		Str_name[4,1]		= "cobra1_14";
		Str_name[4,2]		= "cobra1_15";
		
		Str_name[5,0]		= "cobra1_up_1";
		Str_name[5,1]		= "cobra1_up_2";
		Str_name[5,2]		= "cobra1_up_3";
		
		Str_name[6,0]		= "cobra1_up_4";
		Str_name[6,1]		= "cobra1_up_5";
		Str_name[6,2]		= "cobra1_up_6";
		
		Str_shadowName		= new string [ 5 ];
		
		Str_shadowName[0]	= "cobra1_shadow_1";
		Str_shadowName[1]	= "cobra1_shadow_2";
		Str_shadowName[2]	= "cobra1_shadow_3";
		Str_shadowName[3]	= "cobra1_shadow_4";
		Str_shadowName[4]	= "cobra1_shadow_5";

		curCharState	= CharState.Idle;
	}

	void Init_Weapons()
	{		
		WeaponPool		= new Memory_Pool();
		
		WeaponPool.Create(Trans_this.parent, Trans_AttackObject.gameObject, 100);
	}
	
	void OnApplicationQuit()
	{		
		WeaponPool.Dispose();
	}
		
	/// <summary>
	/// Keeps the local drag flag and the map controller's play flag in step.
	/// </summary>
	void TouchCheck(bool is_state)
	{
		is_charMove_	= is_state;

		CS_mapMaster.Set_IsCharPlay(is_state);
	}

	void LateUpdate()
	{
		f_TimeScale		= Time.timeScale;
		
		// When play is off, input is off or the game is paused, an active drag is released once
		// and nothing else runs.
		if( !(is_play && is_input ) || f_TimeScale == 0 )
		{
			if( is_charMove_ ) TouchCheck(false);
			
			return;
		}
		
		MobileController();
		
		// Escape quits only while playing with input on, because the early return above skips this
		// check otherwise.
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.Quit();
		}
	}
	
	void MobileController()
	{
		for( int i = 0; i < Input.touchCount; i ++ )
		{
			// Only finger 0 is handled; meeting any other finger ends processing for this frame,
			// including the touches after it.
			if( Input.GetTouch(i).fingerId != 0 ) return;
			
			if( Input.GetTouch(i).phase.Equals(TouchPhase.Began) )
			{
				Mobile_TouchBegans(Input.GetTouch(i).position );
			}
			else if( Input.GetTouch(i).phase.Equals(TouchPhase.Moved) )
			{
				if( is_firstTouchUI ) continue;

				// A move with no started drag, such as after a release by TouchCheck(false),
				// restarts the drag here, so the first delta is zero.
				if( !is_charMove_)
				{
					Mobile_TouchBegans(Input.GetTouch(i).position );
				}

				View_touchPos		= Input.GetTouch(i).position;
				InputMove_FromTouchToChar();
				
				// Each step measures from the previous position, so movement follows the
				// incremental drag, not the total.
				View_touchStartPos	= View_touchPos;
			}
			else if( Input.GetTouch(i).phase.Equals(TouchPhase.Ended) )
			{
				View_touchStartPos	= Vector2.zero;
				TouchCheck(false);
				
				is_firstTouchUI		= false;
			}
		}
	}
		
	void Mobile_TouchBegans(Vector2 Vec2_touchXY)
	{
		View_touchStartPos	= Vec2_touchXY;

		TouchCheck(true);
	}
	
	void InputMove_FromTouchToChar()
	{
		// A zero delta returns early, leaving the state and animation time unchanged.
		if( View_touchStartPos == View_touchPos ) return;

		View_btweenInputAndChar	= ( View_touchPos - View_touchStartPos ) * f_touchPercentage * 0.01f;
				
		View_test_pos			= Trans_this.localPosition;
		View_test_FinishPos		= View_test_pos + View_btweenInputAndChar;
		
		// Only a change of direction resets f_animationTime; a zero x keeps the current state.
		if( View_btweenInputAndChar.x < 0 )
		{
			if( curCharState != CharState.Left )
			{
				curCharState	= CharState.Left;
				f_animationTime = 0;
			}
		}
		else if( View_btweenInputAndChar.x > 0 )
		{
			if( curCharState != CharState.Right )
			{
				curCharState	= CharState.Right;
				f_animationTime	= 0;
			}
		}
		
		if( f_animationTime < 1 )
		{
			f_animationTime	+= Time.deltaTime;
		}
		
		// Bounds are checked on the full target, not the lerped point. Trace: at (0,180), a delta
		// of (0,20) gives y 200, outside ±190, so the craft stays put and its state becomes Idle.
		if( ( View_test_FinishPos.x >= -i_moveMaxPoint && View_test_FinishPos.x <= i_moveMaxPoint ) &&
			( View_test_FinishPos.y >= -190f && View_test_FinishPos.y <= 190f ) )
		{
			Trans_this.localPosition	= Vector2.Lerp( View_test_pos, View_test_FinishPos, f_conversionRate );
		}
		else
		{
			curCharState	= CharState.Idle;
		}
	}
	
	public void Setting_MoveMaxPoint( int i_value )
	{
		i_moveMaxPoint				= i_value;
	}
	
	
	public void Setting_ConversionRateing( float f_value )
	{
		f_conversionRate		= f_value;
	}
	
	public void Setting_TouchPerCentage( float f_value )
	{
		f_touchPercentage		= f_value;
	}
	
	/// <summary>
	/// Values double as row indices into Str_name and Str_shadowName; 1 and 3 are the lean rows
	/// CharAnimation picks.
	/// </summary>
	public enum CharState
	{
		Idle				= 0,
		Leftlittle			= 1,
		Left				= 2,
		Rightlittle			= 3,
		Right				= 4
	}
	
	/// <summary>
	/// Runs while is_play holds, advancing through three frames and waiting two frame-times between
	/// steps.
	/// </summary>
	IEnumerator CharAnimation()
	{
		int 	_i_aniIndex		= 0;
		int		_i_curStateIndex	= 0;

		while( is_play )
		{	
			// Releasing the drag drops the state to Idle, so the craft levels out.
			if( !is_charMove_ ) curCharState =CharState.Idle;
			
			// Example: a fresh turn left with f_animationTime 0.2 shows row 1; once that time
			// reaches 0.6, it shows row 2, the full lean.
			if( curCharState == CharState.Left	&& f_animationTime < 0.6f )
			{
				_i_curStateIndex	= 1;
			}
			else if( curCharState == CharState.Right	&& f_animationTime < 0.6f )
			{
				_i_curStateIndex	= 3;
			}
			else
				_i_curStateIndex	= (int)curCharState;
			UI_Char[0].spriteName	= Str_name[_i_curStateIndex,_i_aniIndex];
			UI_Char[1].spriteName	= Str_shadowName[_i_curStateIndex];
			
			_i_aniIndex++;
			
			if( _i_aniIndex > 2 ) _i_aniIndex = 0;
			
			yield return new WaitForSeconds(Time.deltaTime * 2);
		}
	}
	
	/// <summary>
	/// Firing loop started after takeoff; while is_fire is off, it only waits a frame.
	/// </summary>
	IEnumerator Attack()
	{
		float		_f_totalItemValue	= 0;

		while( is_play )
		{
			if( is_fire )
			{
				// CurUseItemCount is the number of free pool slots, so with the pool of 100 this
				// falls below 0.24 when fewer than 24 slots are free, and the loop waits a second.
				_f_totalItemValue		= (float)WeaponPool.CurUseItemCount() / 100f;
				if( _f_totalItemValue < 0.24f )
				{
					Debug.Log("Limited weapon Count. Wait..");
					yield return new WaitForSeconds(1f);
				}
				else
				{
					// Waits for the whole volley, including its delays, before the 0.25 s gap.
					yield return StartCoroutine( Shoot(i_weaponType, i_attackLV) );
					yield return new WaitForSeconds(0.25f);
				}
			}
			
			yield return null;
		}
		yield return null;
	}
	
	IEnumerator Shoot( int i_weaponKind, int i_weaponeLV )
	{
		// The spawn list read below is used only after SearchWeaponLVBlance completes.
		yield return StartCoroutine( SearchWeaponLVBlance(i_weaponKind, i_weaponeLV) );
			
		Vector3		_Vec3_charPos		= Trans_this.position;
		// The same free-slot floor as Attack, checked here as a count so direct calls such as
		// WeaponFusillade are limited too.
		if( WeaponPool.CurUseItemCount() < 24 )
		{
			Debug.Log("Limited weapon Count. Wait..");
			yield break;
		}
		
		// Iterates a copy so entries can be removed while looping; entries whose y equals
		// DELAYCheck are pauses of x seconds, and the others are shot offsets.
		foreach( Vector3 pos in Arr_spawnList.ToArray() )
		{			
			Arr_spawnList.Remove(pos);
			
			if( pos.y == DELAYCheck )
			{
				yield return new WaitForSeconds( pos.x );
			}
			else
			{
				ShootSound(i_weaponKind, i_weaponeLV);
				
				// Red keeps the position captured before the volley, so delayed red shots leave
				// from where it began; other kinds re-read the position and follow the craft.
				if( i_weaponKind != (int)CharWeaponType.Red )
				{
					_Vec3_charPos	= Trans_this.position;
				}
				
				Setting_WeaponFire( i_weaponKind , pos, _Vec3_charPos );
			
				if( i_weaponKind != (int)CharWeaponType.Red )
				{
					// Non-default weapons also show the Twinkle sprite alongside each shot.
					Setting_WeaponFire( (int)CharWeaponType.Twinkle, i_weaponKind , pos, _Vec3_charPos );
				}
			}			
		}
		yield return null;
	}
	
	void ShootSound(int i_soundType, int i_soundLV )
	{
		// Kinds 0-3 map to the red, green, blue and yellow sounds; any other kind plays nothing.
		switch( i_soundType )
		{
			case 0:
				CS_soundMaster.SoundCenter((int)AudioState.CharWeapon_R);
				break;
			case 1:
				CS_soundMaster.SoundCenter((int)AudioState.CharWeapon_G);
				break;
			case 2:
				CS_soundMaster.SoundCenter((int)AudioState.CharWeapon_B);
				break;
			case 3:
				CS_soundMaster.SoundCenter((int)AudioState.CharWeapon_Y);
				break;
		}
	}
	
	void Setting_WeaponFire(int i_weaponType, Vector3 Vec3_addPos , Vector3 Vec3_startPos)
	{
		// Depth is forced to -6.2 for every shot.
		Vec3_startPos	= XYZ(Vec3_startPos.x, Vec3_startPos.y, -6.2f);
		
		// NewItem returns null when no slot is free, and that shot is then skipped.
		GameObject	_GObj_weapon	= WeaponPool.NewItem(Vec3_startPos);
		
		if( _GObj_weapon != null )
		{		
			_GObj_weapon.GetComponent<CharMissile>().MissileKind(i_weaponType, Vec3_addPos,  Vec3_startPos);
		}
	}
	
	void Setting_WeaponFire( int i_weaponType, int i_curWeaponKind, Vector3 Vec3_addPos, Vector3 Vec3_startPos )
	{
		Vec3_startPos	= XYZ(Vec3_startPos.x, Vec3_startPos.y, -6.2f);
		GameObject		_GObj_weapon		= null;
				
		int 		_i_totalWeapon	= 1;
		int			_i_temp			= 0;
		
		// Kind 1 fires a pair at the fixed offsets (-0.05, 0.4) and (0.05, 0.4), ignoring
		// Vec3_addPos; other kinds fire one object at the given offset.
		if( i_curWeaponKind == 1 )
		{
			_i_totalWeapon		= 2;
			
			for( _i_temp = 0; _i_temp < _i_totalWeapon; _i_temp ++ )
			{
				if( _i_temp == 0 )
				{
					Vec3_addPos		= XY(-0.05f , 0.4f );
				}
				else
				{
					Vec3_addPos		= XY(0.05f , 0.4f );
				}
			
				_GObj_weapon		= WeaponPool.NewItem(Vec3_startPos);
					
				if( _GObj_weapon != null )
				{		
					_GObj_weapon.GetComponent<CharMissile>().MissileKind(i_weaponType, i_curWeaponKind , Vec3_addPos, Vec3_startPos);
				}
			}
		}
		else
		{
			_GObj_weapon		= WeaponPool.NewItem(Vec3_startPos);
				
			if( _GObj_weapon != null )
			{		
				_GObj_weapon.GetComponent<CharMissile>().MissileKind(i_weaponType, i_curWeaponKind , Vec3_addPos, Vec3_startPos);
			}
		}
	}

	/// <summary>
	/// Returns a spent missile to the pool, freeing its slot.
	/// </summary>
	public void RestWeapon(GameObject GObj_target)
	{
		WeaponPool.RemoveItem(GObj_target);
	}

	public void Set_CharState( bool is_state )
	{
		StartCoroutine(Set_CharStateAnimation(is_state));
	}
	
	/// <summary>
	/// Landing keeps is_play on but blocks input and firing; takeoff turns everything on and makes
	/// the bomb usable.
	/// </summary>
	public void Set_CharState_Sub( bool is_landing )
	{
		if( is_landing )
		{
			is_bomb	= true;
			is_fire	= false;
			is_input= false;
			is_play	= true;
		}
		else
		{
			is_bomb	= false;
			is_input= true;
			is_play	= true;
			is_fire	= true;
		}
	}
	
	/// <summary>
	/// Takeoff plays row 5 with a shrinking delay, then row 6 while the shadow slides out, then
	/// starts the play loops. Landing first clears is_play to end those loops, plays the rows in
	/// reverse, then starts the score calculation.
	/// </summary>
	IEnumerator Set_CharStateAnimation(bool is_landing)
	{
		if( !is_landing )
		{
			is_bomb				= true;
			// Resetting the shadow to zero makes the row 6 pass slide it out to (20,-10,20).
			UI_Char[1].transform.localPosition	= Vector3.zero;
			yield return StartCoroutine(InitAnimation( 5 , true, false, is_landing));
			CS_mapMaster.Order();
		
			yield return StartCoroutine(InitAnimation( 6 , false, true, is_landing));
	
			Set_CharState_Sub(is_landing);
			StartCoroutine(Attack());
			StartCoroutine(CharAnimation());
		}
		else
		{
			is_play				= false;

			yield return StartCoroutine(InitAnimation( 6 , false, true, is_landing));
			yield return StartCoroutine(InitAnimation( 5 , true, false, is_landing));
	
			BetweenStartAndFinish_Animation	CS_scoreCalc	= 
				GameObject.FindWithTag("SE_Animation").GetComponent<BetweenStartAndFinish_Animation>();
			CS_scoreCalc.ScoreCalc();
		}
		
		yield return null;
	}
	
	/// <summary>
	/// t advances by one frame-time per step while each step waits f_delay frame-times, so a higher
	/// f_delay slows the visible playback. While Time.timeScale is not 1, it only yields frames,
	/// which pauses the animation.
	/// </summary>
	IEnumerator InitAnimation(int i_index, bool is_delay, bool is_shadow, bool landing )
	{
		float		t			= 0;
		int 		_i_aniIndex	= 0;
		float		f_delay		= 0;
		
		Vector3		_Vec3_startPos		= UI_Char[1].transform.localPosition;
		Vector3		_Vec3_arrivePos		= Vector3.zero;
		
		// A shadow at zero moves out to (20,-10,20); from anywhere else it returns to zero, which
		// is how landing brings it back.
		if( is_shadow && _Vec3_startPos == Vector3.zero )
		{
			_Vec3_arrivePos	= XYZ(20,-10,20);
		}
		
		while( t < 1.0f )
		{	
			if( Time.timeScale == 1 )
			{
				UI_Char[0].spriteName	= Str_name[i_index,_i_aniIndex];
				
				_i_aniIndex++;
				if( _i_aniIndex > 2 ) _i_aniIndex = 0;
				
				t		+= Time.deltaTime;
								
				if( is_shadow )
				{
					UI_Char[1].transform.localPosition = Vector3.Lerp( _Vec3_startPos, _Vec3_arrivePos, t );					
				}
				
				if( !landing )
				{
					// Takeoff: the delay is 11 at t 0 and 2 at t 0.9, and it never drops below 2,
					// so the frames speed up; without is_delay the floor also gives 2.
					if( is_delay ) f_delay		= 10f * (1.1f - t);
				
					if( f_delay < 2 ) f_delay = 2;
				}
				else
				{
					// Landing: the delay is 10 × (0.1 + t), from 1 at t 0 to 11 at t 1, so the
					// frames slow down; without is_delay it stays at 2.
					if( is_delay ) f_delay		= 10f * (1.1f - (1f - t));
					else f_delay = 2f;
				}
				
				yield return new WaitForSeconds(Time.deltaTime*f_delay);
			}
			
			yield return null;
		}
	}
	
	public void GetItem(int i_type)
	{
		CS_soundMaster.SoundCenter((int)AudioState.GetItem);
		// Types 0 and 6 go to the UI manager, 1-4 set weapon kinds 0-3, and 5 raises the level to
		// at most 10; other types only play the sound.
		switch( i_type )
		{
			case 0:
			case 6:
				CS_uiMaster.GetItem(i_type);
				break;
			
			case 1:
			case 2:
			case 3:
			case 4:
				i_weaponType	= i_type - 1;
				break;
				
			case 5:
				if( i_attackLV < 10 )
				{
					i_attackLV ++;
				}
				break;
							
			default:
				break;
		}
	}
	
	/// <summary>
	/// Each call past level 1 advances the item type through 0, 1, 2; the result packs (level,
	/// type) into x and y.
	/// </summary>
	public Vector2 SendCurItemIndex()
	{
		if( i_attackLV > 1 )
		{
			i_itemType++;
			if( i_itemType > 2 )
			{
				i_itemType			= 0;
			}
		}
		
		return new Vector2(i_attackLV, i_itemType);
	}
	
	public bool Check_BombState()
	{
		return is_bomb;
	}
	
	public void Set_BoomState( bool is_state )
	{
		// Ignored while dead, so the death reset of is_bomb holds.
		if( is_die ) return;

		is_bomb			= is_state;
	}
	
	public void Bomb()
	{
		// is_bomb true means no bomb is available; setting it here lets one call through until
		// something sets it false again, such as Set_BoomState(false).
		if( is_bomb ) return;

		CS_soundMaster.SoundCenter((int)AudioState.CharBoom);

		is_bomb		= true;
		
		CS_mapMaster.CharBoom_FindParent(Trans_bombPos);
		CS_bomb.Call_Bomb(Trans_bombPos.localPosition);
		// Reattaches the bomb anchor to the craft after the map call and the bomb have used it.
		Trans_bombPos.parent		= Trans_this;
	}
	
	public void WeaponLV()
	{
		// Wraps from 10 back to 0, unlike GetItem, which stops at 10.
		if( i_attackLV >= 10 )
		{
			i_attackLV		= 0;
		}
		else
		{
			i_attackLV++;
		}
	}
	
	public void WeaponType()
	{
		i_weaponType++;
		if( i_weaponType >= i_weaponMaxCount )
		{
			i_weaponType	= 0;
		}
	}
	
	public void WeaponFusillade()
	{
		StartCoroutine( Shoot(i_weaponType, i_attackLV) );
	}
	
	public void TheCheat_Invincible( bool is_state )
	{
		is_invincible		= is_state;
	}
	
	public bool Check_PlayerDieState()
	{
		return is_die;
	}
	
	public void Player_Die()
	{
		// is_die stays set until a second after the respawn slide, so hits in that window are
		// ignored.
		if( is_invincible || is_die ) return;

		is_die		= true;
		is_input	= false;
		is_fire		= false;
		is_bomb		= true;
		
		TouchCheck(false);
		
		i_weaponType		= 0;
		i_attackLV			= 0;
		i_itemType			= 0;
		
		// Lives are read before CharDie is called; above zero, the respawn sequence runs,
		// otherwise the craft is parked at (-200,-330), where that sequence starts.
		int		i_index		= CS_uiMaster.CharCurrentLife();
		
		CS_uiMaster.CharDie();

		CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.Char, Trans_this.localPosition, Trans_this.parent);
		
		if( i_index > 0 )
		{
			StartCoroutine(PlayerDieAction(Trans_this.localPosition.x));
		}
		else
		{
			Trans_this.localPosition = XYZ(-200f, -330f, 0);
		}
	}
	
	/// <summary>
	/// The same reset as Player_Die, but it always runs the respawn sequence, with no UI death call
	/// or effect.
	/// </summary>
	public void Player_Revival()
	{
		is_die		= true;
		is_input	= false;
		is_fire		= false;
		is_bomb		= true;
		
		TouchCheck(false);
		
		i_weaponType		= 0;
		i_attackLV			= 0;
		i_itemType			= 0;
		
		StartCoroutine(PlayerDieAction(Trans_this.localPosition.x));
	}
	
	/// <summary>
	/// Slides the craft from (-200,-330) to (-10,-100) over about a second while the map gets the
	/// progress, and ends early if is_play clears.
	/// </summary>
	IEnumerator PlayerDieAction( float f_charPosX )
	{
		Vector3			_Vec3_startPos		= XYZ(-200,-330, 0);
		Vector3			_Vec3_arrivedPos	= XYZ(-10, -100, 0);
		
		Color[]			_colors			= new Color[2];
		
		_colors[0]		= Color.green;
		_colors[1]		= Color.white;
		
		CS_mapMaster.CharDieState_MapScroll_ArrivePosX(_Vec3_arrivedPos.x);
		
		float			_f_time			= 0;
		while( is_play )
		{								
			if( _f_time >= 1 )
			{
				break;
			}
			
			Trans_this.localPosition	= Vector3.Lerp( _Vec3_startPos, _Vec3_arrivedPos , _f_time );
	
			CS_mapMaster.CharDieState_MapSetting(_f_time);
			
			_f_time			+= Time.deltaTime;
			
			yield return null;
		}
		
		UI_Char[0].color	= _colors[1];
		
		is_fire				= true;
		is_bomb				= false;
		is_input			= true;
		
		// Input, fire and bomb come back first, and is_die clears one second later.
		yield return new WaitForSeconds(1);
		is_die				= false;
				
		yield return null;
	}
}
