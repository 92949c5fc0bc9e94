/*
 * Scrolls one map piece down the screen in stages, driven by a coroutine started from StartInit.
 * Move reads the current stage from MapController. It shows only that stage's background set and
 * sets the texture. It may stop at an intermediate line to raise the event room pause, then
 * scrolls to the end value and deactivates itself. Move_Map reports to MapController when a piece
 * passes -1300 so the next piece starts in time. EventRoom_Action sets a shared pause flag that
 * freezes scrolling here and in Map_SubInit.
 */
using UnityEngine;
using System.Collections;

public class Map_Move : Root_Common {
	//--------------------------------------- -- 함수 - public -- -----------------------------------------.
	void Awake(){
		Trans_this = transform;
		// Stays -1 until StartInit assigns the index the controller gave this piece.
		i_curMapIndex = -1;

		if( CS_mapCenter == null )	  CS_mapCenter = GameObject.FindWithTag("MapMaster").GetComponent<MapController>();
	    if( CS_SEAnimation == null )  CS_SEAnimation = GameObject.FindWithTag("SE_Animation").GetComponent<BetweenStartAndFinish_Animation>();

			is_pause 	= false;
			is_scoreCalc= false;
	}
	
	public void StartInit( int i_mapIndex, float f_speed, float f_endValue ){
	
		//Awake 동기화가 안되기 때문에 넣어줘야함.
		if( Trans_this == null )	Trans_this = transform;
		
		i_curMapIndex = i_mapIndex;
		
		StartCoroutine( Move( f_speed, f_endValue ) );
	}
	
	public void StartInit( int i_mapIndex, float f_frontMapPosY, float f_speed, float f_endValue ){
		
		//Awake 동기화가 안되기 때문에 넣어줘야함.
		if( Trans_this == null )	Trans_this = transform;
		
		i_curMapIndex = i_mapIndex;
		
		// Places this piece one 2048-unit map height above the front piece, less two frames of
		// travel, so the two overlap slightly. Example: front y -1300, speed 25, deltaTime 0.02
		// gives -1300 + 2048 - 1 = 747.
		Trans_this.localPosition = XZ() + Y( (f_frontMapPosY + (2048f - Time.deltaTime * f_speed * 2f)) );
		StartCoroutine( Move( f_speed, f_endValue ) );
	}

