using UnityEngine;

/// <summary>
/// Scales this object to the chosen screen profile; an unlisted screen size makes the app quit
/// instead of guessing a scale.
/// </summary>
public class ScreenSet : MonoBehaviour {
#region bool
	public bool is_Andriod;
#endregion bool

#region Awake
	void Awake () {
		float f_scale = 0.0f;
		if( Application.platform == RuntimePlatform.Android ) {
			Debug.Log ("andriod Screen setting");
			f_scale = SetAndroid_PlayDeviceScreenSize();
		} else if( Application.platform == RuntimePlatform.IPhonePlayer ) {
			Debug.Log ("ios Screen Setting");
			f_scale = SetIphone_PlayDeviceScreenSize();
		} else {
			Debug.Log ("Editor Screen Setting.");
			// Outside a device, the is_Andriod flag picks which phone profile the editor imitates.
			if( !is_Andriod ) {
				f_scale = SetIphone_PlayDeviceScreenSize();
			} else {
				f_scale = SetAndroid_PlayDeviceScreenSize();
			}
		}

		this.transform.localScale = Vector3.one * f_scale;
	}
#endregion Awake

#region SetAndroid_PlayDeviceScreenSize
	/// <summary>
	/// Sets the Andriod_ play device screen size.
	/// </summary>
	/// <returns>Local Scale</returns>
	float SetAndroid_PlayDeviceScreenSize() {		
		int i_screenHeight	= Screen.height; int i_screenWidth		= 0; float f_localScale	= 0.0f; 
		
		// Only the listed heights are supported; the width is matched to the height, e.g. a 1920
		// height gets 1080 width and scale 1.5.
		switch( i_screenHeight ) {
		case 1776: //galaxy s5, note3
		case 1920: //galaxy s4, HTC one, nexus 4
			i_screenWidth	= 1080;		f_localScale	= 1.5f;
			break;
		case 1280:
			// A 1280 height with any width other than 720 or 800 is unlisted and quits.
			if( Screen.width == 720 ) {	//nexus 4 , galaxy s3 
				f_localScale	= 1f;	i_screenWidth	= 720;
			} else if( Screen.width == 800 ) { //nexus7
				f_localScale	= 1.11f; i_screenWidth	= 800;
			} else {
				goto default;
			}
			break;
		case 1184: //nexus s v2
			i_screenWidth	= 720;		f_localScale	= 1f;
			break;
		// Quit only takes effect later, so SetResolution below still runs with width 0 and the
		// method returns scale 0.
		default:
			Debug.Log ("Not Use Screen Size");
			Application.Quit();
			break;
		}
		
		Screen.SetResolution( i_screenWidth, i_screenHeight, false );
		
		return f_localScale;
	}
#endregion SetAndroid_PlayDeviceScreenSize

#region SetIphone_PlayDeviceScreenSize
	/// <summary>
	/// Sets the iphone_ play device screen size.
	/// </summary>
	/// <returns>Local Scale</returns>
	float SetIphone_PlayDeviceScreenSize() {		

		int i_screenHeight = Screen.height; int i_screenWidth = 0; float f_localScale = 0.0f;

		// Only a 1136 height is supported here, giving 640 wide at scale 0.89.
		switch( i_screenHeight ) {
		case 1136:
			i_screenWidth = 640; f_localScale = 0.89f;
			break;
		default:
			Debug.Log ("Not Use Screen Size");
			Application.Quit ();
			break;
		}
		
		Screen.SetResolution( i_screenWidth, i_screenHeight, false );

		return f_localScale;
	}
#endregion SetIphone_PlayDeviceScreenSize

}
