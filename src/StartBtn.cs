/*
 * A title button that, when clicked, passes its MenuType as an int to the TitleAction found by tag
 * in Awake.
 */
using UnityEngine;

public class StartBtn : Title_RootCommon  {
	
	//--------------------------------------- Event -----------------------------------------.
	void Awake( ){
		if( CS_TitleMater == null ) CS_TitleMater = GameObject.FindWithTag("TitleManager").GetComponent<TitleAction>();
	}
	
	//--------------------------------------- Event -----------------------------------------.
	//UI 용.
	void OnClick(){
		CS_TitleMater.ButtonCenter( (int) MenuType );
	}

	
	//--------------------------------------- Script 연결.-- -----------------------------------------.
	public TitleBtnMenu MenuType = TitleBtnMenu.Menu_Start;
	
	private TitleAction CS_TitleMater;	
}
