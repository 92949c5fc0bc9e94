using UnityEngine;

/// <summary>
/// Keeps three stacked background maps scrolling in turn, shifts them sideways against the
/// character's x, and picks each map's texture from the stage number.
/// </summary>
public class MapController : MonoBehaviour {

   //--------------------------------------- -- enum - private -- -----------------------------------------.
	private enum IOS_Type {
		IOS480  = 480, 
		IOS960  = 960, 

		IOS5_1136 = 1136, 

		IOS_PAD1024 = 1024, 
		IOS_PAD2048 = 2048,

		IOS_Air720 = 720,

		IOS6_1334 = 1334,
		IOS6P_1920 = 1920
	}
	
   //--------------------------------------- -- func - private transform -- -----------------------------------------.	
	/// <summary>
	/// 로컬 x 축.
	/// </summary>
	private float Local_x{
		set{
			Trans_this.localPosition = Local_X( value );
		}
		get{
			return Trans_this.localPosition.x;
		}
	}
	
	/// <summary>
	/// Locals the x.
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	private Vector3 Local_X( float x ){
		return new Vector3( x, Trans_this.localPosition.y, Trans_this.localPosition.z );
	}

	/// <summary>
	/// Childs local x.
	/// </summary>
	/// <param name="Trans_child">Trans_child.</param>
	/// <param name="x">The x coordinate.</param>
	private Vector3 Child_Local_X( Transform Trans_child, float x ){
		return new Vector3( x, Trans_child.localPosition.y, Trans_child.localPosition.z );
	}
   //--------------------------------------- -- Event 함수 - private -- -----------------------------------------.	
	private void Awake(){
		//Transform - 캐쉬화.
		if( Trans_this == null )	Trans_this = transform;
		if( CS_char == null )		CS_char = CharPos.GetComponent<CharMove>();
		if( CS_soundMaster == null ) CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();

		f_standardValue	= 60f;
		is_charPlay 	= false;
		is_screenSet	= false;
		is_order		= false;
		i_bossEvent		= 0;

		f_endValue	= -2150f; //-2150f.
		f_speed		=  25f;  //25f.

		CS_Maps = new Map_Move[ GObj_Maps.Length ]; 

		for( int i=0; i<GObj_Maps.Length; i++ ){
			CS_Maps[i] = GObj_Maps[i].GetComponent<Map_Move>();
		}

		i_curMapIndex	= 0;
		Map_ZBuffer		= Trans_this.localPosition.z;
	}

	//--------------------------------------- -- 함수 - private -- -----------------------------------------.
   /// <summary>
   /// 스크린 셋팅. ( Android 용. )
   /// </summary>
	private void ANDROID_Setting(){
		CS_char.Setting_ConversionRateing ( 0.5f );
		
		//110일때 정사각 화면. 
		if( f_charMoveMaxPoint > 110f && f_charMoveMaxPoint < 125f ){
			i_moveMaxPoint = Mathf.RoundToInt( f_charMoveMaxPoint );
		}else{
			i_moveMaxPoint = 110;
		}

		// Example: i_moveMaxPoint 110 gives 0.6075624 * 55 ≈ 33.42, the sideways shift when the
		// character sits at x = ±i_moveMaxPoint.
		f_halfDisValue = 0.6075624f * (i_moveMaxPoint * 0.5f);
	}

	/// <summary>
	/// 스크린 셋팅. ( IOS 용. )
	/// </summary>
	private void IOS_Setting(){
		switch( Screen.height ){
		case (int) IOS_Type.IOS480 :
		case (int) IOS_Type.IOS960 :
			CS_char.Setting_ConversionRateing ( 0.5f );
			
			i_moveMaxPoint	= 130;
			f_halfDisValue = 0.6075624f * (i_moveMaxPoint * 0.4f);
			break;

		case (int) IOS_Type.IOS_PAD1024 :
		case (int) IOS_Type.IOS_PAD2048 :
		case (int) IOS_Type.IOS_Air720  :
			CS_char.Setting_TouchPerCentage( 90f );
			
			CS_char.Setting_ConversionRateing ( 0.7f );

			i_moveMaxPoint	= 130;
			f_halfDisValue	= 0.6075624f * (i_moveMaxPoint * 0.168f);
			break;
			
		case (int) IOS_Type.IOS5_1136 :
			ANDROID_Setting();

			CS_char.Setting_ConversionRateing ( 0.55f );

			break;

		case (int) IOS_Type.IOS6_1334 :
			ANDROID_Setting();

			CS_char.Setting_ConversionRateing ( 0.5f );
			break;

		case (int) IOS_Type.IOS6P_1920 :
			ANDROID_Setting();

			CS_char.Setting_TouchPerCentage( 50f );
			
			CS_char.Setting_ConversionRateing ( 0.4f );
			break;
		default:
			ANDROID_Setting();

			break;
		}
	}

