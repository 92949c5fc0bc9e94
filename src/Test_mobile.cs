/*
 * A UI button that, on click, passes its Check_Menu value as an int to UIManager.UIBtn_Center. The
 * UIManager is found by tag in Start.
 */
using UnityEngine;

public class Test_mobile : Root_Common {
	
	private UIManager CS_uiMaster;
	
	//--------------------------------------- -- 초기화 -- -----------------------------------------.
	void Start( ) {
		if( CS_uiMaster == null ) CS_uiMaster = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
	}

	//--------------------------------------- -- Event -- -----------------------------------------.
	//UI 용.
	void OnClick(){
		CS_uiMaster.UIBtn_Center( (int) Check_Menu );
	}
	//--------------------------------------- -- Script 연결.-- -----------------------------------------.
	//내 버튼 메뉴 확인.
	public int i_index;
	public UIBtnMenu Check_Menu = UIBtnMenu.Menu_Btn_Boom;
}
