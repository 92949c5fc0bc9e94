using UnityEngine;

public class SoundMaster : Root_Common {

	//--------------------------------------- -- Event 함수 - override -- -----------------------------------------.
	void Awake(){
		effectPool = new Memory_Pool( );
		effectPool.Create( transform, Trans_effect.gameObject, 100 );
	}
	
	//--------------------------------------- -- 함수 - Public -- -----------------------------------------.
	/// <summary>
	/// 오디오 인덱스에 맞추어, 해당 사운드를 호출해준다.
	/// </summary>
	/// <param name="i_audioIndex">I_audio index.</param>
	public void SoundCenter( int i_audioIndex ){
		// Listed values go to music and play even while muted (audio.mute silences them). Every
		// other index is an effect, dropped while is_soundMute is set.
		switch( i_audioIndex  ){
		case (int) AudioState.Stage_No1:
		case (int) AudioState.Stage_No2:
		case (int) AudioState.Stage_No3:
		case (int) AudioState.Stage_No4:
		case (int) AudioState.Stage_No5:
		case (int) AudioState.Stage_No6:
		case (int) AudioState.Stage_No7:
		case (int) AudioState.Stage_No8:
		case (int) AudioState.Stage_No9:
		case (int) AudioState.Stage_No10:
		case (int) AudioState.CalcInfo:
		case (int) AudioState.TakeOff: BGMCenter( i_audioIndex); break;

		default:
			if( !is_soundMute )EffectCenter( i_audioIndex );
			break;
		}
	}

	/// <summary>
	/// BGM 호출.
	/// </summary>
	/// <param name="i_BGMIndex">I_B GM index.</param>
	private void BGMCenter( int i_BGMIndex ){
		
		// The same track already playing is left running instead of restarting.
		if ( audio.isPlaying && Audio_curState == (AudioState) i_BGMIndex) return;
		
		if ( audio.isPlaying ) audio.Stop();
		
		if( !audio.loop )
			audio.loop = true;
		
		// The index addresses Audio_list directly, so AudioState values must match positions in
		// that list.
		audio.clip = Audio_list[ i_BGMIndex ];
		audio.Play();
		
		Audio_curState = (AudioState) i_BGMIndex;
	}

	/// <summary>
	/// 이펙트 호출.
	/// </summary>
	/// <param name="i_EffectIndex">I_ effect index.</param>
	private void EffectCenter( int i_EffectIndex ){
		GameObject newObj = effectPool.NewItem( );
		// A null from the pool means no sound plays for this call.
		if( newObj != null ){
			newObj.GetComponent<Sound_Sub>().Uesd_EffectSound( i_EffectIndex );
		}
	}
	
	/// <summary>
	/// 이펙트 사운드 풀에서 제외해준다.
	/// </summary>
	/// <param name="GObj_ES">C S_ sound.</param>
	public void Rest_EffectSound( GameObject GObj_ES ){
		effectPool.RemoveItem( GObj_ES );
	}
	
		//--------------------------------------- -- 함수 - Public -- -----------------------------------------.
	/// <summary>
	/// 이펙트 사운드 인덱스를 통해서 Clip 을 참조하여, 전달해준다.
	/// </summary>
	/// <returns>The effect sound.</returns>
	/// <param name="i_index">I_index.</param>
	public AudioClip Get_EffectSound( int i_index ){
		return Audio_list[ i_index ];
	}
	
	//--------------------------------------- -- Check - Public-Unity.inspector -- -----------------------------------------.
	//필요한 오디오들 맵 컨트롤러에서 Array 로 이 곳에 몰아 넣는다.
	public Transform Trans_effect;
	
	public AudioClip[] Audio_list;
	
	//--------------------------------------- -- Check - Public -- -----------------------------------------.
	[HideInInspector]
	public AudioState Audio_curState = AudioState.None;
	
	[HideInInspector] public bool is_soundMute;

	[HideInInspector]
	public Memory_Pool effectPool;

	/// <summary>
	/// 옵션 셋팅.
	/// </summary>
	public void SettingOption( bool is_sound ){

		// audio.mute affects only this music source; effects already playing on pooled objects
		// keep going.
		is_soundMute = !is_sound;

		audio.mute = is_soundMute;
	}

}
