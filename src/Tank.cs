/*
 * Drives one pooled enemy tank from spawn to removal: Order sets its depth, sprites, health and
 * facing, then starts coroutines that aim the turret at the object tagged Char, fire missiles
 * while the tank is inside the fire zone, and walk it along the given nodes by the chosen pattern.
 * The coroutines share the is_play flag and leave their loops once it is false. The trigger
 * callbacks switch is_collider (may fire) and is_hitBGObject (covered, immune to the player's
 * shots) as the tank crosses the walls and background objects. HP_Controller applies damage, and
 * at zero health the tank shows its wreck frames for about three seconds. Rest then hands the
 * object back to the SpawnCenter.
 */
using UnityEngine;
using System.Collections;

//--------------------------------
// 설명 : 탱크 스크립트 
//--------------------------------

public class Tank : Root_Common
{
    // 각 파츠 오브젝트 확인용
    public enum Tank_Part
    {
        /// <summary>
        /// These values index UI_tankPart, so that array needs at least five sprites in this order,
        /// with the wreck at index 4.
        /// </summary>
        Head = 0,
        Body,        
        Chain,
        Shadow,
        Wreck      
    }

	/// <summary>
	/// The point where missiles spawn; they take the turret's world z angle.
	/// </summary>
	public Transform Trans_firePoint;
    /// <summary>
    /// Sprites for head, body, chain, shadow and wreck, indexed by Tank_Part.
    /// </summary>
    public UISprite[] UI_tankPart;
    private SpawnCenter CS_spawnMaster;
    private SoundMaster CS_soundMaster;

    /// <summary>
    /// Each loop coroutine keeps running only while this is true; Rest and death clear it.
    /// </summary>
    private bool is_play;
    /// <summary>
    /// True while the tank may fire; the wall and background triggers set and clear it.
    /// </summary>
    private bool is_collider;
    /// <summary>
    /// Set when the tank first meets a side or top wall limit; after that, each further side
    /// crossing flips is_collider.
    /// </summary>
    private bool is_baseCollider;
    private bool is_wreck;
    /// <summary>
    /// While set, the tank ignores player missiles and bombs and does not fire.
    /// </summary>
    private bool is_hitBGObject;
    private bool is_dieState;
    private bool is_hitAnimation;
    private string[] Str_wreckName;
    private string[] Str_chainName;
    private int i_enemyHP;
    private int i_enemyHPMax;
    private Vector3[] Vec3_node;

    private float f_waitTime;
    private float f_moveSpeed;

    public Root_Common.TankMovePattern TMPattern;

    private GameObject GObj_this;
    private GameObject GObj_target;
    private Transform Trans_thisRot;  // 해상도 조절 정보 등이 포함
    private Transform Trans_this;     // 전체 Transform
    private int i_animationIndex = 2; // 함수로 전달하기 위해 사용

    //----------
    // Cycle 
    //---------

	private void Awake()
	{
		// GObj_target marks whether setup has run; Order checks it too, so setup runs once,
		// whichever comes first.
		if(GObj_target == null)
            Init_Setting();
	}

    //------------------------
    // 실행되기 전까지 초기화   
    //------------------------
	
	void Init_Setting()
	{
        

        // If no object tagged Char exists, GObj_target stays null and this setup runs again on the
        // next Awake or Order.
        GObj_this = this.gameObject;
        Trans_this = GObj_this.transform;
        f_moveSpeed  = 70f;

		is_play = false;
        is_collider = false;
        is_baseCollider = false;
        is_wreck = false;
        is_hitBGObject = false;
        is_dieState = false;
	
		Str_chainName = new string[2];
		Str_chainName[0] = "tank_chain1";
		Str_chainName[1] = "tank_chain2";

        Str_wreckName = new string[4];
        Str_wreckName[0] = "wreck1_1";
        Str_wreckName[1] = "wreck1_2";
        Str_wreckName[2] = "wreck1_3";
        Str_wreckName[3] = "wreck1_4";
		
		// The shadow sprite keeps its scene sprite; only its position is changed later, in
		// RealTimeShadow.
		UI_tankPart[(int)Tank_Part.Head].spriteName = "tank1_gun";
        UI_tankPart[(int)Tank_Part.Body].spriteName = "tank1_body";
        UI_tankPart[(int)Tank_Part.Chain].spriteName = "tank_chain1";
        UI_tankPart[(int)Tank_Part.Wreck].spriteName = Str_wreckName[0];


		// The first child is the rotating group: its z angle drives the shadow, and
		// Tank_InitAction hides it on death.
		if(Trans_thisRot == null)
        {
            Trans_thisRot = Trans_this.GetChild(0);
        } 

		if(GObj_target == null)
            GObj_target = GameObject.FindWithTag("Char");

		if(CS_spawnMaster == null)
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();

		if(CS_soundMaster == null)
			CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
	}