	/// <summary>
	/// 스크린 셋팅.
	/// </summary>
	private void ScreenSet( ){
		is_screenSet = true;
		
		int	i_stasticWidth	= 720; //720.
		int	i_moveWidth		= 110;
		
		// Integer arithmetic truncates before the float conversion: width 800 gives 88000 / 720 =
		// 122, and width 1080 gives 165.
		f_charMoveMaxPoint	= i_moveWidth * Screen.width / i_stasticWidth;
		
		CS_char.Setting_TouchPerCentage( 65f );


		ANDROID_Setting();



		// Must follow ANDROID_Setting, which is where i_moveMaxPoint gets its value.
		CS_char.Setting_MoveMaxPoint( i_moveMaxPoint );

		MapsMove_FormCharPosX();
	}
	
	//--------------------------------------- -- 함수 - public -- -----------------------------------------.
	public void Order( ){
		// The first call starts the current map and hides the other two. Every later call plays
		// the stage music and unpauses all maps.
		if( !is_screenSet ) ScreenSet();

		if( is_order == false ){
			is_order = true;
			CS_Maps[i_curMapIndex].StartInit( i_curMapIndex , f_speed, f_endValue);
	
			// Fixed at three, so GObj_Maps and CS_Maps must hold at least three entries.
			for( int i=0; i < 3; i++ ){ 
				if( i != i_curMapIndex ) 
					GObj_Maps[i].SetActive( false );
			}

		}else{
			// i_stageValue stays within 0–9, so the sound index is 1–10.
			CS_soundMaster.SoundCenter ( i_stageValue + 1 ); //0번 에서 9번 ++.
			EventRoom_MoveState( false, 0 );
		}
	}

	/// <summary>
	/// 쌓여있는 Map 의 Textur 를 최신화 해준다.
	/// </summary>
	public Texture Map_Texture( int i_index ){
		// Stages 5–9 reuse the textures of 0–4, three per stage. Stage 7, map 2 gives (2*3)+2 = 8,
		// so texMaps needs 15 entries.
		int i_StageIndex =  i_stageValue;

		//enegMax 값 이하로 설정.
		if( i_StageIndex >= 5 ) i_StageIndex -= 5;

		//i_StageIndex * 3 = 현재 스테이지 번호. 선택. + i_index 로 인덱스 번호를 결정하면 된다.

		int index = (i_StageIndex*3) + i_index;
	
		return texMaps[index];
	}
	
	public void CharBoom_FindParent( Transform Trans_Boom ){
		Trans_Boom.parent = GObj_Maps[i_curMapIndex].transform;
	}
	
	/// <summary>
	/// 숫자가 높은 배열이 언제나 Front 에 있으므로, 다음 스테이지는 2~1~0 순서.
	/// 맨 끝의 스테이지가 끝나서 0 에서 다시 돌때, 0 에서 2로 가야됨.
	/// </summary>
	/// <param name="i_curMoveIndex">I_index move.</param>
	public void NextMapStart( int i_curMoveIndex ){

		int index = 0;

		// Maps take turns 0 → 1 → 2 → 0; any other value leaves index 0.
		if( i_curMoveIndex == 0 ){
			index = 1;
		}else if( i_curMoveIndex == 1 ){
			index = 2;
		}else if( i_curMoveIndex == 2 ){
			index = 0;
		}

		i_curMapIndex = index;

		if( !GObj_Maps[index].activeSelf ) GObj_Maps[index].SetActive( true );

		// The new map is placed relative to the y of the map being left, so the two stay joined.
		CS_Maps[index].StartInit( index, GObj_Maps[i_curMoveIndex].transform.localPosition.y, f_speed, f_endValue );
		
		//캐릭터 위치를 이동시켜주기 위해서.
		MapsMove_FormCharPosX();

	}
	
	//완전히 퇴장하고, 출현하는 곳에서 실행된다.
	public void EventRoom_MoveState( bool is_pause, int i_callIndex ){
		// Every second call, counted across all callers, forces is_pause to false and resets the
		// count to 0.
		i_bossEvent++;
		if( i_bossEvent >= 2 ){
			i_bossEvent = 0;
			is_pause	= false;
		}

		for( int i=0; i<3; i++ ){
			CS_Maps[i].EventRoom_Action( is_pause );
		}
	}

	public void Set_IsCharPlay( bool is_state ){
		is_charPlay = is_state;
	}
	
	//--------------------------------------- -- Event 함수 - public -- -----------------------------------------.
	private void LateUpdate(){
		// LateUpdate runs after every Update in the frame, so the maps follow the character's
		// position for that frame.
		if( is_charPlay ) MapsMove_FormCharPosX();
	}
	//--------------------------------------- -- 함수 - public -- -----------------------------------------.
	/// <summary>
	/// 캐릭터의 위치를 참조해서 Map 의 축을 당겨준다.
	/// </summary>
	public void MapsMove_FormCharPosX(){
		for( int i = 0; i < GObj_Maps.Length; i++ ){
			// x = f_standardValue - f_halfDisValue * (charX / i_moveMaxPoint); e.g. 60 - 33.42 *
			// (55 / 110) ≈ 43.29. Needs ScreenSet first, since i_moveMaxPoint is 0 until then.
			if( GObj_Maps[ i ].activeSelf ) GObj_Maps[ i ].transform.localPosition = Child_Local_X( GObj_Maps[ i ].transform, f_standardValue - f_halfDisValue * ( CharPos.localPosition.x / i_moveMaxPoint ) );
		}
	}

