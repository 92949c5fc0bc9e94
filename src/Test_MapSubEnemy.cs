/*
 * Records its world position every late frame and deactivates itself once it falls to y 0 or
 * lower. After that it stops updating.
 */
using UnityEngine;

public class Test_MapSubEnemy : MonoBehaviour {
	
	//--------------------------------------- 초기화 -----------------------------------------.
	void Start () {
		Test_is_live = true;
		
		Test_Vec3_curPos = transform.position;
	}

	void LateUpdate(){
		
		if( !Test_is_live ) return;
			
			Test_Vec3_curPos = transform.position;
			
			//밑으로 추락하는 것이 완료 되었을 때.
			if( transform.position.y <= 0f ){
				Test_is_live = false;
				gameObject.SetActive( false );
			}
		
	}
	
	public Vector3 Test_Vec3_curPos;
	
	public bool Test_is_live;
}
