/*
 * Keeps the high score and the sound setting in static fields that are written to PlayerPrefs, on
 * an object kept across scene loads.
 */
using UnityEngine;

public class SuperManager : MonoBehaviour {

#region int
	public static int i_highScore;
#endregion int

#region bool
	public static bool is_soundOn;
#endregion bool

#region Property
	public static int HighScore { set{ 
		// A missing key reads as 0, so a first run starts with a 30000 high score.
		if( value == 0 ) {
			value = 30000;
		} 
		
		i_highScore = value; PlayerPrefs.SetInt ("HighScore", i_highScore); PlayerPrefs.Save ();
		
		Debug.Log ("HighScore Save value : " + i_highScore); } get { return i_highScore; } }
	/// <summary>
	/// Stored inverted: 0 means on, so a missing key gives sound on.
	/// </summary>
	public static bool SoundSystem { set{ is_soundOn = value; if( is_soundOn ) { PlayerPrefs.SetInt ("SoundSystem", 0); } else { PlayerPrefs.SetInt ("SoundSystem", 1); } PlayerPrefs.Save (); } get{ return is_soundOn; } }
#endregion Property

#region Awake
	void Awake () {
		DontDestroyOnLoad (this.gameObject);
		Init ();
	}
#endregion Awake

#region Init
	void Init() {
		HighScore = PlayerPrefs.GetInt ("HighScore");

		if( PlayerPrefs.GetInt ("SoundSystem") == 1 ) {
			SoundSystem = false;
		} else {
			SoundSystem = true;
		}
	}
#endregion Init

}
