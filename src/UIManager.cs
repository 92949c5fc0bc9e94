/*
 * Runs the in-game HUD and the pause, continue and game-over flow. Awake caches the player, stage
 * animation and sound objects, applies the saved sound setting and resets the HUD. It then starts
 * a fade-in that ends by starting the stage animation. Score gains count up frame by frame toward
 * a target, and the best score goes to SuperManager only when it beats the stored one.
 * CurPauseState decides what the shared yes and no buttons do, and Time.timeScale is 0 while
 * paused and set back to 1 before a scene exit.
 */
using UnityEngine;
using System.Collections;

public class UIManager : Root_Common {

#region enum
	/// <summary>
	/// UI_Parts indexes UILabel_Parts and PauseWindowMenu indexes GObj_pauseWindow, so both arrays
	/// must be filled in that order.
	/// </summary>
	public enum UI_Parts											   {	Boom, HighScore,		CurScore, 			Life,			Calc_starR, Calc_starY, GameOverTime, }
	public enum PauseWindowMenu { Root, PauseSubMenu, Exit, Continue, }
	/// <summary>
	/// PS_Continue marks the game-over continue window; while it holds, pause requests are ignored.
	/// </summary>
	public enum PauseState		{ PS_Null, PS_SubMenu, PS_Exit, PS_Continue }
#endregion enum
	
#region UILabel
	public UILabel[] UILabel_Parts;
	public UISprite[] UI_charLifeList;
	public UISprite UI_gameOverView;
	public Transform Trans_cover;
	public GameObject[] GObj_pauseWindow;
	public UISprite UI_pauseWindowTitle;
	public UISprite UI_PauseWindowSound;
#endregion UILabel
		
#region int		
	int i_charLife; int i_charBomb;		int i_highScore;	int i_curScore; int i_tempScore;	int i_getItemStarCount;	
#endregion
	
#region bool
	/// <summary>
	/// is_score is true while a count-up runs, and is_gameOverDelay while the continue countdown
	/// runs. is_goTitle is set once the game-over sequence starts, and the countdown checks it
	/// before starting that sequence itself.
	/// </summary>
	bool is_renewalHiScore; bool is_score; bool is_play; bool is_gameOverDelay; bool is_pause; bool is_sound; bool is_goTitle;
#endregion bool

#region ScriptsInstance
	CharMove CS_char; BetweenStartAndFinish_Animation CS_BSAFAnimation; SoundMaster CS_soundMaster; public PauseState CurPauseState;
#endregion ScriptsInstance
	
#region Awake
	void Awake() {
		if( CS_char == null ) {
			CS_char = GameObject.FindWithTag("Char").GetComponent<CharMove>();
		}
		
		if( CS_BSAFAnimation == null ) {
			CS_BSAFAnimation = GameObject.FindWithTag("SE_Animation").GetComponent<BetweenStartAndFinish_Animation>();
		}

		is_renewalHiScore = false; is_pause = false; is_goTitle = false;

		if( SuperManager.SoundSystem ) {
			is_sound = true;		UI_PauseWindowSound.spriteName = "ui_button_sound_on"; 
		} else {
			is_sound = false;		UI_PauseWindowSound.spriteName = "ui_button_sound_off";
		}
		
		if( CS_soundMaster == null ) {
			CS_soundMaster = GameObject.FindWithTag ("SoundMaster").GetComponent<SoundMaster>();
		}
		CS_soundMaster.SettingOption( is_sound );

		BaseUIPosInit ();
		
		StartCoroutine( StartAnimation() );
	}
#endregion Awake

#region BaseUIPosInit
	void BaseUIPosInit () {
		UILabel_Parts[( int )UI_Parts.Boom].transform.parent.localPosition 		= XYZ(  -90f,    -60f, 0f );
		
		i_highScore					= SuperManager.HighScore;
		i_curScore					= 0;
		UILabel_Parts[(int)UI_Parts.HighScore].transform.parent.localPosition		= XYZ(   60f,    305f, 0f );
		record_Score( (int)UI_Parts.HighScore, i_highScore );
		
		UILabel_Parts[(int)UI_Parts.CurScore].transform.parent.localPosition 		= XYZ(  -60f,    305f, 0f );
		record_Score( (int)UI_Parts.CurScore, i_curScore );
		
		UILabel_Parts[( int )UI_Parts.Life].transform.parent.localPosition 			= XYZ(  -110f,   270f, 0f );
		i_charBomb = 3; ViewCurrentBoom();
		i_charLife = 2; CharLifeCenter();

		i_getItemStarCount = 0;
		
		if( UILabel_Parts[(int)UI_Parts.Calc_starR].transform.parent.gameObject.activeSelf ) {
			UILabel_Parts[(int)UI_Parts.Calc_starR].transform.parent.gameObject.SetActive (false);
		}

		if( UI_gameOverView.transform.parent.gameObject.activeSelf ) {
			UI_gameOverView.transform.parent.gameObject.SetActive (false);
		}
		
		is_gameOverDelay = false;
	}
#endregion BaseUIPosInit

#region UIBtn_Center
	public void UIBtn_Center( int i_index ) {			
		switch( i_index ) {
		case 6:	//boom
			if( i_charBomb > 0 ) {
				// A bomb is used only when one is left and the player is not already bombing; only
				// then does the counter drop.
				if( !CS_char.Check_BombState() ) {
					CS_char.Bomb ();			i_charBomb--;			ViewCurrentBoom();
				}
			}
			break;
		case 0:	//pause
			// Toggles the window: is_pause false opens it, true closes it.
			PauseCenter( is_pause );
			break;
		case 2:	//esc
			// Escape always closes the window.
			PauseCenter( true );
			break;
		case 1:	//sound
			if( is_sound ) {
				// The choice is saved at once through SuperManager and applied to SoundMaster.
				is_sound = false; SuperManager.SoundSystem = false;
				UI_PauseWindowSound.spriteName = "ui_button_sound_off";
			} else {
				is_sound = true; SuperManager.SoundSystem = true;
				UI_PauseWindowSound.spriteName = "ui_button_sound_on";
			}
			CS_soundMaster.SettingOption( is_sound );
			break;
		case 3: //exit
			// Swaps the pause menu for the exit confirmation; yes and no are then read as exit
			// decisions.
			UI_pauseWindowTitle.spriteName = "ui_exit";
			CurPauseState							= PauseState.PS_Exit;
			GObj_pauseWindow[( int )PauseWindowMenu.PauseSubMenu].SetActive ( false );
			GObj_pauseWindow[( int )PauseWindowMenu.Exit].SetActive ( true );
 			break;
		case 4:	//yes
			Pause_SubWindow_Decision( true );
			break;
		case 5:	//no
			Pause_SubWindow_Decision( false );
			break;

		default:
			Debug.Log ("not use index");
			break;
		}
	}

