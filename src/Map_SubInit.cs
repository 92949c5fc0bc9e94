using UnityEngine;
using System.Collections;

public class Map_SubInit : MonoBehaviour {

	//--------------------------------------- -- Public -- -----------------------------------------.
	public void BGObject_Init(){
		
		if( Trans_this == null )	Trans_this = transform;
		
		Vector3 _Vec3_pos = Vector3.zero;
		int i = 0;
		// Components are looked up only once; later calls just re-Init. Each Trans_BGObject needs
		// a child, and entries whose first child lacks the BGObject tag stay null.
		if( CS_BGObject == null || CS_BGObject.Length == 0 ){
			
			//생성해준다.
			CS_BGObject = new BGObjectAction[ Trans_BGObject.Length ];
			
			for( i = 0; i < Trans_BGObject.Length; i++ ){

				if( CS_BGObject[ i ] == null && Trans_BGObject[ i ].GetChild(0).CompareTag("BGObject") ){
					//BGObjectAction 을 부착해준다.
					CS_BGObject[ i ] = Trans_BGObject[ i ].GetChild(0).GetComponent<BGObjectAction>();
					
					if( CS_BGObject[ i ] == null ){
						CS_BGObject[ i ] = null;
					}else{
						CS_BGObject[ i ].Init( );
					}
				}//Bg Object.
			}//for( i = 0; i < Trans_BGObject.Length; i++ ){
			
		}else{
			
			//있는 것은 초기 초기화.
			for( i = 0; i < CS_BGObject.Length; i ++ ){
				if( CS_BGObject[ i ] != null ) CS_BGObject[ i ].Init( );
			}//for( i = 0; i < CS_BGObject.Length; i ++ ){
			
		}//if( CS_BGObject == null || CS_BGObject.Length == 0 ){
		
		
		for( i = 0; i < Trans_BGObject.Length; i++ ){
			//BG 삭제.
			_Vec3_pos = Trans_BGObject[ i ].position;
			// Every init resets world z to -5.8, whatever value earlier play left there.
			Trans_BGObject[ i ].position = new Vector3( _Vec3_pos.x, _Vec3_pos.y, -5.8f ); 
		}//for( i = 0; i < Trans_BGObject.Length; i++ ){
		
		if( Trans_SubBGPosZ != null ){
			//Sub Map 을 이동시켜준다.
			Trans_this.localPosition = Vector3.zero;
			
			//BG 삭제.
			Trans_SubBGPosZ.position = new Vector3( Trans_SubBGPosZ.position.x, Trans_SubBGPosZ.position.y, -5.6f ); 
			// A slide still running from an earlier init stops, so only one moves the sub map.
			StopAllCoroutines();
			StartCoroutine( Sub_MapMove() );
		}//if( Trans_SubBGPosZ != null ){

		if( GObj_outsiderBGObject != null ){
			GObj_outsiderBGObject.transform.position = new Vector3( GObj_outsiderBGObject.transform.position.x, GObj_outsiderBGObject.transform.position.y, -5.6f );
		}

		//보스 있을 시, .
		if( CS_boss.Length == 0 ) return;
		for( int i2 = 0; i2 < CS_boss.Length; i2++ ){
			CS_boss[ i2 ].Init_PosSetting();
		}//for( int i = 0; i < CS_boss.Length; i++ ){

	}
	
	//--------------------------------------- -- Private -- -----------------------------------------.
	private IEnumerator Sub_MapMove( ){
		
		// Waits until the parent map's local y drops to 285, then slides down 4 units per second
		// while that map is unpaused, stopping at -288. From 0 that takes 72 s of unpaused time.
		bool  _is_subMove		= false;
		float _f_checkParentPosY = Trans_this.parent.localPosition.y;
		float _f_curY			 = Trans_this.localPosition.y;
		float _f_endY			 = -288f;
		float _f_speed			 = 4f;
		
		// The parent must carry Map_Move; its pause flag is read again every frame.
		Map_Move CS_MapMove = Trans_this.parent.GetComponent<Map_Move>();
		bool _is_pause = CS_MapMove.Get_MapState();
		
		while( _f_curY > _f_endY ){
			
			if( !_is_subMove ){
				
				_f_checkParentPosY = Trans_this.parent.localPosition.y;
				
				if( _f_checkParentPosY <= 285f ){
					_is_subMove = true;
				}
			}else{
				_is_pause = CS_MapMove.Get_MapState();
				if( !_is_pause ){
					Trans_this.localPosition += Vector3.down * Time.deltaTime * _f_speed;
					_f_curY = Trans_this.localPosition.y;	
				}
			}
			yield return null;
		}/// while( _f_curY > _f_endY ){
		
		yield return null;
	}

	//--------------------------------------- -- Check - Public -- -----------------------------------------.
	public Transform[] Trans_BGObject;				//BGObject 이동.
	public Transform Trans_SubBGPosZ;				//서브 BG 이동.
	
	//BGObject 세팅.
	public BGObjectAction[] CS_BGObject;			//BGObject 컴포넌트를 가지고 있다.

	//보스.
	public Boss[] CS_boss;

	//나도 모르게 생길 수 있는 커다란 배경을 조율한다.
	public GameObject GObj_outsiderBGObject;
	//--------------------------------------- -- Check - Private -- -----------------------------------------.
	private Transform	Trans_this;
}