	/// <summary>
	/// Move the specified f_speed.
	/// </summary>
	/// <param name="f_speed">F speed.</param>
	/// <param name="f_endValue">go next position</param>
	private IEnumerator Move( float f_speed, float f_endValue  ){

		int _i_curStageIndex = CS_mapCenter.Get_CurStageIndex();

		// A stage index past the configured background sets falls back to set 0 instead of
		// indexing out of range.
		if( _i_curStageIndex >= CS_stagesInit.Length ){
			_i_curStageIndex = 0;
		}

		//Bg 랜덤 셋팅.
		if( CS_stagesInit[ _i_curStageIndex ] != null ){
			for( int i=0; i < CS_stagesInit.Length; i++ ){
				if( i == _i_curStageIndex ) {
					CS_stagesInit[ i ].gameObject.SetActive( true );

					//삼각 비행기가 배에 부딪히는 버그를 해결하기 위해서 추가됨.
					CS_stagesInit[ i ].BGObject_Init();
				}else{
					CS_stagesInit[ i ].gameObject.SetActive( false );
				}
			}
		}

		SetTexture();

		// Piece 2 advances the stage counter first, then scrolls to -1610 and raises the event
		// room. Its later scroll passes true, so its NextMapStart call can only come from this
		// first leg.
		if( i_curMapIndex == 2 ){

			CS_mapCenter.Set_NextStage();
			yield return StartCoroutine( Move_Map( f_speed, -1610f, false ) );
		

			//이벤트 알림을 띄울 것인지 정해준다. 
			CS_mapCenter.EventRoom_MoveState( true, i_curMapIndex );

		}

		// is_scoreCalc is set only after a piece finishes its first full scroll. Awake does not
		// rerun on reactivation, so this score stop runs only on later passes of piece 0.
		if( is_scoreCalc && i_curMapIndex == 0 ){

			if( _i_curStageIndex == 0 || _i_curStageIndex == 5 ){
				CS_SEAnimation.Set_MapNum0_FinishPosY( 0 );

				// On stages 0 and 5 the piece drops 300 units and stops at -300. Other stages stop
				// at 0.
				Trans_this.localPosition = Trans_this.localPosition - Vector3.up * 300f;
				yield return StartCoroutine( Move_Map( f_speed, -300f, false ) );
			}else{
				CS_SEAnimation.Set_MapNum0_FinishPosY( 1 );
				yield return StartCoroutine( Move_Map( f_speed, 0, false ) );
			}

			//이벤트 알림을 띄울 것인지 정해준다.

			CS_mapCenter.EventRoom_MoveState( true, i_curMapIndex );

			CS_SEAnimation.Order( 1 );

		}

		if( i_curMapIndex == 2 ){
			yield return StartCoroutine( Move_Map( f_speed, f_endValue, true ) );
		}else{
			yield return StartCoroutine( Move_Map( f_speed, f_endValue, false ) );
		}

		//누적 차감 애니메이션은 0번에서만 우선권을 준다. 
		if( CS_SEAnimation != null && !is_scoreCalc ){
			// The flag keeps the subtraction animation to one call per piece.
			is_scoreCalc = true;

			CS_SEAnimation.Order_Sub( 1 );
		}

		// Hides the background set chosen at the start of this pass, then the piece itself, until
		// NextMapStart reactivates it.
		CS_stagesInit[ _i_curStageIndex ].gameObject.SetActive( false );
		gameObject.SetActive( false );
	}

	//라운드1. 감소.
	private IEnumerator Move_Map( float speed, float endline, bool is_next ){
		float _f_curPosY	 = Trans_this.localPosition.y;
		bool  _is_nextCheck  = is_next;

		//값이 높을 때 내림차순 시키므로.
		while( _f_curPosY > endline ){

			if( !is_pause ){
				Trans_this.localPosition = XYZ( Trans_this.localPosition.x, Trans_this.localPosition.y - Time.deltaTime * speed , Trans_this.localPosition.z );
				
				_f_curPosY = Trans_this.localPosition.y;
				
				// NextMapStart fires at most once per leg, on the first frame at or below -1300,
				// and only when is_next was false.
				if( !_is_nextCheck && _f_curPosY <= -1300f ){
					_is_nextCheck = true;
					CS_mapCenter.NextMapStart( i_curMapIndex );
				}
				
			}//if( !is_pause ){

			yield return null;
		}//while( _f_curPosY > endline ){

		
		//라운드1의 마을막 리턴 값은 종료.
		yield return null;
	}
	
	private void SetTexture(){
		Mat_map.mainTexture = CS_mapCenter.Map_Texture( i_curMapIndex );
	}
	
	/// <summary>
	/// MapController calls this on all three pieces, so they pause and resume together.
	/// </summary>
	public void EventRoom_Action( bool is_sendPause ){
		is_pause = is_sendPause;
	}

	
	public bool Get_MapState(  ){
		return is_pause;
	}
		//--------------------------------------- -- Check - private -- -----------------------------------------.
	public Map_SubInit[] CS_stagesInit;
	
	//배경의 메터리얼.
	public Material Mat_map;

	//--------------------------------------- -- Check - private -- -----------------------------------------.
	private MapController    CS_mapCenter;
	private BetweenStartAndFinish_Animation CS_SEAnimation;
	
	private Transform	     Trans_this;
	
	private int i_curMapIndex;
	private bool is_pause;
		private bool is_scoreCalc;
}