	/// <summary>
	/// This overload acts only for the cheat menu button and passes the flag straight to the
	/// player.
	/// </summary>
	public void UIBtn_Center( int i_index, bool is_invincibleState ) {
		if( i_index == ( int )UIBtnMenu.Menu_BtnCheat ) {
			CS_char.TheCheat_Invincible ( is_invincibleState );
		}
	}
#endregion UIBtn_Center

#region PauseCenter
	void PauseCenter( bool is_state ) {
		// While the continue window is up, the pause window can be neither opened nor closed, so
		// the countdown cannot be hidden.
		if( CurPauseState == PauseState.PS_Continue ) {
			return;
		}

		if( !is_state ) {
			UI_pauseWindowTitle.spriteName = "ui_pause";
			is_pause = true;
			// With timeScale at 0, Time.deltaTime is 0, so anything driven by it stands still
			// while the window is open.
			Time.timeScale = 0;
			GObj_pauseWindow[( int )PauseWindowMenu.Root].SetActive ( true );
			GObj_pauseWindow[( int )PauseWindowMenu.PauseSubMenu].SetActive ( true );
			GObj_pauseWindow[( int )PauseWindowMenu.Exit].SetActive ( false );
			GObj_pauseWindow[( int )PauseWindowMenu.Continue].SetActive ( false );
			CurPauseState 							= PauseState.PS_SubMenu;
			UILabel_Parts[(int)UIManager.UI_Parts.Boom].transform.localPosition			= XYZ(0f, 14f, 0f);
		} else {
			GObj_pauseWindow[( int )PauseWindowMenu.Root].SetActive ( false );
			is_pause = false;
			Time.timeScale = 1;
			CurPauseState							= PauseState.PS_Null;
			UILabel_Parts[(int)UIManager.UI_Parts.Boom].transform.localPosition			= XYZ(0f, 14f, -50f);
		}
	}
#endregion PauseCenter

#region Pause_SubWindow_Decision
	void Pause_SubWindow_Decision( bool is_yes ) {
		switch( ( int )CurPauseState ) {
		case ( int )PauseState.PS_Exit:
			if( is_yes ) {
				// Time.timeScale is global and stays set across scene loads, so it is reset to 1
				// before Title loads.
				Time.timeScale = 1;
				Application.LoadLevel ("Title");
			} else {
				UI_pauseWindowTitle.spriteName = "ui_pause";
				CurPauseState						= PauseState.PS_SubMenu;
				GObj_pauseWindow[( int )PauseWindowMenu.PauseSubMenu].SetActive ( true );
				GObj_pauseWindow[( int )PauseWindowMenu.Exit].SetActive ( false );
			}
			break;
		case ( int )PauseState.PS_Continue:
			GameOverWindowCenter( is_yes );
			break;

		default:
			Debug.Log ("not use");
			break;
		}
	}
#endregion Pause_SubWindow_Decision

#region OnApplicationPause_Focus
	/// <summary>
	/// Going to the background or losing focus opens the pause window; regaining focus does not
	/// close it.
	/// </summary>
	void OnApplicationPause ( bool _is ) {
		if( _is ) {
			OnApplicationFocus ( false );
		}
	}

