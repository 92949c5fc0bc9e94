/*
 * A pooled effect-sound object. It takes its clip from SoundMaster by index, plays it, waits the
 * clip's length and then hands itself back to SoundMaster's pool.
 */
using UnityEngine;
using System.Collections;

public class Sound_Sub : Root_Common {
	//--------------------------------------- -- Public -- -----------------------------------------.
	/// <summary>
	/// Plays the effect sound, then returns this object to the pool.
	/// </summary>
	/// <param name="i_effectSoundIndex">Effect sound index.</param>
	public void Uesd_EffectSound( int i_effectSoundIndex ){
		// These lookups run only on first use, so later reuses of this pooled object skip them.
		if( audio_obj == null ) audio_obj = GetComponent<AudioSource>();
		if( CS_soundMaster == null ) CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();

		audio_obj.volume = 1f;
		audio_obj.clip = CS_soundMaster.Get_EffectSound( i_effectSoundIndex );

		StartCoroutine( EffectSoundPlay( ) );
	}
	
	//--------------------------------------- -- Private -- -----------------------------------------.
	private IEnumerator EffectSoundPlay( ){
		audio.Play();
		// The object stays out of the pool until the clip's full length has passed.
		yield return new WaitForSeconds( audio.clip.length );
		
		CS_soundMaster.Rest_EffectSound( gameObject );
	}
	
	//--------------------------------------- -- Private -- -----------------------------------------.
	private AudioSource audio_obj;
	private SoundMaster CS_soundMaster;
}