	/// <summary>
	/// 캐릭터가 사망 할 때, 도착할 인 게임 상 x 좌표 값이다.
	/// </summary>
	/// <param name="f_posX">F position x.</param>
	public void CharDieState_MapScroll_ArrivePosX( float f_posX ){

		//0이 되야하는 코드.
		for( int i = 0; i < GObj_Maps.Length; i++ ){
			if( GObj_Maps[ i ].activeSelf ){
				f_mapScrollStartPosX = GObj_Maps[ i ].transform.localPosition.x;
			}
		}

		//0이 되야하는 코드 - end.





		f_mapScrollArrivePosX = f_standardValue - f_halfDisValue * ( f_posX / i_moveMaxPoint );
	}

	/// <summary>
	/// 캐릭터가 사망 할 때, 게임을 강제로 덜덜덜 거리게 만들어준다.
	/// </summary>
	/// <param name="f_timeValue">F time value.</param>
	public void CharDieState_MapSetting( float f_timeValue ){
		// Mathf.Lerp clamps f_timeValue to 0–1, so values past 1 hold the arrival x.
		float f_curPosX = Mathf.Lerp( f_mapScrollStartPosX, f_mapScrollArrivePosX, f_timeValue );

		for( int i = 0; i < GObj_Maps.Length; i++ ){
			if( GObj_Maps[ i ].activeSelf ) GObj_Maps[ i ].transform.localPosition = Child_Local_X( GObj_Maps[ i ].transform, f_curPosX );
		}
	}

	/// <summary>
	/// 맵들의 중심부 값을 셋팅해준다.
	/// </summary>
	/// <param name="is_normalLV">If set to <c>true</c> is normal lv.</param>
	public void Map_StandardValue( bool is_normalLV ){
		if( is_normalLV ){
			if( f_standardValue != 60f ) f_standardValue = 60f;
		}else{
			if( f_standardValue != -64f ) f_standardValue = -64f;
		}
		
		MapsMove_FormCharPosX();
	}
	
	//스테이지 셋팅 값을 1 올려준다.
	public void Set_NextStage( ){
		// Wraps from 9 back to 0 and counts one more full clear, which raises the enemy missile
		// multiplier.
		i_stageValue++;
		
		if( i_stageValue > 9 ){
			i_AllClearCount++;
			i_stageValue = 0;
		} 
	}
	
	public int Get_CurStageIndex( ){
		return i_stageValue;
	}
	
	/// <summary>
	/// 스테이지 레벨에 맞추어 적 총알의 가중치를 곱해준다.
	/// </summary>
	public float Get_EnemyMissileSpeed( ){
		var f_rongeValue = 0.25f; //기본 배율 정해진 값.
		
		switch( i_AllClearCount ){
		case 0: f_rongeValue = 0.25f; break;
		case 1: f_rongeValue = 0.35f; break;
		case 2: f_rongeValue = 0.5f; break;
		case 3: f_rongeValue = 0.7f; break;
		default: f_rongeValue = 1.2f; break;
		}
		
		return f_rongeValue;
	}

	//--------------------------------------- -- Inspector 변수 - public -- -----------------------------------------.
	//캐릭터.
	public Transform CharPos;

	//Array 풀링용.
	public GameObject[] GObj_Maps;
	public Texture2D[] texMaps;

	/// <summary>
	/// Static, so it is shared by every instance and overwritten by the last MapController to run
	/// Awake.
	/// </summary>
	public static float Map_ZBuffer = 0;

//--------------------------------------- -- Check - private -- -----------------------------------------.
	private SoundMaster CS_soundMaster;
	private CharMove CS_char;
	private Map_Move[] CS_Maps;
	
	private Transform Trans_this;
	
	private int   i_bossEvent;						//0일땐 무조건 2 체크를 합니다.
	private int i_curMapIndex;
	private int i_moveMaxPoint;
	private int i_stageValue;							//0~4, 5~9 숫자가 한번 지날 수록, 배경의 캐릭 개수가 늘어납니다.
	private int i_AllClearCount;
	
	private float f_charMoveMaxPoint;
	private float f_endValue;
	private float f_speed;
	private float f_halfDisValue;
	private float f_standardValue;
	private float f_mapScrollStartPosX;
	private float f_mapScrollArrivePosX;
	
	//Flag.
	private bool is_screenSet;
	private bool is_order;
	private bool is_charPlay;
}