    //----------------------------
    // 탱크 출격 명령
    // 1. 패턴 타입
    // 2. Vector의 배열로 받아온 움직일 정보
    // 3. 명령 내리고 다음 행동 딜레이
    // 4. 각 행동 타입에 따른 회전 각도
    // 5. 어느 플레이 영역에 나올 지 선정(
    //          0 : 기본 (겜 시작 + 보스 클리어),  
    //          1 : BG2 (보스1 : 맵2), 
    //          2 : 겜 시작 + 보스 2 클리어,
    //          3 : BG2 (보스1 : 맵2, 보스 2 : 맵3)
    //  )
    //----------------------------

	public void Order(Root_Common.TankMovePattern TM_patternIndex, Vector3[] nodeInfo, float f_delayTime, float f_angle, int i_type)
    {
		if(GObj_target == null)
			Init_Setting();

        // Type 0 puts the tank at z -5.7 and types 1 and 3 at z -5.6; type 2 keeps its current z.
        switch(i_type)
        {
        case 0:
            Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, -5.7f);
            break;
        case 1:
        case 3:
            Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, -5.6f);
            break;
        }          

        // Depth is set before the sprites change so the parts layer the same way on every spawn.
        Setting_depth(i_type);
        
        // Types 2 and 3 use the second tank look; every other type falls back to the first.
        if(i_type == 2 || i_type == 3)
        {
            UI_tankPart[(int)Tank_Part.Head].spriteName = "tank2_gun";
            UI_tankPart[(int)Tank_Part.Body].spriteName = "tank2_body";
        }
        else
        {
            UI_tankPart[(int)Tank_Part.Head].spriteName = "tank1_gun";
            UI_tankPart[(int)Tank_Part.Body].spriteName = "tank1_body";
        }

        //--------------------
        // 변수 초기화 
        //--------------------
        TMPattern = TM_patternIndex;
        // Only the InputDelayOnce patterns use this, as the extra wait before they start moving.
        f_waitTime = f_delayTime;
        is_play = true;
        is_collider = false;
        is_baseCollider = false;        
        is_wreck = false;
        is_hitBGObject = false;
        is_dieState = false;
        is_hitAnimation = false;
        // HP always comes from the EnemyType.Tank entry, whatever i_type or pattern is given.
        i_enemyHPMax = CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.Tank);
        i_enemyHP = i_enemyHPMax;

        //---------------
        // 명령 준비
        //---------------

        Tank_InitAction(is_play);
        // The body angle is set once here; the CalcMove_2 variants turn it later, and
        // RealTimeShadow follows from this angle.
        Trans_thisRot.eulerAngles = Vector3.forward * f_angle;
        RealTimeShadow(Trans_thisRot.eulerAngles.z);
        
        // Resets the colours in case a hit flash was cut off when the object was last pooled.
        UI_tankPart[(int)Tank_Part.Body].color = Color.white;
        UI_tankPart[(int)Tank_Part.Head].color = Color.white;

        if(nodeInfo != null)
        {
            // The nodes are copied, so later changes to the caller's array do not move this tank.
            Vec3_node = new Vector3[nodeInfo.Length];

            for(int i = 0;i < nodeInfo.Length;i ++)
            {
                Vec3_node[i] = nodeInfo[i];
            }

			// Without nodes the tank stays in place, but it still aims and fires.
			StartCoroutine(Tank_AI_Order());
        }             

		// Aiming and firing start even when no nodes are given; both end when is_play goes false.
		StartCoroutine(Tank_AI_Rotation());
		StartCoroutine(Tank_AI_Attack());
    }

    //------------------------------
    // 스테이지에 따른 깊이 설정
    //----------------------------
    void Setting_depth(int i_type)
    {
        switch(i_type)
        {
        case 1:
        case 3:
            // Layers run wreck, shadow, body, chain, head from bottom to top; types 1 and 3 use
            // depths 6 to 10, above the base range of 0 to 4.
            UI_tankPart[(int)Tank_Part.Wreck].depth  = 6;        
            UI_tankPart[(int)Tank_Part.Shadow].depth = 7;
            UI_tankPart[(int)Tank_Part.Body].depth   = 8;
            UI_tankPart[(int)Tank_Part.Chain].depth  = 9;
            UI_tankPart[(int)Tank_Part.Head].depth   = 10;
            break;
        default :
            UI_tankPart[(int)Tank_Part.Wreck].depth  = 0;
            UI_tankPart[(int)Tank_Part.Shadow].depth = 1;
            UI_tankPart[(int)Tank_Part.Body].depth   = 2;
            UI_tankPart[(int)Tank_Part.Chain].depth  = 3;
            UI_tankPart[(int)Tank_Part.Head].depth   = 4;
            break;
        }
    }

	void OnBecameInvisible()
	{
        // Unity calls this when no camera renders the tank, so a live or wrecked tank that leaves
        // the screen goes back to the pool.
        if(is_play || is_wreck)
            Rest();
	}

    //-----------------------
    // 그림자 위치 갱신
    //-----------------------

    void RealTimeShadow(float f_angle)
    {
        // The shadow sits on a loop at most 3 units from the centre, so it stays on one side as
        // the body turns.
        float f_x = Calc_X(f_angle);
        float f_y = Calc_Y(f_angle);
        
        // When the group is flipped around y, the x offset is mirrored so the shadow stays on the
        // same screen side.
        if(Trans_thisRot.eulerAngles.y == 180f)
            f_x *= -1;

        UI_tankPart[(int)Tank_Part.Shadow].transform.localPosition = XYZ(f_x, f_y, 0);
    }

    float Calc_X(float f_angle)
    {
        float f_x = 0f;

        // Over 0 to 90 degrees x sweeps from 3 to -3; for example 45 gives cos(90°)*3 = 0.
        if(f_angle >= 0f && f_angle <= 90f)       
        {
            f_x = Mathf.Cos(f_angle * 2f * Mathf.Deg2Rad) * 3f; 
        }

        else if(f_angle >= 180f && f_angle <= 270)
        {
            // Over 180 to 270, x sweeps back from -3 (at 180) to 3 (at 270), so it joins the flat
            // -3 that covers 90 to 180.
            f_x = Mathf.Cos( ((f_angle * 2f) - 180f) * Mathf.Deg2Rad) * 3f;
        }

        else if(f_angle > 270)
        {
            // Above 270 x stays at 3 and meets the 0-degree value of 3, so the curve has no jump.
            f_x = 3;
        }   

        else
        {
            f_x = -3;
        }

        return f_x;
    }

    float Calc_Y(float f_angle)
    {
        float f_y = 0f;

        // Y is -3 from 0 to 90, rises to 3 by 180, stays at 3 to 270, then falls back to -3 at
        // 360; for example 135 gives cos(270°)*3 = 0.
        if(f_angle >= 90f && f_angle <= 180f)      
        {
           f_y = Mathf.Cos(f_angle * 2f * Mathf.Deg2Rad) * 3f;
        }

        else if(f_angle >= 270f && f_angle <= 360f)
        {
           f_y = Mathf.Cos( ((f_angle * 2f) - 180f) * Mathf.Deg2Rad) * 3f;
        }    

        else if(f_angle > 180f)
        {
           f_y = 3; 
        }
        
        else
        {
            f_y = -3;
        }

        return f_y;
    }



    //-------------
    // 공격 함수
    //-------------
    IEnumerator Tank_AI_Attack()
    {
        float _f_distance = 0f;
        float f_attackDelay = 5f;      
        // The head's parent is the part that turns, the same transform Tank_AI_Rotation turns.
        Transform _Trans_attackPoint = UI_tankPart[(int)Tank_Part.Head].transform.parent;
        Transform _Trans_targetPos = GObj_target.transform;
        float _f_fireAngle = 0f;

        while(is_play)
        {
            // Outside the fire zone the tank only checks again every second (5 * 0.2).
            if(is_collider)
            {                
                // The Vector2 conversion drops z, so only the screen-plane distance counts.
                _f_distance = Vector2.Distance(_Trans_targetPos.position, Trans_this.position);

                // The range includes the minimum but not the maximum; outside it the tank waits a
                // frame and a second, then checks again.
                if(_f_distance >= EnemyFireDistanceMin && _f_distance < EnemyFireDistanceMax)
                {
                    _f_fireAngle = _Trans_attackPoint.eulerAngles.z;
                    // The missile and its twinkle effect share position and angle and are parented
                    // to the tank's parent, so they do not move with the tank.
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint.position, _f_fireAngle, Trans_this.parent);            
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint.position, _f_fireAngle, Trans_this.parent);                                            
                    // After a shot the tank waits 5 s, then a frame, then another second, so shots
                    // are at least about six seconds apart.
                    yield return new WaitForSeconds(f_attackDelay);                    
                }

                yield return null;
            }
            yield return new WaitForSeconds(f_attackDelay * 0.2f);
        }

        yield break;
    }

    //-----------------
    // 각도 회전 함수
    //-----------------
    IEnumerator Tank_AI_Rotation()
    {
         Transform _Trans_targetPos = GObj_target.transform;
         Vector3 _Vec3_relative = Vector3.zero;
         float _f_angle = 0f;
         Transform _Trans_attackPoint = UI_tankPart[(int)Tank_Part.Head].transform.parent;

         while(is_play)
         {
            // The target is measured in the tank root's local space, but the angle is set as a
            // world rotation below.
            _Vec3_relative = Trans_this.InverseTransformPoint(_Trans_targetPos.position);
            // Atan2(x, y) measures from local up; for example a target straight below (0, -1)
            // gives 180 - 180 = 0, one to the right (1, 0) gives 90, and one to the left gives
            // 270.
            _f_angle = 180f - Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;

            // Angles above 180 wrap to negative, so a target on the left gives 270 - 360 = -90.
            if(_f_angle > 180f)
            {
                _f_angle -= 360f;                
            }               

            _Trans_attackPoint.eulerAngles = Vector3.forward * _f_angle;
            
            yield return null;
         }

         yield return null;
    }

    //---------------
    // 보스 2 : 탱크
    //---------------    

    //-----------
    // 탱크 애니
    //-----------
    void Tank_Animation(int i_aniIndex)
    {
        // Each call moves the chain one step through hidden, tank_chain2, tank_chain1, so movement
        // loops animate it once per frame step.
        if(i_aniIndex == 2)
        {
            UI_tankPart[(int)Tank_Part.Chain].enabled = false;
            i_animationIndex = 1;
        }

        else
        {
            if(UI_tankPart[(int)Tank_Part.Chain].enabled == false)
                UI_tankPart[(int)Tank_Part.Chain].enabled = true;

            // Index 1 shows tank_chain2 and index 0 shows tank_chain1; only index 2 hides the
            // chain.
            UI_tankPart[(int)Tank_Part.Chain].spriteName = Str_chainName[i_aniIndex];

            if (i_aniIndex == 1)
            {
                i_animationIndex = 0;
            }
            else
            {
                i_animationIndex = 2;
            }

        
        }
    }

    //--------------
    // 탱크 이동 시작
    //---------------
    IEnumerator Tank_AI_Order()
    {
        //---------------------------
        // 시작하고 5초 후 실행
        //---------------------------
        yield return new WaitForSeconds(5f);

        // Movement starts five seconds after Order; aiming and firing run from the start.
        switch((int)TMPattern)
        {
        case (int)Root_Common.TankMovePattern.Infinite_TwoAction:
            yield return StartCoroutine(Tank_AI_Move(0, 0f));
            break;
        case (int)Root_Common.TankMovePattern.One_Loop_Action:
            // Two moves: to node 0, a 3 s pause on top of CalcMove's 1 s stop, then to node 1,
            // after which the loop ends.
            yield return StartCoroutine(Tank_AI_Move(2, 3f));
            break;
        case (int)Root_Common.TankMovePattern.Once_Loop_AddValueAction:
            // Once_Loop_AddValueAction and InputDelayOnce_AddValueAction use node offsets;
            // Once_LocalAllAction and InputDelayOnce_LocalAllAction use absolute nodes, as chosen in
            // Tank_AI_Move_2.
            yield return StartCoroutine(Tank_AI_Move_2(0f, (int)TMPattern));	
            break;
        case (int)Root_Common.TankMovePattern.Wait_AfterAction:
            yield return StartCoroutine(Tank_AI_Move_3());	
            break;
        case (int)Root_Common.TankMovePattern.Once_LocalAllAction:
            yield return StartCoroutine(Tank_AI_Move_2(0f, (int)TMPattern));	
            break;
        case (int)Root_Common.TankMovePattern.InputDelayOnce_LocalAllAction:
        case (int)Root_Common.TankMovePattern.InputDelayOnce_AddValueAction:
            // These patterns wait f_waitTime seconds more after the first five before walking the
            // nodes.
            yield return StartCoroutine(Tank_AI_Move_2(f_waitTime, (int)TMPattern));        
            break;
        default :
            // Other patterns get no movement; the tank stays where it is and keeps aiming and
            // firing.
            Debug.Log(" not use index : " + (int)TMPattern);
            break;
        }

		yield break;
    }



    //--------------
    // 보스 1 : 탱크
    //--------------    

    //----------------
    // 이동 + 딜레이
    //----------------
    IEnumerator Tank_AI_Move(int i_count, float f_addDelay)
    {
        // This routine reads nodes 0 and 1, so it needs at least two nodes.
        int _i_curCount = 0;
        int _i_moveIndex = 0;		

        while(is_play)
        {
            // i_count 0 means the tank rocks between the two nodes until it stops playing;
            // Infinite_TwoAction uses this.
            if(i_count != 0)            
                _i_curCount += 1;

            // Each move waits until the tank arrives and adds a one-second stop before the index
            // flips.
            yield return StartCoroutine(CalcMove(_i_moveIndex, Trans_this));

			if(_i_moveIndex == 0)           
                _i_moveIndex = 1;
            
            else            
                _i_moveIndex = 0;			

            if(i_count != 0)
            {
                if(_i_curCount >= i_count)                
                    break;                
            }

            // With i_count 2 the pause runs only between the two moves, since the loop breaks
            // before reaching it on the second pass.
            if(f_addDelay != 0)
                yield return new WaitForSeconds(f_addDelay);
        }
    }

    //------------
    // 위치 계산
    //------------
    IEnumerator CalcMove(int i_arriveIndex, Transform Trans_this)
    {
        // The node gives x and y only; the tank keeps its z depth.
        Vector3 _Vec3_copyCurNode = XYZ(Vec3_node[i_arriveIndex].x, Vec3_node[i_arriveIndex].y, Trans_this.localPosition.z);                
        RealTimeShadow(Trans_thisRot.eulerAngles.z);

        while(is_play)
        {
            Tank_Animation(i_animationIndex);          
			// Moves at 40 local units per second without turning the body, which keeps its angle
			// from Order.
			Trans_this.localPosition = Vector3.MoveTowards(Trans_this.localPosition, _Vec3_copyCurNode, Time.deltaTime * 40f);

            // MoveTowards returns the target exactly once it is within one step, so this equality
            // ends the move.
            if(Trans_this.localPosition == _Vec3_copyCurNode)
            {           
                yield return new WaitForSeconds(1f);
				break;
            }                            

            // Each step waits about one frame's time.
            yield return new WaitForSeconds(Time.deltaTime);
        }

        yield break;
    } 



    //--------------
    // 보스 2 : 탱크
    //--------------    

    //------------
    // 탱크 이동   
    //-----------
    // 
    //  i_pattern
    //   = 2 : 주요 경유지       = 4 : 돌아간 후 사라짐 1
    //   = 3 : 최종 도적 지점    = 5 : 돌아간 후 사라짐 2  
    //   = 6 : 일정 시간 기다림 이후 사라짐
    //-----------
    IEnumerator Tank_AI_Move_2(float f_delay, int i_patternIndex)
    {
        // Runs after Tank_AI_Order's five-second wait, so InputDelayOnce patterns start at 5 +
        // f_delay seconds.
        if(f_delay != 0f)        
            yield return new WaitForSeconds(f_delay);   

		int _i_moveIndex = 0;        

		while(is_play)
		{
            // The nodes are walked once in order; the loop ends after the last one, or when
            // is_play clears.
            if(_i_moveIndex >= Vec3_node.Length)
                break;

            if(i_patternIndex == (int)Root_Common.TankMovePattern.Once_Loop_AddValueAction || i_patternIndex == (int)Root_Common.TankMovePattern.InputDelayOnce_AddValueAction)
				yield return StartCoroutine(CalcMove_2(_i_moveIndex, Trans_this));
            
            else if(i_patternIndex == (int)Root_Common.TankMovePattern.Once_LocalAllAction || i_patternIndex == (int)Root_Common.TankMovePattern.InputDelayOnce_LocalAllAction)
				yield return StartCoroutine(CalcMove_2_1(_i_moveIndex, Trans_this));
		         
			_i_moveIndex += 1;
		}           	

		// The exact compare pools the tank only if the last move ends on x -270 or 160; elsewhere
		// it stays in place, still aiming and firing.
		if(Trans_this.localPosition.x == -270 || Trans_this.localPosition.x == 160)
			Rest();
    }

    //------------------------
    // 자연스런 탱크 회전 위치
    //------------------------
    IEnumerator CalcMove_2(int i_arriveIndex, Transform Trans_this)
    {
        // The node is an offset, so each leg adds to where the previous one ended; for example, a
        // tank at (0, 0) with nodes (100, 0) and (0, -50) stops at (100, 0), then at (100, -50).
        Vector3 _Vec3_Calc = Trans_this.localPosition + Vec3_node[i_arriveIndex];
        _Vec3_Calc  = XYZ(_Vec3_Calc.x, _Vec3_Calc.y, Trans_this.localPosition.z);

		Vector3 _Vec3_angle = Trans_this.localPosition - _Vec3_Calc;

        // The group's up axis points away from the destination; for example a move toward +x sets
        // up to (-1, 0), which is a z angle of 90.
        Trans_thisRot.up = _Vec3_angle.normalized;      
		
        RealTimeShadow(Trans_thisRot.eulerAngles.z);

        while(is_play)
        {
            Tank_Animation(i_animationIndex);
            // Moves at f_moveSpeed (70 units per second) and, unlike CalcMove, goes on to the next
            // node without a stop.
            Trans_this.localPosition = Vector3.MoveTowards(Trans_this.localPosition, _Vec3_Calc, Time.deltaTime * f_moveSpeed);

            if(Trans_this.localPosition == _Vec3_Calc)
            {                                
                break;
            }                            

            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    //-----------------------------
    // 즉시 회전 하는 타입의 회전 위치
    //-----------------------------
    IEnumerator CalcMove_2_1(int i_arriveIndex, Transform Trans_this)
    {          
        // Same as CalcMove_2, except the node is an absolute local position rather than an offset.
        Vector3 _Vec3_copyCurNode = XYZ(Vec3_node[i_arriveIndex].x, Vec3_node[i_arriveIndex].y, Trans_this.localPosition.z);                
		Vector3 _Vec3_angle = Trans_this.localPosition - _Vec3_copyCurNode;

		// The body turns to face the new leg at once, before moving.
		Trans_thisRot.up = _Vec3_angle.normalized;
        RealTimeShadow(Trans_thisRot.eulerAngles.z);

        while(is_play)
        {
            Tank_Animation(i_animationIndex);
            Trans_this.localPosition = Vector3.MoveTowards(Trans_this.localPosition, _Vec3_copyCurNode, Time.deltaTime * f_moveSpeed);

            if(Trans_this.localPosition == _Vec3_copyCurNode)
            {                                               
                break;
            }                            

            yield return new WaitForSeconds(Time.deltaTime);
        }
             
    }

    //---------------------
    // 보스 2 : 탱크 이동3
    //---------------------
    IEnumerator Tank_AI_Move_3()
    {
        //---------------------------
        // 3초 기다린 이후    
        //---------------------------
        yield return new WaitForSeconds(3f);   

		// Makes a single move by node 0 as an offset and then ends; the tank is not pooled here.
		yield return StartCoroutine(CalcMove_2(0, Trans_this));
    }


    //---------
    // 충돌 
    //----------
    void OnTriggerEnter(Collider other)
    {
        // The branches are tested in order, so a Wall_Bottom that is tagged Wall pools the tank
        // before any damage check.
        if(other.CompareTag("Wall") && other.name.Equals("Wall_Bottom"))
        {
            Rest();
        }

        else if(other.CompareTag("BGObject"))
        {
            // Entering a background object both stops firing and makes the tank ignore player
            // shots until it leaves.
            is_hitBGObject = true;
            is_collider = false;            
        }

        else if(!is_dieState && !is_hitBGObject && other.CompareTag("Char_Missile"))
        {
            // The damage comes from the missile's own weapon type.
            HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
        }

        else if(!is_dieState && !is_hitBGObject && other.CompareTag("Char_Bomb"))
        {
            HP_Controller(CharBoomDamage);
        }

        else if(other.CompareTag("Wall_limit") && other.name.Equals("Wall_Bottom"))
        {
            // Passing the bottom limit ends firing and resets the side-crossing state.
            is_collider = false;
            is_baseCollider = false;
        }

        else if(!is_hitBGObject && other.CompareTag("Wall_limit"))
        {
            // The first side crossing only arms is_baseCollider; each later one flips firing on or
            // off.
            if(other.name.Equals("Wall_Left") || other.name.Equals("Wall_Right"))
            {
                if(is_baseCollider == false)                
                    is_baseCollider = true;                

                else
                {
                    if(is_collider)
                        is_collider = false;
                        
                    else
                        is_collider = true;                    
                }
            }
        }
    }

    void HP_Controller(int i_hitDamage)
    {
        // A tank already dead or below zero health takes no more damage, so one kill scores only
        // once.
        if(i_enemyHP < 0 || is_dieState)
            return;

		i_enemyHP -= i_hitDamage;

        // For example, with 10 HP a hit of 4 leaves 6 and flashes; a later hit of 6 reaches 0 and
        // kills.
        if(i_enemyHP <= 0 && !is_dieState)
        {
            is_dieState = true;
            is_collider = false;            
            
            // The explosion is placed at the tank's local position under the same parent, so it
            // shows where the tank was.
            CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Tank);
            CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No2_Tank, Trans_this.localPosition, Trans_this.parent);

            CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Tank, 0));
            // This clears is_play, which ends the aim, fire and move loops, and shows the wreck
            // sprite.
            Tank_InitAction(false);
            StartCoroutine(Tank_DieAnimation());
        }        
        else
        {
            CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Tank, (int)EnemyType.TypeScore_Hit));
            
            // A hit during a flash adds score but does not restart the flash.
            if(!is_hitAnimation)            
                StartCoroutine(Hit_Animation());
        }
    }
        
    //---------------
    // Hit 애니메이션
    //---------------
    IEnumerator Hit_Animation()
    {
        // The flag blocks overlapping flashes until the colours are set back to white.
        is_hitAnimation = true;
        UI_tankPart[(int)Tank_Part.Body].color = Color.green;
        UI_tankPart[(int)Tank_Part.Head].color = Color.green;
        
        // The green lasts about ten frames' time, based on the current frame's length.
        yield return new WaitForSeconds(Time.deltaTime * 10);
        
        UI_tankPart[(int)Tank_Part.Body].color = Color.white;
        UI_tankPart[(int)Tank_Part.Head].color = Color.white;        
        
        is_hitAnimation = false;
    }

    //-------------
    // 오브젝트 리셋
    //-------------
    void Rest()
    {
        // Clearing is_play and is_wreck ends every running loop coroutine at its next check.
        is_play = false;
        is_collider = false;
        is_wreck = false;
        is_hitBGObject = false;
        is_dieState = false;

        // SpawnCenter takes the object back under the Tank type; Order resets the rest of the
        // state on reuse.
        CS_spawnMaster.Rest((int)EnemyType.Tank, GObj_this);
    }


    //-------------
    // FireZone 
    //------------
    void OnTriggerExit(Collider other)
    {
        // Leaving the top limit downward puts the tank in the fire zone, unless it is under a
        // background object or already firing.
        if(is_collider == false && is_hitBGObject == false && other.CompareTag("Wall_limit") && other.name.Equals("Wall_Top"))
        {
            is_collider = true;
            is_baseCollider = true;
        }
        else if(other.CompareTag("Wall_limit") && other.name.Equals("Wall_Bottom"))
        {
            // Leaving through the bottom limit also ends firing.
            is_collider = false;
            is_baseCollider = false;
        }
        else if(other.CompareTag("BGObject"))
        {
            // Leaving a background object turns firing on at once, even if the tank was outside
            // the fire zone.
            is_collider = true;
            is_hitBGObject = false;
        }

        else if(!is_hitBGObject && other.CompareTag("Wall_limit"))
        {
            // This branch takes every other Wall_limit exit, including the top one when the first
            // branch was skipped, and flips firing just as side entries do.
            if(is_baseCollider == false)                
                is_baseCollider = true;                

            else
            {
				if(is_collider)
					is_collider = false;
					
				else
					is_collider = true;                    
            }
        }
    }

    //-------------
    // 탱크 상태 변경
    //--------------
    void Tank_InitAction(bool is_live)
    {        
        // is_play and is_wreck always end up opposite here, so a tank is either live or a wreck.
        is_play = is_live;
        is_wreck = !is_live;

        // The live parts and the wreck sprite are never shown together.
        Trans_thisRot.gameObject.SetActive(is_play);       
        UI_tankPart[(int)Tank_Part.Wreck].gameObject.SetActive(is_wreck);

        if(is_wreck)
        {
            // The wreck starts on its first frame each time the tank dies.
            UI_tankPart[(int)Tank_Part.Wreck].spriteName = Str_wreckName[0];
        }
    }

    //-------------
    // 탱크 폭발 
    //------------
    IEnumerator Tank_DieAnimation()
    {
        // The loop ends when Rest clears is_wreck or after about three seconds.
        int _i_aniIndex = 0;
        float _f_time = 0;
        UISprite _UI_wreck = UI_tankPart[(int)Tank_Part.Wreck];                

        while(is_wreck)
        {
            // Frames run through all four wreck sprites, then wrap back to the first.
            _UI_wreck.spriteName = Str_wreckName[_i_aniIndex];
            _i_aniIndex += 1;

            if(_i_aniIndex >= Str_wreckName.Length)                
                _i_aniIndex = 0;

            yield return new WaitForSeconds(Time.deltaTime * 10);
            
            // Each pass lasts the ten frames of the wait and the frame after it, so eleven frames'
            // time is added and the wreck stays about three seconds.
            _f_time += Time.deltaTime * 11;

            // With frames of 1/60 s each pass adds 11/60 s, so about 17 passes reach three
            // seconds.
            if(_f_time >= 3f)
            {               
				break;
            }            

			yield return null;
        }        

        // The wreck goes back to the pool here when the loop ends.
        Rest();
		yield return null;
    }
}