	void OnApplicationFocus ( bool focus ) {
		if( !focus ) {
			PauseCenter ( focus );
		}
	}
#endregion OnApplicationPause_Focus

#region CharCurrentLife
	public int CharCurrentLife() {
		return i_charLife;
	}
#endregion CharCurrentLife

#region CharDie
	public void CharDie() {
		// Each death clears collected stars and saves the high score if the session's best beats
		// the stored one. Starting from 2 lives, the third death takes the count to -1 and opens
		// the continue window; earlier deaths refill bombs to 3.
		i_charLife--;			i_getItemStarCount = 0; Save_curScore();
		if( i_charLife < 0 ) {
			StartCoroutine ( ADMob_loading() );
		} else {
			i_charBomb = 3; ViewCurrentBoom();
			CharLifeCenter();
		}
	}
#endregion CharDie

#region ADMob_loading
	IEnumerator ADMob_loading() {	
		// Time.deltaTime is 0 while timeScale is 0, so time is resumed first or the continue
		// countdown would never advance.
		if( Time.timeScale == 0 ) {
			Time.timeScale = 1; 
		}
		
		StartCoroutine ( GameOver_Window() );

		yield return null;
	}
#endregion ADMob_loading

#region GameOver_Window
	IEnumerator GameOver_Window() {
		GObj_pauseWindow[( int )PauseWindowMenu.Root].SetActive ( true );
		GObj_pauseWindow[( int )PauseWindowMenu.PauseSubMenu].SetActive ( false );
		GObj_pauseWindow[( int )PauseWindowMenu.Exit].SetActive ( false );
		GObj_pauseWindow[( int )PauseWindowMenu.Continue].SetActive ( true );
		CurPauseState															= PauseState.PS_Continue;
		UI_pauseWindowTitle.spriteName = "ui_continue";
		UILabel_Parts[(int)UIManager.UI_Parts.Boom].transform.localPosition		= XYZ(0f, 14f, 0f);
		
		is_gameOverDelay = true;
		// Counts 5 seconds down, showing the value rounded to whole seconds. Continuing clears
		// is_gameOverDelay, which ends the loop with nothing more done.
		float _f_time = 5; 
		while( is_gameOverDelay )
		{
			_f_time -= Time.deltaTime;
			UILabel_Parts[( int )UI_Parts.GameOverTime].text = string.Empty + Mathf.RoundToInt (_f_time);
			if( _f_time <= 0 ) 
				break;
			yield return null;
		}
		// Reached only on timeout. If No has already started the game-over sequence, is_goTitle
		// keeps a second one from starting.
		if( is_gameOverDelay ) {
			UILabel_Parts[( int )UI_Parts.GameOverTime].text = string.Empty + 0;
			if( !is_goTitle ) {
				StartCoroutine ( GameOverAnimation () );
			}
		}

		yield return null;
	}
#endregion GameOver_Window
	
#region GameOverWindowCenter
	/// <summary>
	/// Continuing restores 3 bombs and 2 lives and revives the player, who flies in from below as
	/// at a respawn.
	/// </summary>
	public void GameOverWindowCenter( bool is_revival ) {
		if( is_revival ) {
			UILabel_Parts[(int)UIManager.UI_Parts.Boom].transform.localPosition			= XYZ(0f, 14f, -50f);
			is_gameOverDelay		= false;
			GObj_pauseWindow[( int )PauseWindowMenu.Root].SetActive ( false );
			GObj_pauseWindow[( int )PauseWindowMenu.Continue].SetActive ( false );
			i_charBomb = 3; ViewCurrentBoom();
			i_charLife = 2; CharLifeCenter();
			CS_char.Player_Revival();
			CurPauseState															= PauseState.PS_Null;
		} else {
			// The countdown keeps running after No, but it finds is_goTitle set and does not start
			// the sequence again.
			StartCoroutine ( GameOverAnimation () );
		}
	}
#endregion GameOverWindowCenter

#region GameOverAnimation
	IEnumerator GameOverAnimation() {
		is_goTitle = true;
		
		Save_curScore();
		GObj_pauseWindow[( int )PauseWindowMenu.Root].SetActive ( false );
		GObj_pauseWindow[( int )PauseWindowMenu.Continue].SetActive ( false );
		
		if( !UI_gameOverView.transform.parent.gameObject.activeSelf ) {
			UI_gameOverView.transform.parent.gameObject.SetActive (true);
		}
		
		string[] _Str_name				= new string[4]{ "game over_1", "game over_2", "game over_3", "game over_4" };
		int _i_aniIndex					= 0;
		// Shows the four frames 0.75 s apart and leaves the loop right after the last one is set.
		// Both loops here need is_play, which StartAnimation sets.
		while( is_play )
		{
			UI_gameOverView.spriteName = _Str_name[_i_aniIndex];
			_i_aniIndex++;
			if( _i_aniIndex >= _Str_name.Length ) 
				break;
			yield return new WaitForSeconds ( 0.75f );
		}
		
		yield return new WaitForSeconds ( 1f );
		
		if( !Trans_cover.gameObject.activeSelf ) {
			Trans_cover.gameObject.SetActive (true);
		}
		
		UISprite _UI_alpha				= Trans_cover.GetChild(0).GetComponent<UISprite>();
		float _f_alpha					= 0f;
		// Fades the cover in over about one second before Title loads.
		while( is_play )
		{
			_UI_alpha.alpha				= _f_alpha;
			_f_alpha					+= Time.deltaTime;
			if( _f_alpha >= 1f ) 
				break;
			yield return null;
		}
		Application.LoadLevel ("Title");
		yield return null;
	}
#endregion GameOverAnimation

#region GetItem
	public void GetItem( int i_index ) {
		if( i_index == ( int )ItemType.Boom ) {
			// ViewCurrentBoom caps the count at 9, so pickups past that are lost.
			i_charBomb ++; ViewCurrentBoom();
		} else if( i_index == ( int )ItemType.Life ) {
			i_charLife ++;
		} else if( i_index == ( int )ItemType.Star ) {
			// Stars turn into points only through the stage clear reward; a death resets them.
			i_getItemStarCount ++;
		}
	}
#endregion GetItem

#region ViewCurrentBoom
	void ViewCurrentBoom() {
		// Keeps the bomb count within 0 to 9 before it is shown.
		if( i_charBomb > 9 )
			i_charBomb	= 9;
		else
			if( i_charBomb < 0 )
				i_charBomb	= 0;
		UILabel_Parts[(int)UI_Parts.Boom].transform.localPosition		= XYZ(0f, 14f, -50f);
		UILabel_Parts[(int)UI_Parts.Boom].text = string.Empty + i_charBomb;
	}
#endregion ViewCurrentBoom

#region CalcScore
	public void CalcScore( int i_score, bool is_clearReward ) {
		// The first gain starts a count-up from the shown score; gains made during it only raise
		// the target, which the running count-up then reaches.
		if( !is_score ) {
			is_score = true;
			i_tempScore = i_curScore;
			i_tempScore += i_score;
			StartCoroutine( ScoreAnimation() );
		} else {
			i_tempScore += i_score;
		}
	}
#endregion CalcScore

#region ScoreAnimation
	IEnumerator ScoreAnimation() {
		// Adds 84 per frame and snaps to the target once reached. From 1000 to a target of 1200 it
		// shows 1084, 1168 and 1252, then 1200. With a high score of 1100, the high score shows
		// 1168, skips 1252 as past the target, and ends at 1200.
		int _i_addScoreValue = 84;
		while( is_score ) {
			if( i_curScore >= i_tempScore ) {
				i_curScore = i_tempScore;	record_Score( ( int )UI_Parts.CurScore, i_curScore );
				if( is_renewalHiScore ) {
					i_highScore = i_tempScore;	record_Score( ( int )UI_Parts.HighScore, i_highScore );
				}
				break;
			}

			i_curScore += _i_addScoreValue; record_Score( ( int )UI_Parts.CurScore, i_curScore );

			// The target, not the count that overshoots it, decides a new high score.
			if( !is_renewalHiScore ) {
				if( i_tempScore > i_highScore ) {
					is_renewalHiScore = true;
				}
			}
			if( i_curScore > i_highScore && i_curScore <= i_tempScore ) {
				i_highScore = i_curScore; 			record_Score( ( int )UI_Parts.HighScore, i_highScore );
			}

			yield return null;
		}
		// Clearing both flags lets the next CalcScore start a fresh count-up.
		is_renewalHiScore	= false;
		is_score			= false;
		yield return null;
	}
#endregion ScoreAnimation

#region record_Score
	void record_Score( int i_index, int i_ScoreValue ) 			{ UILabel_Parts[i_index].text 	= i_ScoreValue.ToString(); }
#endregion record_Score

#region CharLifeCenter
	void CharLifeCenter() {
		// Shows one icon per remaining life: with 2 lives, icons 0 and 1 are on and the rest are
		// off.
		for( int i = 0; i < UI_charLifeList.Length; i++ ) {
			if( i < i_charLife ) {
				UI_charLifeList[i].gameObject.SetActive (true);
			} else {
				UI_charLifeList[i].gameObject.SetActive (false);
			}
		}
	}
#endregion CharLifeCenter

#region StartAnimation
	IEnumerator StartAnimation() {
		if( !Trans_cover.gameObject.activeSelf ) {
			Trans_cover.gameObject.SetActive (true);
		}
		
		is_play = true;
		UISprite _UI_alpha = Trans_cover.GetChild(0).GetComponent<UISprite>();
		// The cover starts opaque, holds for half a second, then fades out over about one second
		// before the stage start animation is ordered.
		float _f_alpha = 1f;
		_UI_alpha.alpha = _f_alpha;
		yield return new WaitForSeconds ( 0.5f );
		while( is_play )
		{
			_UI_alpha.alpha			= _f_alpha;
			_f_alpha				-= Time.deltaTime;
			if( _f_alpha <= 0 ) 
				break;
			yield return null;
		}
		_UI_alpha.alpha = 0;
		Trans_cover.gameObject.SetActive (false);
		
		BetweenStartAndFinish_Animation CS_start = GameObject.FindWithTag ("SE_Animation").GetComponent<BetweenStartAndFinish_Animation>();
		CS_start.Order( ( int )BetweenStartAndFinish_Animation.State.StageStart );

		yield return null;
	}
#endregion StartAnimation
	
#region StageClearReward
	public void StageClearReward() {
		StartCoroutine ( StageClearReward_ScoreAnimation() );
	}
#endregion StageClearReward

#region StageClearReward_ScoreAnimation
	IEnumerator StageClearReward_ScoreAnimation() {
		if( !UILabel_Parts[(int)UI_Parts.Calc_starR].transform.parent.gameObject.activeSelf ) {
			UILabel_Parts[(int)UI_Parts.Calc_starR].transform.parent.gameObject.SetActive (true);
		}
		// Each star is worth 3000, moved into the score 100 per frame. With 2 stars, the first
		// pass runs while the remainder is at least 3000: it goes from 6000 down to 2900 and adds
		// 3100. The second pass goes from 2900 down to 0 and adds 2900; the step to -100 only
		// shows 0 stars and adds nothing, so exactly 6000 is added.
		int _i_rewardValue			= i_getItemStarCount * 3000;
		int _i_prevRewardValue		= _i_rewardValue;
		int _i_addScore				= 100;
		// With no stars this loop is skipped, leaving only the save, the wait and the next stage.
		for( int i = i_getItemStarCount; i >= 1; i-- ) {
			_i_prevRewardValue = i * 3000;
			UILabel_Parts[(int)UI_Parts.Calc_starY].text = string.Empty + i;
			while( _i_rewardValue >= _i_prevRewardValue - 3000 ) {
				_i_rewardValue -= _i_addScore;
				if( _i_rewardValue >= 0 ) {
					UILabel_Parts[(int)UI_Parts.Calc_starR].text = string.Empty + _i_rewardValue;
				} else {
					UILabel_Parts[(int)UI_Parts.Calc_starY].text = string.Empty + 0;
					break;
				}
				
				i_curScore 											+= _i_addScore;
				// A count-up still running ends at its target, so the reward raises it too.
				i_tempScore											+= _i_addScore;
				record_Score( ( int )UI_Parts.CurScore, i_curScore );
				

				// The high score display rises with the reward directly, without a count-up.
				if( i_curScore > i_highScore ) {
					i_highScore = i_curScore; 		
					record_Score( ( int )UI_Parts.HighScore, i_highScore );
				}

				yield return null;
			}
			yield return null;
		}

		// The stars are used up and the score is saved; the panel then stays for 2 seconds before
		// the next stage starts.
		i_getItemStarCount = 0;
		Save_curScore ();

		yield return new WaitForSeconds ( 2f );
		
		if( UILabel_Parts[(int)UI_Parts.Calc_starR].transform.parent.gameObject.activeSelf ) {
			UILabel_Parts[(int)UI_Parts.Calc_starR].transform.parent.gameObject.SetActive (false);
		}
		yield return null;
		
		CS_BSAFAnimation.PlayNextStage();

		yield return null;
	}
#endregion StageClearReward_ScoreAnimation

#region Save_curScore
	void Save_curScore() {
		// Writes to PlayerPrefs only when the session's best beats the stored one; an equal or
		// lower score leaves it untouched.
		if( i_highScore <= SuperManager.HighScore ) {
			return;
		}
		SuperManager.HighScore = i_highScore;
	}
#endregion Save_curScore

}
