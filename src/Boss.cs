/*
 * Runs one boss enemy from its first appearance on screen until it is wrecked. When the boss first
 * becomes visible, Init sets its HP and visible parts from i_bossIndex. Two coroutine families
 * then run side by side: Boss_AI_Move walks the boss through the Vec3_node waypoints, and
 * Boss_AI_Attack starts the firing loop chosen by the same index, which spawns missiles through
 * SpawnCenter. Every loop tests the shared is_play flag, so setting it false stops them all.
 * HP_Controller sets it false at zero HP, and Boss_AI_Move sets it false at the end of the route
 * for most indices. Hits arrive through OnTriggerEnter; they tint the sprites, start low-HP smoke,
 * and on death play the explosion and wreck frames before notifying BossManager.
 */
using UnityEngine;
using System.Collections;

public class Boss : Root_Common
{
    /// <summary>
    /// Chooses the branch in Init, Boss_AI_Attack, Boss_AI_Move, Hit_EffectAnimation and
    /// DieAnimation. Cases 0 to 9 are handled. Indices 4 and 9 are never snapped to waypoints and
    /// keep running after the route ends.
    /// </summary>
    public int i_bossIndex;

    /// <summary>
    /// All three references are filled by tag lookup in Start when they are not already set. Every
    /// spawn, score and sound call goes through them.
    /// </summary>
    SpawnCenter CS_spawnMaster;
    BossManager CS_bossMaster;
    SoundMaster CS_soundMaster;

    #region bossObjects

    //target
    public GameObject GObj_target;

    //rotate
    public Transform Trans_Rot;

    //firePoints
    public Transform[] Trans_firePoint;

    //animation target
    public UISprite[] UI_BossPart;
    /// <summary>
    /// Holds the sprite names for the gun animation frames. Init fills it for indices 0 and 1
    /// always, and for 2 and 7 only for the listed i_enemyHPMax values. It is read by
    /// Boss_AI_AttackAction, AI_Attack_1_Animation and both AI_Attack_2 animations.
    /// </summary>
    string[] Str_name;

    //move
    public Vector3[] Vec3_node;
    /// <summary>
    /// Holds the pause after arriving at each waypoint, in seconds, with the same index as
    /// Vec3_node. It needs at least as many entries as Vec3_node.
    /// </summary>
    public float[] f_aniTime;
    /// <summary>
    /// Acts as the master run flag. It is set true on first visibility and set false at death, or
    /// at the route end for indices other than 4 and 9. Every while-loop in the class checks it,
    /// and DieAnimation's wreck loops run only while it stays false.
    /// </summary>
    bool is_play;

    //damage (effect (hp low))
    bool is_damageEffect_1;
    /// <summary>
    /// Stays true while the short green hit flash is running, so a new hit does not start a second
    /// overlapping flash.
    /// </summary>
    public bool is_hitAnimation;
    /// <summary>
    /// Sets the interval in seconds for the low-HP smoke effects. HP_Controller sets it to the
    /// current HP fraction, so 0.35 of max HP gives 0.35 s between effects.
    /// </summary>
    float f_damageEffectDelay;

    //HP
    public int i_enemyHP;
    /// <summary>
    /// Init overwrites this for indices 0 (75) and 1 (135). For the other indices the scene value
    /// is used, and it also picks the variant: 180, 135, 150, 200 or 400 select different sprites,
    /// sub-enemies and patterns.
    /// </summary>
    public int i_enemyHPMax;

    //hit animation
    public Transform[] Trans_damagePoints;


    //bossdestroyBoom
    string[] Str_bossBoomName;

    //special Stage_5
    int i_stage5SubTurretCount;
    /// <summary>
    /// Counts the Train_Tank units spawned per wave in the left and right wave. Init starts each at
    /// 2, and Stage5Boss_SubTurretState raises them.
    /// </summary>
    int i_stage5SubSpawnLCount;
    int i_stage5SubSpawnRCount;

    //this
    Transform Trans_this;
    #endregion

    #region Object init
    /// <summary>
    /// Builds eight empty child transforms to serve as muzzle positions. Each attack pattern moves
    /// the ones it needs in local space. This array therefore replaces whatever was assigned in the
    /// scene.
    /// </summary>
    void Awake()
    {
        Trans_this = transform;

        // Eight points are created, which is the most any pattern uses, in AI_Attack_3.
        Trans_firePoint = new Transform[8];
        for (int i = 0; i < Trans_firePoint.Length; i++)
        {
            Trans_firePoint[i] = new GameObject("FirePoint").transform;
            Trans_firePoint[i].parent = Trans_this;
        }  
    }

    /// <summary>
    /// Caches references and fixes the boss's depth. The null checks let values set in the scene,
    /// or set before Start runs, take priority.
    /// </summary>
    void Start()
    {
        if (Trans_this == null) { Trans_this = transform; }
        f_damageEffectDelay = 0;
        
        // Forces world z to -5.7 and keeps x and y. Boss_AI_Move later carries the local z it
        // finds into every waypoint.
        Trans_this.position = new Vector3(Trans_this.position.x, Trans_this.position.y, -5.7f);

        if (CS_spawnMaster == null) { CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>(); }
        if (CS_bossMaster == null) { CS_bossMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<BossManager>(); }
        if (CS_soundMaster == null) { CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>(); }
        if (GObj_target == null) { GObj_target = GameObject.FindWithTag("Char"); }

        // Lists the nine explosion frames that DieAnimation steps through, in order.
        Str_bossBoomName = new string[9];
        Str_bossBoomName[0] = "boss_boom1_1";
        Str_bossBoomName[1] = "boss_boom1_2";
        Str_bossBoomName[2] = "boss_boom1_3";
        Str_bossBoomName[3] = "boss_boom1_4";
        Str_bossBoomName[4] = "boss_boom1_5";
        Str_bossBoomName[5] = "boss_boom1_6";
        Str_bossBoomName[6] = "boss_boom1_7";
        Str_bossBoomName[7] = "boss_boom1_8";
        Str_bossBoomName[8] = "boss_boom1_9";
    }

    //ordered by object
    public void Order()
    {
    }
    #endregion

    #region Boss init
    /// <summary>
    /// Unity calls this when a renderer on the object becomes visible to a camera. The is_play
    /// guard keeps Init and the coroutines from starting twice while the boss is running. Once
    /// is_play is false again, after death or route end, a later visibility event starts everything
    /// afresh.
    /// </summary>
    void OnBecameVisible()
    {
        if (!is_play)
        {
            Init(i_bossIndex);
            is_play = true;
            is_hitAnimation = false;
            // Clears any green tint left on the parts, because is_hitAnimation has just been set
            // false.
            Hit_EffectAnimation(is_hitAnimation);

            // Movement and attack run as independent coroutines. Each ends on its own when is_play
            // turns false.
            StartCoroutine(Boss_AI_Move());
            StartCoroutine(Boss_AI_Attack());
        }
    }

    /// <summary>
    /// Resets HP and the part visibility for one boss type. The index is cast from Boss1_Part, so
    /// UI_BossPart must follow that enum's order. Cases 2 to 9 use the i_enemyHPMax already set in
    /// the scene, both as the HP and to choose between variants.
    /// </summary>
    void Init(int i_bossType)
    {
        if (Trans_this == null) { Trans_this = transform; }
        is_damageEffect_1 = false;

        switch (i_bossType)
        {
            //stage1
            case 0:
                // Only cases 0 and 1 set their own maximum HP. Every later case copies the scene
                // value into i_enemyHP.
                i_enemyHPMax = 75;
                i_enemyHP = i_enemyHPMax;

                Str_name = new string[3];
                Str_name[0] = "boss1_gun1";
                Str_name[1] = "boss1_gun2";
                Str_name[2] = "boss1_gun3";

                UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                break;

            //stage1.5
            case 1:
                i_enemyHPMax = 135;
                i_enemyHP = i_enemyHPMax;

                Str_name = new string[3];
                Str_name[0] = "boss2_gun1";
                Str_name[1] = "boss2_gun2";
                Str_name[2] = "boss2_gun3";

                UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                break;

            //stage2
            case 2:
                i_enemyHP = i_enemyHPMax;

                // If i_enemyHPMax is neither 180 nor 135, Str_name is not assigned here for this
                // boss.
                if (i_enemyHPMax == 180)
                {
                    Str_name = new string[2];
                    Str_name[0] = "boss3_1_gun1";
                    Str_name[1] = "boss3_1_gun2";
                }
                else if (i_enemyHPMax == 135)
                {
                    Str_name = new string[2];
                    Str_name[0] = "boss3_2_gun1";
                    Str_name[1] = "boss3_2_gun2";
                }

                UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL_].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunR_].gameObject.SetActive(false);
                break;

            //stage3
            case 3:
                i_enemyHP = i_enemyHPMax;

