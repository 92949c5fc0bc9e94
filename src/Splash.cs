/*
 * Shows a splash sprite only when no object tagged SuperManager exists yet. In that case it holds
 * back title setup, fades the sprite in over one second, holds it for one second and fades it out.
 * Then it starts the title and disables itself. If a manager already exists, it goes straight to
 * the title.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	//--------------------------------------- -- 초기화 -- -----------------------------------------.
	void Awake(){
			if( CS_Title == null ) CS_Title = GameObject.FindWithTag("TitleManager").GetComponent<TitleAction>();
			
			//이미 매니저가 생성되어있다면, Pass!
			if( !GameObject.FindWithTag("SuperManager") ){
					//타이틀 컨트롤러 호출 막기.
				CS_Title.Call_InitState( false );

				//Splash 연출.
				if( UI_splashImage == null ) UI_splashImage = transform.GetChild( 0 ).GetComponent<UISprite>();
				
				StartCoroutine( SplashAnimation() );
			}else{
				// A manager already existing means the game has run before, so the splash is
				// skipped.
				GoTitle( );
			}//if( !GameObject.FindWithTag("SuperManager") ){
	}
	
	//Splash 를 실행해준다.
	private IEnumerator SplashAnimation( ){
		yield return StartCoroutine( Splash_Animation( 0f, 1f, 1, false ) );
		
		yield return new WaitForSeconds( 1f );
		
		yield return StartCoroutine( Splash_Animation( 1f, 0f, -1, true ) );
		
		GoTitle( );
		
		yield return null;
	}
	
	//color 값을 조정해준다.
	private IEnumerator Splash_Animation( float f_startTime, float f_endTime, int i_timeValue, bool is_end ){
		float _f_time      = f_startTime;
		
		// _f_time moves toward the end value by ±1 per second. is_end must be true for falling
		// runs and false for rising ones so the matching exit check ends the loop.
		while( true ){
			if( !is_end && _f_time >= f_endTime ){
				UI_splashImage.alpha = 1f;
				break;
			}else if( is_end && _f_time <= f_endTime ){
				UI_splashImage.alpha = 0f;
				break;
			}
			
			// The lerp clamps, so alpha equals _f_time within 0–1. On fade-out, 0.5 seconds in
			// gives alpha 0.5.
			UI_splashImage.alpha = Mathf.Lerp( 0f, 1f, _f_time );
			_f_time += Time.deltaTime * i_timeValue;
			yield return null;
		}
		yield return null;
	}

	//--------------------------------------- -- 함수 - private -- -----------------------------------------.
	/// <summary>
	/// 스플래쉬를 종료하고, 타이틀로 이동한다.
	/// </summary>
	private void GoTitle( ){

		//title Controller 호출.
		CS_Title.Call_Start( );
		
		//스플래쉬 비활성화.
		gameObject.SetActive ( false );
	}
	
	//--------------------------------------- -- Check - private -- -----------------------------------------.
	private TitleAction CS_Title;

	//UISprite.
	private UISprite UI_splashImage;
}
