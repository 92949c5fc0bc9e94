/*
 * A base class with vector helpers and the title button enum that StartBtn sends.
 */
using UnityEngine;

public class Title_RootCommon : MonoBehaviour {
	
	public Vector3 Y( float y ){
		return Vector3.up * y;
	}
	
	public Vector3 XYZ( float x, float y, float z ){
		return new Vector3( x, y, z );
	}
	
	//작은 제목.
	public enum TitleBtnMenu{
		Menu_Help,
		Menu_Start,
		SubMenu_back
	}
}