                // Chooses the first body frame to match the body sprites that
                // AI_Attack_3_baseBodyAnimation alternates for the same HP value.
                if (i_enemyHPMax == 180)
                {
                    UI_BossPart[(int)Boss1_Part.Body].spriteName = "boss4_1_body1";
                }
                else if (i_enemyHPMax == 135)
                {
                    UI_BossPart[(int)Boss1_Part.Body].spriteName = "boss4_2_body1";
                }

                UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL_].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunR_].gameObject.SetActive(false);
                break;

            //stage5
            case 4:
                i_enemyHP = i_enemyHPMax;

                // Resets the sub-turret and wave counters before the turrets spawn.
                // Stage5Boss_SubTurretState then counts up from zero.
                i_stage5SubTurretCount = 0;
                i_stage5SubSpawnLCount = 2;
                i_stage5SubSpawnRCount = 2;

                // Spawns the fixed ring of turrets around this boss. AI_Attack_4 later runs tank
                // waves whose sizes depend on those turrets through Stage5Boss_SubTurretState.
                Stage5_SubTurretSpawn();

                UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL_].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunR_].gameObject.SetActive(false);
                // Pre-selects the first wreck frame, so the wreck shown at death starts on the
                // same frame that DieAnimation's stage-5 loop begins with.
                UI_BossPart[(int)Boss1_Part.Wreck].spriteName = "boss5_wreck1";
                break;

            //stage6
            case 5:
                i_enemyHP = i_enemyHPMax;

                if (i_enemyHPMax == 180)
                {
                    UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunL_].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunR_].gameObject.SetActive(false);
                }
                else if (i_enemyHPMax == 150)
                {
                    UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunL_].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunR_].gameObject.SetActive(false);
                }
                break;

            //stage7
            case 6:
                i_enemyHP = i_enemyHPMax;

                if (i_enemyHPMax == 180)
                {
                    // Only the 180 variant tells the bridge object to start. The 150 variant
                    // leaves it as it is.
                    GameObject.FindWithTag("Stage7_BossBridge").GetComponent<Boss_7_bridge>().Order();

                    UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunL_].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunR_].gameObject.SetActive(false);
                }
                else if (i_enemyHPMax == 150)
                {
                    UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                    UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunL_].gameObject.SetActive(false);
                    UI_BossPart[(int)Boss1_Part.GunR_].gameObject.SetActive(false);
                }
                break;

            //stage8
            case 7:
                i_enemyHP = i_enemyHPMax;

                if (i_enemyHPMax == 200)
                {
                    Str_name = new string[3];
                    Str_name[0] = "boss8_2_gun1";
                    Str_name[1] = "boss8_2_gun2";
                    Str_name[2] = "boss8_2_gun3";
                }
                else if (i_enemyHPMax == 135)
                {
                    Str_name = new string[3];
                    Str_name[0] = "boss8_1_gun1";
                    Str_name[1] = "boss8_1_gun2";
                    Str_name[2] = "boss8_1_gun3";
                }

                UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                break;

            //stage9
            case 8:
                i_enemyHP = i_enemyHPMax;

                UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                break;

            //stage10
            case 9:
                // The 400 variant spawns its turrets and moves itself first. The HP reset below
                // then applies to either variant.
                if (i_enemyHPMax == 400)
                {
                    Stage_10_SubTurretSpawn();
                }

                i_enemyHP = i_enemyHPMax;

                UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(true);
                UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(false);
                UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Spawns 17 turrets at fixed positions through SpawnCenter: eight with the value 3 and nine
    /// with the value 4 in the third argument. The boss's parent is passed as the last argument, so
    /// the coordinates are given in the same space as the boss's own local position.
    /// </summary>
    void Stage5_SubTurretSpawn()
    {
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-161, 945, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-190, 945, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-204, 885, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-145, 885, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(33, 886, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(93, 886, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(78, 945, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(48, 945, 0), 3, Trans_this.parent);

        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(64, 825, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(20, 825, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-25, 810, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-85, 810, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-55, 765, 0), 4, Trans_this.parent);
                 
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-40, 855, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-70, 855, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-130, 825, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-174, 825, 0), 4, Trans_this.parent);
    }

    /// <summary>
    /// Places the boss at a fixed local point before spawning 16 turrets around it: nine with 3 and
    /// seven with 4. Boss_AI_Move skips the first-waypoint snap for index 9, so this position
    /// stays.
    /// </summary>
    void Stage_10_SubTurretSpawn()
    {
        Trans_this.localPosition = new Vector3(30.9f, 960, Trans_this.localPosition.z);

        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(109, 816, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(138, 847, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(167, 877, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(20, 816, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-10, 847, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-42, 877, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(94, 907, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(64, 907, 0), 3, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(34, 907, 0), 3, Trans_this.parent);

        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-68, 665.5f, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-39, 695.5f, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(6, 725, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-24, 755.5f, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(-54, 784.5f, 0), 4, Trans_this.parent);

        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(185, 784.5f, 0), 4, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.Turret, new Vector3(125, 725, 0), 4, Trans_this.parent);
    }

    #endregion

    #region Boss AI_attack
    /// <summary>
    /// Starts one pattern coroutine for the boss index and ends after a single frame. The pattern
    /// runs on by itself. Indices 1 and 7 share AI_Attack_1, and an index outside 0 to 9 starts
    /// nothing.
    /// </summary>
    IEnumerator Boss_AI_Attack()
    {
        switch (i_bossIndex)
        {
            //stage1
            case 0:
                StartCoroutine(AI_Attack_0());
                break;
            //stage1.5 && stage8-1
            case 1:
            case 7:
                StartCoroutine(AI_Attack_1());
                break;
            //stage2
            case 2:
                StartCoroutine(AI_Attack_2());
                break;
            //stage3
            case 3:
                StartCoroutine(AI_Attack_3());
                break;
            //stage5
            case 4:
                StartCoroutine(AI_Attack_4());
                break;
            //stage6
            case 5:
                StartCoroutine(AI_Attack_5_1());
                break;
            //stage7
            case 6:
                StartCoroutine(AI_Attack_6());
                break;
            //stage9
            case 8:
                StartCoroutine(AI_Attack_7());
                break;
            //stage10
            case 9:
                StartCoroutine(AI_Attack_8_LastBoss());
                break;
            default:
                break;
        }

        yield return null;
    }
    #endregion

    #region boss atk ptn
    /// <summary>
    /// Alternates the GunL (1) and GunR (2) parts, with a one-second rest after each GunR volley.
    /// _i_attackCount cycles 0 to 7. Counts 4 to 7 select the wider six-missile volley in
    /// Boss_AI_AttackFire, so each cycle gives four three-missile volleys, then four six-missile
    /// volleys.
    /// </summary>
    IEnumerator AI_Attack_0()
    {
        int _i_index = 1;
        int _i_attackCount = 0;

        while (is_play)
        {
            // Waits for the whole open-and-fire animation before switching guns, so the two guns
            // never animate at once.
            yield return StartCoroutine(Boss_AI_AttackAction(_i_index, _i_attackCount));

            if (_i_index == 1) { _i_index = 2;}
            else 
            { 
                _i_index = 1;
                yield return new WaitForSeconds(1.0f);
            }

            _i_attackCount++;
            if (_i_attackCount > 7) { _i_attackCount = 0; }
        }
    }

    /// <summary>
    /// Shows the gun part and sets Str_name frames 0, 1 and 2 in turn. After the third frame it
    /// fires from the part's position and hides the part. It always stops after three frames, so
    /// Str_name needs at least three entries.
    /// </summary>
    IEnumerator Boss_AI_AttackAction(int i_index, int i_attackPattern)
    {
        int _i_nameIndex = 0;

        while (is_play)
        {
            if (!UI_BossPart[i_index].gameObject.activeSelf)
            {
                UI_BossPart[i_index].gameObject.SetActive(true);
            }

            UI_BossPart[i_index].spriteName = Str_name[_i_nameIndex];
            _i_nameIndex++;

            if (_i_nameIndex > 2)
            {
                Boss_AI_AttackFire(UI_BossPart[i_index].transform.position, i_attackPattern);
                UI_BossPart[i_index].gameObject.SetActive(false);
                yield break;
            }

            // Waiting five times the last frame's duration gives roughly a five-frame step at the
            // current frame rate.
            yield return new WaitForSeconds(Time.deltaTime * 5.0f);
        }
    }

    /// <summary>
    /// Fires a spread at the player from a world position. The direction from the target to the
    /// gun, flattened to the x-y plane, is written into Trans_Rot.up. Its z rotation is then read
    /// back as the base angle. Three missiles go at 0 and ±45 degrees. Patterns 4 and up add three
    /// more at +135, +180 and +225, giving six directions 45 degrees apart around two opposite
    /// fans.
    /// </summary>
    void Boss_AI_AttackFire(Vector3 Vec3_startPos, int i_attackPattern)
    {
        // Looks the target up again if the player object was missing or destroyed since Start.
        if (GObj_target == null) { GObj_target = GameObject.FindWithTag("Char"); }

        Vector3 _Vec3_temp = Vec3_startPos - GObj_target.transform.position;
        // Drops the z difference so the normalised direction lies in the play plane. The boss sits
        // at z -5.7, so without this the vector would tilt out of the plane.
        _Vec3_temp = new Vector3(_Vec3_temp.x, _Vec3_temp.y, 0);

        Vector3 _Vec3_normal = _Vec3_temp.normalized;
        // Trans_Rot is rotated as a side effect of this aim. It is also the transform passed for
        // the stage-5 tanks.
        Trans_Rot.up = _Vec3_normal;

        float f_angle = Trans_Rot.eulerAngles.z;
        CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);

        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Vec3_startPos, f_angle, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Vec3_startPos, f_angle - 45, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Vec3_startPos, f_angle + 45, Trans_this.parent);

        if (i_attackPattern >= 4)
        {
            CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Vec3_startPos, f_angle + 180, Trans_this.parent);
            CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Vec3_startPos, f_angle + 135, Trans_this.parent);
            CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Vec3_startPos, f_angle + 225, Trans_this.parent);
        }

        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Vec3_startPos, f_angle, Trans_this.parent);
    }

    /// <summary>
    /// Places two muzzles at local x -29 and 19. The animation-plus-fire step then repeats once a
    /// second. _i_attackCount never resets, so the spread in AI_Attack_1_Fire widens as the fight
    /// lasts longer.
    /// </summary>
    IEnumerator AI_Attack_1()
    {
        Trans_firePoint[0].localPosition = Vector3.right * -29;
        Trans_firePoint[1].localPosition = Vector3.right * 19;

        int _i_attackCount = 0;
        while (is_play)
        {
            yield return StartCoroutine(AI_Attack_1_Animation(_i_attackCount, Trans_firePoint[0], Trans_firePoint[1]));

            _i_attackCount++;
            yield return new WaitForSeconds(1.0f);
        }

        yield return null;
    }

    /// <summary>
    /// Always animates the GunL part (index 1) through every Str_name entry. It then fires once
    /// from each of the two given muzzles, hides the part and returns.
    /// </summary>
    IEnumerator AI_Attack_1_Animation(int i_attackCount, Transform Trans_firePointL, Transform Trans_firePointR)
    {
        int _i_index = 1;
        int _i_nameIndex = 0;

        while (is_play)
        {
            if (!UI_BossPart[_i_index].gameObject.activeSelf)
            {
                UI_BossPart[_i_index].gameObject.SetActive(true);
            }

            UI_BossPart[_i_index].spriteName = Str_name[_i_nameIndex];
            _i_nameIndex++;

            if (_i_nameIndex >= Str_name.Length)
            {
                AI_Attack_1_Fire(i_attackCount, Trans_firePointL);
                AI_Attack_1_Fire(i_attackCount, Trans_firePointR);
                UI_BossPart[_i_index].gameObject.SetActive(false);
                break;
            }

            yield return new WaitForSeconds(Time.deltaTime * 5.0f);
        }

        yield return null;
    }

    /// <summary>
    /// Fires t missiles in a fan around the aimed angle, with 30 degrees between missiles. t grows
    /// with the volley count: 3 for counts 0 to 11, 5 up to 19, 7 up to 27, and 9 from 28 on.
    /// </summary>
    void AI_Attack_1_Fire(int i_attackCount, Transform Trans_firePoint)
    {
        int t = 3;

        if (i_attackCount < 12) { t = 3; }
        else if (i_attackCount < 20) { t = 5; }
        else if (i_attackCount < 28) { t = 7; }
        else { t = 9; }

        // Turns the target into the muzzle's local space. Atan2(x, y) is then the clockwise angle
        // from local up, and 180 minus it is 0 when the target is straight below. Example: a
        // target at local (-10, 10) gives -45, then 225, which wraps to -135.
        Vector3 _Vec3_relative = Trans_firePoint.InverseTransformPoint(GObj_target.transform.position);
        float _f_angle = Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
        _f_angle = 180 - _f_angle;

        if (_f_angle > 180)
        {
            _f_angle -= 360;
        }

        int _i_value = 0;
        int _i_count = 0;

        // Splits the fan around the centre. For t = 5, _i_count is 2, so i = 0, 1, 2 give 0, +30,
        // +60 and i = 3, 4 give -30, -60. For t = 9 the offsets reach ±120.
        _i_count = (int)(t * 0.5f);

        for (int i = 0; i < t; i++)
        {
            if (i <= _i_count)
            {
                _i_value = i * 30;
            }
            else
            {
                _i_value = (i - _i_count) * -30;
            }

            CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint.position, _i_value + _f_angle, Trans_this.parent);
        }

        CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
        // Spawns the muzzle flash with a fixed angle of 0, because only its position matters here.
        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint.position, 0, Trans_this.parent);
    }

    /// <summary>
    /// Alternates GunR on muzzle 1 and GunL on muzzle 0, starting with GunR. After every eight
    /// volleys, when _i_fireCount goes past 7 and resets, it pauses one second. Otherwise the next
    /// volley starts one frame later.
    /// </summary>
    IEnumerator AI_Attack_2()
    {
        Trans_firePoint[0].localPosition = Vector3.right * -12.5f;
        Trans_firePoint[1].localPosition = Vector3.right * 3.5f;

        int _i_curAnimationIndex = 2;
        Transform _Trans_fire = Trans_firePoint[1];

        int _i_fireCount = 0;

        while (is_play)
        {
            yield return StartCoroutine(AI_Attack_2_Animation(_i_curAnimationIndex, _Trans_fire));

            if (_i_curAnimationIndex == 1)
            {
                _i_curAnimationIndex = 2;
                _Trans_fire = Trans_firePoint[1];
            }
            else
            {
                _i_curAnimationIndex = 1;
                _Trans_fire = Trans_firePoint[0];
            }

            _i_fireCount++;

            if (_i_fireCount > 7)
            {
                _i_fireCount = 0;
                yield return new WaitForSeconds(1.0f);
            }

            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// Plays frames 0, 1, then 1, 0 (frame 2 is never shown), firing when the index drops below
    /// zero. Showing the part also starts the matching under-part animation.
    /// </summary>
    IEnumerator AI_Attack_2_Animation(int i_aniIndex, Transform Trans_firePoint)
    {
        // _i_value is the step direction: +1 while rising and -1 after the turn at frame index 2.
        int _i_curAniIndex = 0;
        int _i_value = 1;

        while (is_play)
        {
            // Only the first step of a volley, when the part starts hidden, starts the under-part
            // animation. If the part was already visible, no matching under-part animation is
            // started.
            if (!UI_BossPart[i_aniIndex].gameObject.activeSelf)
            {
                UI_BossPart[i_aniIndex].gameObject.SetActive(true);
                StartCoroutine(AI_Attack_2_Animation_1(i_aniIndex));
            }
            else
            {
                if (_i_curAniIndex == 2 && UI_BossPart[i_aniIndex].gameObject.activeSelf)
                {
                    _i_curAniIndex = 1;
                    _i_value = _i_value * -1;
                }
                else
                {
                    UI_BossPart[i_aniIndex].spriteName = Str_name[_i_curAniIndex];
                    _i_curAniIndex += 1 * _i_value;

                    if (_i_curAniIndex < 0)
                    {
                        UI_BossPart[i_aniIndex].gameObject.SetActive(false);
                        AI_Attack_2_Fire(Trans_firePoint);
                        break;
                    }
                }
            }
            // Each step waits about two frames. The six steps from show to fire take roughly
            // twelve frames.
            yield return new WaitForSeconds(Time.deltaTime * 2.0f);
        }

        yield return null;
    }

    IEnumerator AI_Attack_2_Animation_1(int i_aniIndex)
    {
        // GunL is paired with GunL_ and GunR with GunR_; any other index is used as given.
        if (i_aniIndex == (int)Boss1_Part.GunL) { i_aniIndex = (int)Boss1_Part.GunL_; }
        else if (i_aniIndex == (int)Boss1_Part.GunR) { i_aniIndex = (int)Boss1_Part.GunR_; }

        // Uses the same up-then-down frame walk as AI_Attack_2_Animation, but each step waits
        // about five frames before acting. It therefore plays slower, does not fire, and keeps
        // running after the main part has fired.
        int _i_curAniIndex = 0;
        int _i_value = 1;

        while (is_play)
        {
            yield return new WaitForSeconds(Time.deltaTime * 5.0f);

            if (!UI_BossPart[i_aniIndex].gameObject.activeSelf)
            {
                UI_BossPart[i_aniIndex].gameObject.SetActive(true);
            }
            else
            {
                if (_i_curAniIndex == 2 && UI_BossPart[i_aniIndex].gameObject.activeSelf)
                {
                    _i_curAniIndex = 1;
                    _i_value = _i_value * -1;
                }
                else
                {
                    UI_BossPart[i_aniIndex].spriteName = Str_name[_i_curAniIndex];
                    _i_curAniIndex += 1 * _i_value;

                    if (_i_curAniIndex < 0)
                    {
                        UI_BossPart[i_aniIndex].gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }

        yield return null;
    }

    /// <summary>
    /// Spawns one missile aimed at the player and a flash at the same point, using the same angle
    /// rule as AI_Attack_1_Fire. AI_Attack_6 uses it as well.
    /// </summary>
    void AI_Attack_2_Fire(Transform Trans_firePoint)
    {
        Vector3 _Vec3_relative = Trans_firePoint.InverseTransformPoint(GObj_target.transform.position);
        float _f_angle = Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
        _f_angle = 180 - _f_angle;

        if (_f_angle > 180) { _f_angle -= 360; }

        CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint.position, _f_angle, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint.position, 0, Trans_this.parent);
    }


    //pattern 3
    IEnumerator AI_Attack_3_baseBodyAnimation()
    {
        // Flips the body between two frames for as long as the boss runs. The two names come from
        // the HP variant, the same pair Init started with.
        string[] _Str_bodyName = new string[2];

        if (i_enemyHPMax == 180)
        {
            _Str_bodyName[0] = "boss4_1_body1";
            _Str_bodyName[1] = "boss4_1_body2";
        }
        else if (i_enemyHPMax == 135)
        {
            _Str_bodyName[0] = "boss4_2_body1";
            _Str_bodyName[1] = "boss4_2_body2";
        }

        int _i_bodyAniIndex = 0;

        float _f_speedValue = 0;

        while (is_play)
        {
            UI_BossPart[(int)Boss1_Part.Body].spriteName = _Str_bodyName[_i_bodyAniIndex];

            if (_i_bodyAniIndex == 0) { _i_bodyAniIndex = 1; }
            else { _i_bodyAniIndex = 0; }

            // The counter grows by one frame's time per flip, not by the time waited. At a steady
            // 60 fps that gives about 60 slow flips of about 20 frames each, then about 30 fast
            // flips of about 5 frames each, before the counter resets.
            _f_speedValue += Time.deltaTime;
            if (_f_speedValue > 1.5f)
            {
                _f_speedValue = 0;
            }
            else if (_f_speedValue < 1.0f)
            {
                yield return new WaitForSeconds(Time.deltaTime * 15.0f);
            }

            yield return new WaitForSeconds(Time.deltaTime * 5.0f);
        }

        yield return null;
    }

    /// <summary>
    /// Starts the body animation, waits one second, then loops. Each loop fires two passes around
    /// eight muzzles, 0.15 s per shot, flickering the gun part with each shot. It then waits one
    /// second and plays the blink sequence before the next loop.
    /// </summary>
    IEnumerator AI_Attack_3()
    {
        StartCoroutine(AI_Attack_3_baseBodyAnimation());

        GameObject _GObj_weapon = UI_BossPart[(int)Boss1_Part.GunL].gameObject;

        float _f_delay = 1f;
        int i = 0;
       

        // These eight points form a ring of radius about 6.5 around local (-6.5, 6.5). Shots go
        // around it starting from the lower right.
        Trans_firePoint[0].localPosition = new Vector3(-2, 1, 0);
        Trans_firePoint[1].localPosition = new Vector3(0, 6.5f, 0);
        Trans_firePoint[2].localPosition = new Vector3(-2, 12 , 0);
        Trans_firePoint[3].localPosition = new Vector3(-6.5f, 13, 0);
        Trans_firePoint[4].localPosition = new Vector3(-12, 12, 0);
        Trans_firePoint[5].localPosition = new Vector3(-13, 6.5f, 0);
        Trans_firePoint[6].localPosition = new Vector3(-12, 1, 0);
        Trans_firePoint[7].localPosition = new Vector3(-6.5f, 0, 0);


        // Holds one angle offset per muzzle, with the sign alternating and the size shrinking, so
        // each pass sprays around the aimed line instead of along it.
        float[] _f_addAngle = new float[8];

        _f_addAngle[0] = 0;
        _f_addAngle[1] = -30;
        _f_addAngle[2] = 23;
        _f_addAngle[3] = -17;
        _f_addAngle[4] = 14;
        _f_addAngle[5] = -9;
        _f_addAngle[6] = 6;
        _f_addAngle[7] = 0;

        yield return new WaitForSeconds(_f_delay);

        while (is_play)
        {
            for (int j = 0; j < 2; j++)
            {
                if (!_GObj_weapon.activeSelf)
                {
                    _GObj_weapon.SetActive(true);
                }

                for (i = 0; i < 8; i++)
                {
                    if (_GObj_weapon.activeSelf) { _GObj_weapon.SetActive(false); }
                    else { _GObj_weapon.SetActive(true); }

                    yield return StartCoroutine(AI_Attack_3_Fire(Trans_firePoint[i], _f_addAngle[i], 0.15f));
                }

                yield return null;
            }
            yield return new WaitForSeconds(_f_delay);
            yield return StartCoroutine(AI_Attack_3_subAnimation(_GObj_weapon));

            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// Blinks the weapon part in three bursts of 2, 4 and 10 toggles, 0.05 s apart, with 0.6 s
    /// after each burst. That is about 2.6 s in all. Every burst has an even count, so the visible
    /// state returns to where it began, and the last step hides the part.
    /// </summary>
    IEnumerator AI_Attack_3_subAnimation(GameObject GObj_weapon)
    {
        int i = 0;
        int _i_index = 0;

        int[] _i_value = new int[3];

        _i_value[0] = 2;
        _i_value[1] = 4;
        _i_value[2] = 10;

        while (is_play)
        {
            if (_i_index >= _i_value.Length) { break; }

            for (i = 0; i < _i_value[_i_index]; i++)
            {
                if (GObj_weapon.activeSelf) { GObj_weapon.SetActive(false); }
                else { GObj_weapon.SetActive(true); }

                yield return new WaitForSeconds(0.05f);
            }

            _i_index++;

            yield return new WaitForSeconds(0.6f);
        }

        if (GObj_weapon.activeSelf) { GObj_weapon.SetActive(false); }

        yield return null;
    }

    /// <summary>
    /// Fires one aimed missile with an extra angle offset. It then waits the load time, which is
    /// what spaces the shots when the caller yields on this coroutine.
    /// </summary>
    IEnumerator AI_Attack_3_Fire(Transform Trans_firePoint, float f_addAngle, float f_loadTime)
    {
        Vector3 _Vec3_relative = Trans_firePoint.InverseTransformPoint(GObj_target.transform.position);
        float _f_angle = Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
        _f_angle = 180 - _f_angle;

        if (_f_angle > 180) { _f_angle -= 360; }
        _f_angle += f_addAngle;

        CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint.position, _f_angle, Trans_this.parent);
        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint.position, 0, Trans_this.parent);

        yield return new WaitForSeconds(f_loadTime);
        yield return null;
    }


    //pattern 4
    IEnumerator AI_Attack_4()
    {
        StartCoroutine(AI_Attack_4_FrontAttack());
        StartCoroutine(AI_StageBoss5_SubSpawn());

        float[] _f_angle = new float[5];
        _f_angle[0] = 0;
        _f_angle[1] = 20;
        _f_angle[2] = 45;
        _f_angle[3] = -20;
        _f_angle[4] = -45;

        Transform _Trans_Fire = UI_BossPart[(int)Boss1_Part.GunL].transform;

        while (is_play)
        {
            yield return StartCoroutine(AI_Attack_4_Fire(_Trans_Fire, _f_angle));

            if (_Trans_Fire == UI_BossPart[(int)Boss1_Part.GunL].transform)
            {
                _Trans_Fire = UI_BossPart[(int)Boss1_Part.GunR].transform;
            }
            else
            {
                _Trans_Fire = UI_BossPart[(int)Boss1_Part.GunL].transform;
            }
        }

        yield return null;
    }

    /// <summary>
    /// Aims once, then fires the whole angle list twice, one second apart. The second fan reuses
    /// the first aim and does not follow the player's movement in that second. Sound and flash play
    /// once per fan, with the first angle.
    /// </summary>
    IEnumerator AI_Attack_4_Fire(Transform Trans_firePoint, float[] f_angles)
    {
        Vector3 _Vec3_relative = Trans_firePoint.InverseTransformPoint(GObj_target.transform.position);
        float _f_angle = Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
        _f_angle = 180 - _f_angle;

        if (_f_angle > 180) { _f_angle -= 360; }

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < f_angles.Length; j++)
            {
                CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint.position, _f_angle + f_angles[j], Trans_this.parent);

                if (j == 0)
                {
                    CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint.position, 0, Trans_this.parent);
                }
            }

            yield return new WaitForSeconds(1.0f);
        }

        yield return null;
    }

    /// <summary>
    /// Six muzzles sit in a row at local y -27, from x -35 to 34. A sweep starts only when the
    /// target's local x is within ±40.
    /// </summary>
    IEnumerator AI_Attack_4_FrontAttack()
    {
        Trans_firePoint[0].localPosition = new Vector3(-35, -27, 0);
        Trans_firePoint[1].localPosition = new Vector3(-20, -27, 0);
        Trans_firePoint[2].localPosition = new Vector3(-4, -27, 0);
        Trans_firePoint[3].localPosition = new Vector3(2, -27, 0);
        Trans_firePoint[4].localPosition = new Vector3(18, -27, 0);
        Trans_firePoint[5].localPosition = new Vector3(34, -27, 0);


        Transform _Trans_target = GObj_target.transform;

        while (is_play)
        {
            // Out of range, the check is repeated every frame. The range is read once per sweep,
            // so a sweep always finishes, about 4.2 s at 0.7 s per shot, even if the player
            // leaves.
            if (_Trans_target.localPosition.x < -40 || _Trans_target.localPosition.x > 40) { yield return null; continue; }

            // A target left of centre gets a sweep from the leftmost muzzle rightwards. Any other
            // target gets the reverse order.
            if (_Trans_target.localPosition.x < 0)
            {
                for (int i = 0; i < 6; i++)
                {
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint[i].position, 0, Trans_this.parent);
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint[i].position, 0, Trans_this.parent);
                    yield return new WaitForSeconds(0.7f);
                }
            }
            else
            {
                for (int i = 5; i >= 0; i--)
                {
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint[i].position, 0, Trans_this.parent);
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint[i].position, 0, Trans_this.parent);
                    yield return new WaitForSeconds(0.7f);
                }
            }
            
            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// Every 20 seconds it spawns a wave of tanks, switching sides each wave. Left waves use
    /// i_stage5SubSpawnLCount and right waves use the R count. Within a wave, the float argument
    /// grows by 1.2 per tank.
    /// </summary>
    IEnumerator AI_StageBoss5_SubSpawn()
    {
        bool _is_left = true;
        int i = 0;
        Vector3[] _Vec3_pos = new Vector3[2];

        _Vec3_pos[0] = new Vector3(160, 999, -5.7f);
        _Vec3_pos[1] = new Vector3(-270, 999, -5.7f);

        Vector3[] _Vec3_arrivePos2 = new Vector3[1];
        // The one-element array is passed to Spawn and then rewritten after each wave, so the next
        // wave passes the other end point.
        _Vec3_arrivePos2[0] = _Vec3_pos[0];

        while (is_play)
        {
            yield return new WaitForSeconds(20.0f);

            if (_is_left)
            {
                for (i = 0; i < i_stage5SubSpawnLCount; i++)
                {
                    CS_spawnMaster.Spawn((int)EnemyType.Train_Tank, Root_Common.TankMovePattern.One_Loop_Action, _Vec3_arrivePos2, _Vec3_pos[1], Trans_Rot, i * 1.2f, 0f, 0);
                }

                _Vec3_arrivePos2[0] = _Vec3_pos[1];
                _is_left = false;
            }
            else
            {
                for (i = 0; i < i_stage5SubSpawnRCount; i++)
                {
                    CS_spawnMaster.Spawn((int)EnemyType.Train_Tank, Root_Common.TankMovePattern.One_Loop_Action, _Vec3_arrivePos2, _Vec3_pos[0], Trans_Rot, i * 1.2f, 0f, 0);
                }

                _Vec3_arrivePos2[0] = _Vec3_pos[0];
                _is_left = true;
            }

            yield return null;
        }

        // Runs only after is_play turns false. It looks through Trans_Rot's direct children, the
        // transform passed to Spawn for these tanks, and tells every Train_Tank found there to
        // clear its state.
        Train_Tank _CS_subTrain = null;

        for (i = 0; i < Trans_Rot.childCount; i++)
        {
            _CS_subTrain = Trans_Rot.GetChild(i).GetComponent<Train_Tank>();
            if (_CS_subTrain != null)
            {
                _CS_subTrain.Stage5_SubEnemy_ClearState();
            }
        }

        Debug.Log("Sub_TrainTank ");

        yield return null;
    }

    /// <summary>
    /// Counts each call. The first three calls change nothing. From the fourth on, the wave sizes
    /// come from the table below: for example the fourth call gives 4 left and 2 right, and the
    /// ninth gives 6 and 5. Calls ten and eleven keep the ninth call's sizes, and later calls only
    /// log.
    /// </summary>
    public void Stage5Boss_SubTurretState()
    {
        i_stage5SubTurretCount++;

        if(i_stage5SubTurretCount < 4) { return; }

        switch (i_stage5SubTurretCount)
        {
            case 4:
                i_stage5SubSpawnLCount = 4;
                i_stage5SubSpawnRCount = 2;
                break;
            case 5:
                i_stage5SubSpawnLCount = 4;
                i_stage5SubSpawnRCount = 3;
                break;
            case 6:
                i_stage5SubSpawnLCount = 5;
                i_stage5SubSpawnRCount = 4;
                break;
            case 7:
                i_stage5SubSpawnLCount = 4;
                i_stage5SubSpawnRCount = 5;
                break;
            case 8:
                i_stage5SubSpawnLCount = 5;
                i_stage5SubSpawnRCount = 5;
                break;
            case 9:
                i_stage5SubSpawnLCount = 6;
                i_stage5SubSpawnRCount = 5;
                break;
            case 10:
                break;

            case 11:
                break;

            default:
                Debug.Log("not use index");
                break;
        }
    }


    //pattern 6
    IEnumerator AI_Attack_5_1()
    {
        float _f_aniSpeed = 1.2f;

        if (i_enemyHPMax == 150)
        {
            StartCoroutine(AI_Attack_5_2(_f_aniSpeed));
            yield break;
        }

        float _f_fireDelay = 1.0f;
        int _i_weaponIndex = 0;
        int _i_fireCount = 4;

        UISprite _UISprite_temp = null;
        Transform _Trans_weaponType = null;

        // Row index is the gun (0 GunL, 1 GunR, 2 GunL_) and column index is the animation frame.
        string[,] _Str_name = new string[3,3];
        _Str_name[0,0] = "boss6_2_gun1_1";
        _Str_name[0, 1] = "boss6_2_gun1_2";
        _Str_name[0, 2] = "boss6_2_gun1_3";

        _Str_name[1, 0] = "boss6_2_gun2_1";
        _Str_name[1, 1] = "boss6_2_gun2_2";
        _Str_name[1, 2] = "boss6_2_gun2_3";

        _Str_name[2, 0] = "boss6_2_gun3_1";
        _Str_name[2, 1] = "boss6_2_gun3_2";
        _Str_name[2, 2] = "boss6_2_gun3_3";


        Vector3 _Vec3_relative = Vector3.zero;
        float _f_angle = 0;
        int i = 0;

        while (is_play)
        {
            switch (_i_weaponIndex)
            {
                case 0:
                    _UISprite_temp = UI_BossPart[(int)Boss1_Part.GunL];
                    break;
                case 1:
                    _UISprite_temp = UI_BossPart[(int)Boss1_Part.GunR];
                    break;
                case 2:
                    _UISprite_temp = UI_BossPart[(int)Boss1_Part.GunL_];
                    break;
            }

            if (!_UISprite_temp.gameObject.activeSelf)
            {
                _UISprite_temp.gameObject.SetActive(true);
                // The factor 1.2 on one frame's time makes each animation step last about one
                // frame.
                yield return new WaitForSeconds(Time.deltaTime * _f_aniSpeed);
            }

            for (i = 0; i < 3; i++)
            {
                _UISprite_temp.spriteName = _Str_name[_i_weaponIndex, i];
                yield return new WaitForSeconds(Time.deltaTime * _f_aniSpeed);
            }

            _Trans_weaponType = _UISprite_temp.transform;
            CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, _Trans_weaponType.position, 0, Trans_this.parent);

            // The aim is recomputed before every shot, and FireCenter waits a frame, so the four
            // shots track the player across four frames.
            for (i = 0; i < _i_fireCount; i++)
            {
                _Vec3_relative = _Trans_weaponType.InverseTransformPoint(GObj_target.transform.position);
                _f_angle = Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
                _f_angle = 180 - _f_angle;

                if (_f_angle > 180) { _f_angle -= 360; }

                yield return StartCoroutine(AI_Attack_5_1_FireCenter(_i_fireCount, _Trans_weaponType.position, _f_angle));
            }

            // Plays the same three frames in reverse to close the gun before hiding it.
            for (i = 2; i >= 0; i--)
            {
                _UISprite_temp.spriteName = _Str_name[_i_weaponIndex, i];
                yield return new WaitForSeconds(Time.deltaTime * _f_aniSpeed);
            }

            if (_UISprite_temp.gameObject.activeSelf)
            {
                _UISprite_temp.gameObject.SetActive(false);
                yield return new WaitForSeconds(Time.deltaTime * _f_aniSpeed);
            }

            _i_weaponIndex++;
            if (_i_weaponIndex > 2)
            {
                _i_weaponIndex = 0;
                yield return new WaitForSeconds(_f_fireDelay);
            }

            yield return new WaitForSeconds(_f_fireDelay * 0.75f);
        }

        yield return null;
    }

    /// <summary>
    /// Plays the attack sound and spawns one missile at the given angle, with no flash. It then
    /// holds about one frame so the caller's shots are spread out. The fire-count argument is not
    /// read.
    /// </summary>
    IEnumerator AI_Attack_5_1_FireCenter(int i_fireCount, Vector3 Vec3_startPos, float f_angle)
    {
        CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
        CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Vec3_startPos, f_angle, Trans_this.parent);

        yield return new WaitForSeconds(Time.deltaTime);
        yield return null;
    }

    /// <summary>
    /// Opens the GunL part and fires seven missiles at once: the aimed one, then the aim plus 40,
    /// 80 and 120 degrees, then minus the same. It closes the part and waits 1.2 s.
    /// </summary>
    IEnumerator AI_Attack_5_2(float _f_aniSpeed)
    {
        int _i_fireCount = 7;
        float[] _f_addAngle = new float[6];

        _f_addAngle[0] = 40;
        _f_addAngle[1] = 80;
        _f_addAngle[2] = 120;
        _f_addAngle[3] = -40;
        _f_addAngle[4] = -80;
        _f_addAngle[5] = -120;

        string[] _Str_name = new string[3];
        _Str_name[0] = "boss6_1_gun1";
        _Str_name[1] = "boss6_1_gun2";
        _Str_name[2] = "boss6_1_gun3";

        float _f_fireDelay = 1.2f;

        Vector3 _Vec3_relative = Vector3.zero;
        float _f_angle = 0;

        UISprite _UI_temp = UI_BossPart[(int)Boss1_Part.GunL];
        Transform _Trans_weaponType = _UI_temp.transform;

        int i = 0;

        while (is_play)
        {
            if (!_UI_temp.gameObject.activeSelf)
            {
                _UI_temp.gameObject.SetActive(true);
                yield return new WaitForSeconds(Time.deltaTime * _f_aniSpeed);
            }

            for (i = 0; i < 3; i++)
            {
                _UI_temp.spriteName = _Str_name[i];
                yield return new WaitForSeconds(Time.deltaTime * _f_aniSpeed);
            }

            for (i = 0; i < _i_fireCount; i++)
            {
                if (i == 0)
                {
                    _Vec3_relative = _Trans_weaponType.InverseTransformPoint(GObj_target.transform.position);
                    _f_angle = Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
                    _f_angle = 180 - _f_angle;

                    if (_f_angle > 180) { _f_angle -= 360; }

                    CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, _Trans_weaponType.position, 0, Trans_this.parent);
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, _Trans_weaponType.position, _f_angle, Trans_this.parent);
                }
                else
                {
                    // i runs from 1 to 6 here, so i - 1 reads all six offsets in order. The angle
                    // was fixed at i = 0 of the same volley.
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, _Trans_weaponType.position, _f_angle + _f_addAngle[i - 1], Trans_this.parent);
                }
            }

            for (i = 2; i >= 0; i--)
            {
                _UI_temp.spriteName = _Str_name[i];
                yield return new WaitForSeconds(Time.deltaTime * _f_aniSpeed);
            }

            if (_UI_temp.gameObject.activeSelf)
            {
                _UI_temp.gameObject.SetActive(false);
                yield return new WaitForSeconds(Time.deltaTime * _f_aniSpeed);
            }

            yield return new WaitForSeconds(_f_fireDelay);
        }

        yield return null;
    }

    //stage7 pattern6
    IEnumerator AI_Attack_6()
    {
        Trans_firePoint[0].localPosition = Vector3.left * 13;
        Trans_firePoint[1].localPosition = Vector3.zero;
        Trans_firePoint[2].localPosition = new Vector3(-13, 13, 0);
        Trans_firePoint[3].localPosition = Vector3.up * 13;

        bool _is_fireType = false;
        UISprite _UI_temp = UI_BossPart[(int)Boss1_Part.GunL];
        int i = 0;

        string[] _Str_name = new string[4];
        _Str_name[0] = "boss7_gun2";
        _Str_name[1] = "boss7_gun3";
        _Str_name[2] = "boss7_gun4";
        _Str_name[3] = "boss7_gun1";

        while (is_play)
        {
            _is_fireType = !_is_fireType;
            _UI_temp = _is_fireType ? UI_BossPart[(int)Boss1_Part.GunL] : UI_BossPart[(int)Boss1_Part.GunR];

            for (i = 0; i < 5; i++)
            {
                // Steps 0 to 4 show names 0, 1, 2, 3 and then 0 again, so the gun ends on its
                // first frame.
                _UI_temp.spriteName = _Str_name[i < 4 ? i : 0];

                //fires on the last two frames
                if (i >= 3)
                {
                    if (_is_fireType)
                    {
                        AI_Attack_2_Fire(Trans_firePoint[0]);
                        AI_Attack_2_Fire(Trans_firePoint[1]);
                    }
                    else
                    {
                        AI_Attack_2_Fire(Trans_firePoint[2]);
                        AI_Attack_2_Fire(Trans_firePoint[3]);
                    }
                }

                yield return new WaitForSeconds(Time.deltaTime * 3.0f);
            }

            yield return null;
        }

        yield return null;
    }

    //stage9 pattern7
    IEnumerator AI_Attack_7()
    {
        Trans_firePoint[0].localPosition = new Vector3(-23, -7, 0);
        Trans_firePoint[1].localPosition = new Vector3(9, -7, 0);
        Trans_firePoint[2].localPosition = new Vector3(-23, 25, 0);
        Trans_firePoint[3].localPosition = new Vector3(9, 25, 0);

        Transform _Trans_weapon = UI_BossPart[(int)Boss1_Part.GunL].transform;
        GameObject _GObj_weapon= UI_BossPart[(int)Boss1_Part.GunL].gameObject;

        float _f_delayTime = 0.7f;

        bool _is_fire = false;
        int _i_fireIndex = 0;

        int i = 0;
        float[] _f_addAngle = new float[6];

        _f_addAngle[0] = -10;
        _f_addAngle[1] = 40;
        _f_addAngle[2] = -35;
        _f_addAngle[3] = -25;
        _f_addAngle[4] = 20;
        _f_addAngle[5] = 5;

        // The 180 variant waits one extra second before its first step.
        if (i_enemyHPMax == 180)
        {
            yield return new WaitForSeconds(1);
        }

        while (is_play)
        {
            if (!_GObj_weapon.activeSelf)
            {
                _GObj_weapon.SetActive(true);
            }
            else
            {
                _GObj_weapon.SetActive(false);
            }

            if (!_is_fire)
            {
                _f_delayTime -= Time.deltaTime * 4;

                if (_f_delayTime < 0.1f)
                {
                    _is_fire = true;
                }
            }
            else
            {
                // Each firing step calls AI_Attack_7_Fire four times with the offset at
                // _i_fireIndex. Every call spawns from all four muzzles.
                for (i = 0; i < 4; i++)
                {
                    AI_Attack_7_Fire(_Trans_weapon, _f_addAngle[_i_fireIndex]);
                }

                _i_fireIndex++;
            }

            yield return new WaitForSeconds(_f_delayTime);

            // After the sixth firing step the index is 6, so the wait goes back to 0.7 s and the
            // slow-down phase starts again.
            if (_i_fireIndex > 5)
            {
                _f_delayTime = 0.7f;
                _i_fireIndex = 0;
                _is_fire = false;
            }

            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// The aim is taken from the given transform, the GunL part, but the missiles come from muzzles
    /// 0 to 3 at that one angle. Only negative offsets (-10, -35, -25) add muzzle flashes.
    /// </summary>
    void AI_Attack_7_Fire(Transform Trans_Point, float f_addAngle)
    {
        Vector3 _Vec3_relative = Trans_Point.InverseTransformPoint(GObj_target.transform.position);
        float _f_angle = Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
        _f_angle = 180 - _f_angle;

        if (_f_angle > 180) { _f_angle -= 360; }

        CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);

        int _i_attackPointLength = 4;

        for (int i = 0; i < _i_attackPointLength; i++)
        {
            CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint[i].position, _f_angle + f_addAngle, Trans_this.parent);

            if (f_addAngle < 0)
            {
                CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint[i].position, 0, Trans_this.parent);
            }
        }
    }


    //pattern8 stage10 last
    IEnumerator AI_Attack_8_LastBoss()
    {
        Trans_firePoint[0].localPosition = new Vector3(-28, -22, 0);
        Trans_firePoint[1].localPosition = new Vector3(-20, -22, 0);
        Trans_firePoint[2].localPosition = new Vector3(-12, -22, 0);
        Trans_firePoint[3].localPosition = new Vector3(-4, -22, 0);

        Trans_firePoint[4].localPosition = new Vector3(4, -22, 0);
        Trans_firePoint[5].localPosition = new Vector3(12, -22, 0);

        if (i_enemyHPMax == 400)
        {
            Boss_Last_subTank CS_lastBossSub = GameObject.FindWithTag("LastBoss_SubEnemy").GetComponent <Boss_Last_subTank>();
            CS_lastBossSub.Init();
        }

        GameObject _GObj_weapon = UI_BossPart[(int)Boss1_Part.GunL].gameObject;
        if (!_GObj_weapon.activeSelf) { _GObj_weapon.SetActive(true); }

        int i = 0;
        float[] _f_addAngle = new float[5];

        _f_addAngle[0] = -45;
        _f_addAngle[1] = -30;
        _f_addAngle[2] = 0;
        _f_addAngle[3] = 25;
        _f_addAngle[4] =40;

        while (is_play)
        {
            for (i = 0; i < 5; i++)
            {
                // An index of -1 tells the fire method to aim from the gun transform and add the
                // listed offset. Sound plays on all five shots.
                AI_Attack_8_LastBoss_Fire(_GObj_weapon.transform, -1, _f_addAngle[i], true, true);
                yield return new WaitForSeconds(Time.deltaTime * 5);
            }

            for (i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        // Only the middle pair (2, 3) plays a flash. Its sound is false, so this
                        // burst relies on the sound from the aimed shots.
                        AI_Attack_8_LastBoss_Fire(_GObj_weapon.transform, 2, 0, false, true);
                        AI_Attack_8_LastBoss_Fire(_GObj_weapon.transform, 3, 0, false, true);
                        break;

                    case 1:
                        AI_Attack_8_LastBoss_Fire(_GObj_weapon.transform, 1, 0, false, false);
                        AI_Attack_8_LastBoss_Fire(_GObj_weapon.transform, 4, 0, false, false);
                        break;

                    case 2:
                        AI_Attack_8_LastBoss_Fire(_GObj_weapon.transform, 0, 0, false, false);
                        AI_Attack_8_LastBoss_Fire(_GObj_weapon.transform, 5, 0, false, false);
                        break;
                }

                yield return new WaitForSeconds(Time.deltaTime * 4);
            }

            yield return new WaitForSeconds(1);

            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// A negative part index aims from Trans_Point and adds f_addAngle. Any other index fires from
    /// that muzzle, and f_addAngle is used as the whole angle, so 0 means the fixed straight
    /// direction.
    /// </summary>
    void AI_Attack_8_LastBoss_Fire(Transform Trans_Point, int i_attackPartIndex, float f_addAngle, bool is_sound, bool is_twinkle)
    {
        if (is_sound)
        {
            CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);
        }

        if (i_attackPartIndex < 0)
        {
            Vector3 _Vec3_relative = Trans_Point.InverseTransformPoint(GObj_target.transform.position);
            float _f_angle = Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;
            _f_angle = 180 - _f_angle;

            if (_f_angle > 180) { _f_angle -= 360; }

            if (is_twinkle) { CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_Point.position, 0, Trans_this.parent); }
            CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_Point.position, _f_angle + f_addAngle, Trans_this.parent);
        }
        else
        {
            if (is_twinkle)
            {
                CS_spawnMaster.Spawn((int)EnemyType.EnemyMissileTwinkle, Trans_firePoint[i_attackPartIndex].position, 0, Trans_this.parent);
            }
            CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_firePoint[i_attackPartIndex].position, f_addAngle, Trans_this.parent);
        }
    }
    #endregion

    #region move
    //init POS
    public void Init_PosSetting()
    {
        if (i_bossIndex == 4 || i_bossIndex == 9) { return; }

        Trans_this.localPosition = Vec3_node[0];
    }

    /// <summary>
    /// Visits each waypoint in order. After arriving it waits that waypoint's f_aniTime. Just
    /// before the last leg it calls BossManager.Boss_DieCall. Example with three nodes: it moves to
    /// node 0 and node 1, calls Boss_DieCall, moves to node 2, waits, then leaves the loop.
    /// </summary>
    IEnumerator Boss_AI_Move()
    {
        int _i_moveTotalCount = 0;

        // Adds the boss's current local z to every node, so nodes authored with z = 0 keep the
        // depth that Start set.
        Vector3 test_add = Vector3.forward * Trans_this.localPosition.z;

        if (i_bossIndex != 4 && i_bossIndex != 9)
        {
            Trans_this.localPosition = Vec3_node[_i_moveTotalCount] + test_add;
        }

        while (is_play)
        {
            // An empty Vec3_node makes the loop end at once. For the indices without the snap
            // below, that also ends the run. The others fail earlier, at the snap, because node 0
            // does not exist.
            if (_i_moveTotalCount >= Vec3_node.Length) { break; }

            if (_i_moveTotalCount == (Vec3_node.Length - 1))
            {
                CS_bossMaster.Boss_DieCall(i_bossIndex);
            }

            yield return StartCoroutine(Boss_AI_MoveAction(Vec3_node[_i_moveTotalCount] + test_add));

            yield return new WaitForSeconds(f_aniTime[_i_moveTotalCount]);
            _i_moveTotalCount++;

            yield return null;
        }

        // Stops every pattern loop at the end of the route, except for indices 4 and 9, which stay
        // at their last node and keep fighting.
        if (i_bossIndex != 4 && i_bossIndex != 9)
        {
            is_play = false;
        }
    }

    /// <summary>
    /// Moves toward the target at the fixed boss speed in local units per second. MoveTowards never
    /// overshoots, so the exact equality test is reached. If is_play turns false mid-move, the boss
    /// stops where it is.
    /// </summary>
    IEnumerator Boss_AI_MoveAction(Vector3 Vec3_TargetPos)
    {
        float _f_speed = (int)EntiySpeedFixedNum.bossSpeed;

        while (is_play)
        {
            Boos_AI_MoveAnimation();

            Trans_this.localPosition = Vector3.MoveTowards(Trans_this.localPosition, Vec3_TargetPos, Time.deltaTime * _f_speed);
            if (Trans_this.localPosition == Vec3_TargetPos) { break; }

            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    /// <summary>
    /// Toggles the chain part once per movement step, for indices 0, 5 and 6 only, so it flickers
    /// while the boss travels.
    /// </summary>
    void Boos_AI_MoveAnimation()
    {
        if(i_bossIndex != 0 && i_bossIndex != 5 && i_bossIndex != 6) { return; }

        if (UI_BossPart[(int)Boss1_Part.Chain].gameObject.activeSelf)
        {
            UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
        }
        else
        {
            UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(true);
        }
    }
    #endregion

    #region bossHP
    /// <summary>
    /// Applies damage from player missiles, using the missile's own weapon-type value, and from
    /// player bombs, using CharBoomDamage. Hits are ignored once is_play is false.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //cancel hit
        if (other.CompareTag("Wall") && other.name.Equals("Wall_Bottom"))
        {
            return;
        }

        if (is_play && other.CompareTag("Char_Missile"))
        {
            HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
            return;
        }

        if (is_play && other.CompareTag("Char_Bomb"))
        {
            HP_Controller(CharBoomDamage);
            return;
        }
    }

    /// <summary>
    /// Subtracts the damage. At zero or below it switches to the destroyed state once. Otherwise it
    /// awards hit score, updates the low-HP smoke and starts the green flash unless one is already
    /// running.
    /// </summary>
    void HP_Controller(int i_hitDamage)
    {
        i_enemyHP = i_enemyHP - i_hitDamage;

        if (i_enemyHP <= 0)
        {
            // Clearing is_play first stops every attack, move and smoke loop before the wreck
            // sprites appear.
            is_play = false;

            UI_BossPart[(int)Boss1_Part.Chain].gameObject.SetActive(false);
            UI_BossPart[(int)Boss1_Part.GunL].gameObject.SetActive(false);
            UI_BossPart[(int)Boss1_Part.GunR].gameObject.SetActive(false);
            UI_BossPart[(int)Boss1_Part.Body].gameObject.SetActive(false);
            UI_BossPart[(int)Boss1_Part.Wreck].gameObject.SetActive(true);
            UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(true);

            // GunL_ and GunR_ are read here for every boss, so UI_BossPart needs all eight
            // entries. An entry may be empty: the null checks skip bosses without those parts.
            if (UI_BossPart[(int)Boss1_Part.GunL_] != null)
            {
                UI_BossPart[(int)Boss1_Part.GunL_].gameObject.SetActive(false);
            }

            if (UI_BossPart[(int)Boss1_Part.GunR_] != null)
            {
                UI_BossPart[(int)Boss1_Part.GunR_].gameObject.SetActive(false);
            }

            CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Boss, (int)EnemyType.TypeScore_Die));

            // The stage-7 bridge is told which variant fell: true for 180 and false for 150.
            if (i_bossIndex == 6)
            {
                Boss_7_bridge CS_bridge = GameObject.FindWithTag("Stage7_BossBridge").GetComponent<Boss_7_bridge>();
                if(i_enemyHPMax == 180)
                {
                    CS_bridge.Stage7BossState(true);
                }
                else if (i_enemyHPMax == 150)
                {
                    CS_bridge.Stage7BossState(false);
                }
            }

            StartCoroutine(DieAnimation());
        }
        else
        {
            CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.Boss, (int)EnemyType.TypeScore_Hit));

            // Example: max 180 and HP 60 give 0.333, which sets the smoke interval to 0.333 s. At
            // HP 30 the fraction is 0.167, the first branch does nothing, and the last interval
            // stays. A single hit that goes from above 0.4 to 0.2 or below never starts the smoke.
            float _f_hpValue = (float)i_enemyHP / (float)i_enemyHPMax;

            if (_f_hpValue <= 0.2f)
            {
            }
            else if (_f_hpValue <= 0.4f)
            {
                f_damageEffectDelay = _f_hpValue;

                if (!is_damageEffect_1)
                {
                    is_damageEffect_1 = true;
                    // The flag makes the smoke loop start only once per Init, while later hits in
                    // the band still shorten its interval.
                    StartCoroutine(Hit_AnimationNo1());
                }
            }

            if (!is_hitAnimation)
            {
                StartCoroutine(Hit_Animation());
            }
        }
    }

    /// <summary>
    /// Spawns a damage effect at each damage point in turn, f_damageEffectDelay apart, then waits
    /// four times that delay. The delay is read at each wait, so lower HP makes the smoke quicker.
    /// </summary>
    IEnumerator Hit_AnimationNo1()
    {
        int i = 0;

        while (is_play)
        {
            for (i = 0; i < Trans_damagePoints.Length; i++)
            {
                CS_spawnMaster.EnemyBoomEffect((int)BoomType.Damage_Enemy, Trans_damagePoints[i].position, Trans_this);
                yield return new WaitForSeconds(f_damageEffectDelay);
            }
            yield return new WaitForSeconds(f_damageEffectDelay * 4);
        }
    }

    /// <summary>
    /// Tints the parts green for about ten frames and then restores white. is_hitAnimation blocks a
    /// second flash during that time.
    /// </summary>
    IEnumerator Hit_Animation()
    {
        is_hitAnimation = true;
        Hit_EffectAnimation(is_hitAnimation);

        yield return new WaitForSeconds((Time.deltaTime * 10));

        is_hitAnimation = false;
        Hit_EffectAnimation(is_hitAnimation);

        yield return null;
    }

    /// <summary>
    /// Body and GunL are always tinted. Indices 0 and 2 also tint their extra parts, and any other
    /// index tints nothing more.
    /// </summary>
    void Hit_EffectAnimation(bool is_addColor)
    {
        if (is_addColor)
        {
            UI_BossPart[(int)Boss1_Part.Body].color = Color.green;
            UI_BossPart[(int)Boss1_Part.GunL].color = Color.green;

            switch (i_bossIndex)
            {
                //stage1
                case 0:
                    UI_BossPart[(int)Boss1_Part.GunR].color = Color.green;
                    UI_BossPart[(int)Boss1_Part.Chain].color = Color.green;
                    break;

                //stage1.5
                case 1:
                    break;

                //stage2 boss3
                case 2:
                    UI_BossPart[(int)Boss1_Part.GunL_].color = Color.green;
                    UI_BossPart[(int)Boss1_Part.GunR].color = Color.green;
                    UI_BossPart[(int)Boss1_Part.GunR_].color = Color.green;
                    break;
                //stage3
                case 3:
                    break;

                default:
                    break;
            }
        }
        else
        {
            UI_BossPart[(int)Boss1_Part.Body].color = Color.white;
            UI_BossPart[(int)Boss1_Part.GunL].color = Color.white;
            switch (i_bossIndex)
            {
                //stage1
                case 0:
                    UI_BossPart[(int)Boss1_Part.GunR].color = Color.white;
                    UI_BossPart[(int)Boss1_Part.Chain].color = Color.white;
                    break;

                //stage1.5
                case 1:
                    break;

                //stage2 boss3
                case 2:
                    UI_BossPart[(int)Boss1_Part.GunL_].color = Color.white;
                    UI_BossPart[(int)Boss1_Part.GunR].color = Color.white;
                    UI_BossPart[(int)Boss1_Part.GunR_].color = Color.white;
                    break;

                //stage3
                case 3:
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Plays the nine explosion frames about ten frames apart, hides the bomb part and notifies
    /// BossManager. The stage-5 boss, and the stage-10 boss when LastBossCheck returns true, then
    /// cycle four wreck frames once a second for as long as is_play stays false. The stage-10 case
    /// also stops the sub tank first. The branches compare i_bossIndex with StageManager.StageIndex
    /// values.
    /// </summary>
    IEnumerator DieAnimation()
    {
        CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Boss);
        UI_BossPart[(int)Boss1_Part.Bomb].spriteName = Str_bossBoomName[0];

        for (int i = 0; i < Str_bossBoomName.Length; i++)
        {
            UI_BossPart[(int)Boss1_Part.Bomb].spriteName = Str_bossBoomName[i];
            yield return new WaitForSeconds(Time.deltaTime * 10);
        }

        UI_BossPart[(int)Boss1_Part.Bomb].gameObject.SetActive(false);

        // Looks the manager up again if it was never resolved.
        if (CS_bossMaster == null) { CS_bossMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<BossManager>(); }
        CS_bossMaster.Boss_DieCall(i_bossIndex);

        if (i_bossIndex == (int)StageManager.StageIndex.stage5)
        {
            string[] _Str_wreckNames = new string[4];
            _Str_wreckNames[0] = "boss5_wreck1";
            _Str_wreckNames[1] = "boss5_wreck2";
            _Str_wreckNames[2] = "boss5_wreck3";
            _Str_wreckNames[3] = "boss5_wreck4";
            int _i_wreckIndex = 0;

            while (!is_play)
            {
                UI_BossPart[(int)Boss1_Part.Wreck].spriteName = _Str_wreckNames[_i_wreckIndex];
                yield return new WaitForSeconds(1.0f);
                _i_wreckIndex++;

                if (_i_wreckIndex >= _Str_wreckNames.Length)
                {
                    _i_wreckIndex = 0;
                }
            }
        }
        else if (i_bossIndex == (int)StageManager.StageIndex.stage10 && CS_bossMaster.LastBossCheck())
        {
            Boss_Last_subTank CS_lastBossSub = GameObject.FindWithTag("LastBoss_SubEnemy").GetComponent<Boss_Last_subTank>();
            CS_lastBossSub.Stop();

            string[] _Str_wreckNames_lastBoss = new string[4];
            _Str_wreckNames_lastBoss[0] = "boss10_wreck1";
            _Str_wreckNames_lastBoss[1] = "boss10_wreck2";
            _Str_wreckNames_lastBoss[2] = "boss10_wreck3";
            _Str_wreckNames_lastBoss[3] = "boss10_wreck4";
            int _i_wreckLastBossIndex = 0;

            while (!is_play)
            {
                UI_BossPart[(int)Boss1_Part.Wreck].spriteName = _Str_wreckNames_lastBoss[_i_wreckLastBossIndex];
                yield return new WaitForSeconds(1.0f);
                _i_wreckLastBossIndex++;

                if (_i_wreckLastBossIndex >= _Str_wreckNames_lastBoss.Length)
                {
                    _i_wreckLastBossIndex = 0;
                }
            }
        }
        yield return null;
    }
    #endregion

    /// <summary>
    /// Names the slots of UI_BossPart, so the array's order in the scene must match these values.
    /// GunL_ and GunR_ are the under-parts that AI_Attack_2_Animation_1 animates.
    /// </summary>
    public enum Boss1_Part
    {
        Chain, //0
        GunL, //1
        GunR, //2
        Body, //3
        Wreck, //4
        Bomb, //5
        GunL_, //6
        GunR_ //7
    }

    /// <summary>
    /// Boss_AI_MoveAction casts this value to a float speed of 70 local units per second.
    /// </summary>
    enum EntiySpeedFixedNum { bossSpeed = 70 }
}
