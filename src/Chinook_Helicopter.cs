/*
 * Runs one pooled Chinook enemy from the moment it is ordered out until it is removed. Order
 * resets its state and runs Init_Setting lazily on first use. It then reads the HP from
 * SpawnCenter and starts three coroutines: a swaying descent, an attack routine and a two-frame
 * propeller animation, each of which loops while is_play is true. Until the helicopter has left a
 * Wall trigger, is_collider stays false and it neither fires nor reacts to hits. Damage goes
 * through HP_Controller, which awards score and flashes the body; death, or touching a wall again,
 * calls Rest, which clears is_play and hands the object back to SpawnCenter.
 */
using UnityEngine;
using System.Collections;

public class Chinook_Helicopter : Root_Common
{
    /// <summary>
    /// Indexed by Chinook_Part: the Propeller sprite is swapped by the animation and the Body
    /// sprite is tinted on hits. This class never fills the array, so it must hold at least those
    /// entries before Order runs.
    /// </summary>
    public UISprite[] UI_chinookPart;
    public enum Chinook_Part
    {
        Propeller,
        Body,
        Shadow
    }

    private SpawnCenter CS_spawnMaster;
    private SoundMaster CS_soundMaster;

    #region Private Variables
    /// <summary>
    /// Every coroutine loop below checks this flag, so clearing it in Rest stops movement, firing,
    /// propeller and damage-effect loops on their next pass.
    /// </summary>
    private bool is_play;
    private bool is_dieState;
    /// <summary>
    /// Stays false from Order until OnTriggerExit from a Wall. While it is false, OnTriggerEnter
    /// ignores everything and AI_Attack does not fire.
    /// </summary>
    private bool is_collider;
    private bool is_hitAnimation;
    /// <summary>
    /// HP_Controller writes f_effectDelay on each qualifying hit, and the running
    /// Hit_LoopEffectAnimation reads it live. is_effectDelay makes that loop start only once per
    /// life.
    /// </summary>
    private bool is_effectDelay;
    private float f_effectDelay;
    private string[] Str_propellerName;
    private int i_enemyHP;
    private int i_enemyHPMax;

    /// <summary>
    /// Four child points, created once in Init_Setting, that mark where looping hit effects appear.
    /// </summary>
    private Transform[] Trans_hitEffectPoint;

    private Transform Trans_this;
    private GameObject GObj_this;
    private GameObject _GObj_target;
    #endregion

    #region Order
    public void Order()
    {
        is_play = true;
        is_dieState = false;
        is_collider = false;
        is_effectDelay = false;
        is_hitAnimation = false;
        f_effectDelay = 0;

        // Str_propellerName is set only inside Init_Setting, so it serves as the first-use flag.
        // Init_Setting must run before Trans_this is used below.
        if (Str_propellerName == null || Str_propellerName.Length == 0)
        {
            Init_Setting();
        }

        Trans_this.eulerAngles = Vector3.zero;
        Trans_this.localScale = Vector3.one * 1f;
        // HP comes from SpawnCenter for this enemy type, so a reused object starts each life at
        // full HP.
        i_enemyHPMax = CS_spawnMaster.HP_TypeOfEnemy((int)EnemyType.ChinookHelicopter);
        i_enemyHP = i_enemyHPMax;

        // Only z is forced, to -6; x and y keep the position set before Order was called.
        Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, -6f);
        UI_chinookPart[((int)Chinook_Part.Body)].color =  Color.white;

        StartCoroutine(AI());
        StartCoroutine(AI_Attack());
        StartCoroutine(Chinook_PropellerAnimation());
    }

    private void Init_Setting()
    {
        Trans_this = this.transform;
        GObj_this = Trans_this.gameObject;

        // Objects tagged SpawnCenter and SoundMaster must exist before the first Order, because
        // their components are read straight off the tag lookup.
        if (_GObj_target == null)
        {
            _GObj_target = GameObject.FindWithTag("Char");
        }
        if (CS_spawnMaster == null)
        {
            CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
        }
        if (CS_soundMaster == null)
        {
            CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
        }
        if (rigidbody == null)
        {
            GObj_this.AddComponent<Rigidbody>();
        }
        // A kinematic, gravity-free rigidbody moves only by its transform, while the object still
        // takes part in the trigger callbacks below.
        if (rigidbody.useGravity)
        {
            rigidbody.useGravity = false;
        }
        if (!rigidbody.isKinematic)
        {
            rigidbody.isKinematic = true;
        }

        Str_propellerName = new string[2]
        {
            "chinook_propeller1",
            "chinook_propeller2"
        };

        // These points are created only here, on first use, so reusing the object does not add
        // more. Their offsets are local to the helicopter.
        Trans_hitEffectPoint = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            Trans_hitEffectPoint[i] = new GameObject("EffectPoint").transform;
            Trans_hitEffectPoint[i].parent = Trans_this;
        }

        Trans_hitEffectPoint[0].localPosition = XYZ(-3, -20, 0);
        Trans_hitEffectPoint[1].localPosition = XYZ(5, 15, 0);
        Trans_hitEffectPoint[2].localPosition = XYZ(-4, 7, 0);
        Trans_hitEffectPoint[3].localPosition = XYZ(4, -11, 0);
    }
    #endregion
    #region AI
    IEnumerator AI()
    {
        yield return StartCoroutine(AI_AttackMove());
    }

    IEnumerator AI_AttackMove()
    {
        float _f_sinIndex;

        _f_sinIndex = 0f;
        while (is_play)
        {
            // Each frame moves down at 10 units per second and sideways at -sin(t)*50 units per
            // second, where t is elapsed seconds. Because sin sums to zero over 2π, x swings left
            // and comes back about every 6.3 seconds.
            Trans_this.localPosition -= XYZ(Mathf.Sin(_f_sinIndex) * Time.deltaTime * 50f, Time.deltaTime * 10f, 0f);
            _f_sinIndex += Time.deltaTime;
            yield return null;
        }
    }

    IEnumerator AI_Attack()
    {
        Vector3 _Vec3_relative;
        float _f_fireAngle;
        int _i_fireCount;
        int _i_fireCountMax;
        Transform _Trans_targetPos;
        bool _is_fire;
        float _f_distance;


        _Vec3_relative = Vector3.zero;
        _f_fireAngle = 0;
        _i_fireCount = 0;
        _i_fireCountMax = 3;
        _Trans_targetPos = _GObj_target.transform;
        _is_fire = false;
        _f_distance = 0;

        while (is_play)
        {
            // Nothing happens until is_collider is set. The distance check then latches _is_fire
            // the first time the player comes within 0.45 units in x and y. From then on, one
            // volley goes out about every second until three have fired.
            if (is_collider)
            {
                if (_i_fireCount >= _i_fireCountMax)
                {
                    break;
                }

                if (!_is_fire)
                {
                    _f_distance = Vector2.Distance(_Trans_targetPos.position, Trans_this.position);
                    if (_f_distance < 0.45f)
                    {
                        _is_fire = true;
                    }
                }

                if (_is_fire)
                {
                    yield return new WaitForSeconds(1f);

                    // The target is taken into the helicopter's local space and turned into a
                    // firing angle. A target straight below (0, -1) gives Atan2 = 180°, so the
                    // angle is 0; one to the right (1, 0) gives 90; one to the left (-1, 0) gives
                    // 270, which the check below folds to -90.
                    _Vec3_relative = Trans_this.InverseTransformPoint(_Trans_targetPos.position);
                    _f_fireAngle = 180f - Mathf.Atan2(_Vec3_relative.x, _Vec3_relative.y) * Mathf.Rad2Deg;

                    if (_f_fireAngle > 180f)
                    {
                        _f_fireAngle -= 360f;
                    }

                    CS_soundMaster.SoundCenter((int)AudioState.EnemyAttack);

                    // Each volley spawns three missiles at the helicopter's position under its
                    // parent: one aimed at the player, and two spread 45° to either side.
                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_this.position, _f_fireAngle, Trans_this.parent);

                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_this.position, _f_fireAngle - 45f, Trans_this.parent);

                    CS_spawnMaster.Spawn((int)EnemyType.EnemyMissile, Trans_this.position, _f_fireAngle + 45f, Trans_this.parent);

                    _i_fireCount += 1;
                }

                yield return null;
            }
            yield return null;
        }

        yield return null;
    }

    IEnumerator Chinook_PropellerAnimation()
    {
        int _i_pellerAniIndex = 0;

        while (is_play)
        {
            // Alternates between the two propeller names, with the index flipping 0, 1, 0, and
            // holds each for two frames' worth of time.
            UI_chinookPart[((int)Chinook_Part.Propeller)].spriteName = Str_propellerName[_i_pellerAniIndex];
            if (_i_pellerAniIndex == 0)
            {
                _i_pellerAniIndex = 1;
            }
            else
            {
                _i_pellerAniIndex = 0;
            }
            yield return new WaitForSeconds(Time.deltaTime * 2f);
        }
    }
    #endregion

    #region Collider
    void OnTriggerEnter(Collider other)
    {
        // While is_collider is false, every contact is ignored, including the entry wall.
        if (is_collider)
        {
            if (other.CompareTag("Wall"))
            {
                // Leaving through a wall ends the life with no explosion, score or item drop.
                Rest(false);
            }
            else if (other.CompareTag("Char_Missile"))
            {
                // Missile damage comes from the player missile's weapon type; bomb damage uses the
                // shared CharBoomDamage value.
                HP_Controller(other.GetComponent<CharMissile>().Check_AttackWeaponType());
            }
            else if (other.CompareTag("Char_Bomb"))
            {
                HP_Controller(CharBoomDamage);
            }
            else if (other.CompareTag("Char"))
            {
                CharMove _CS_move = other.GetComponent<CharMove>();
                if (!_CS_move.Check_PlayerDieState())
                {
                    Vector2 v = _CS_move.SendCurItemIndex();
                    _CS_move.Player_Die();
                    // A player with a non-zero attack level (x) drops an extra ItemsAir at the boss
                    // when the player dies.
                    if (v.x != 0)
                    {
                        CS_spawnMaster.Spawn((int)EnemyType.ItemsAir, Trans_this.position);
                    }
                    // Ramming also costs the helicopter 1 HP, but only when the player was still
                    // alive.
                    HP_Controller(1);
                }
            }
        }
    }

    void HP_Controller(int i_hitDamage)
    {
        float percent;

        // Once death has been processed, is_dieState makes any further hit in the same life do
        // nothing, such as a second hit in the same frame.
        if (is_dieState)
        {
            return;
        }

        i_enemyHP -= i_hitDamage;
        if (i_enemyHP <= 0 && !is_dieState)
        {    // 보스가 사망함
            is_dieState = true;
            CS_soundMaster.SoundCenter((int)AudioState.EnemyDie_Chinook);

            CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.ChinookHelicopter, 0));    // 점수 획득

            Rest(true);
        }
        else
        {
            // Each non-lethal hit earns the per-hit score and computes a health fraction. For
            // example, 18 HP of 50 gives 0.36, which lies in the 0.2–0.4 band, so the effect delay
            // becomes 0.36 s.
            CS_spawnMaster.Send_GetScore(CS_spawnMaster.Score_TypeOfEnemy((int)EnemyType.ChinookHelicopter, (int)EnemyType.TypeScore_Hit));    // 점수 획득

            percent = (float)i_enemyHP / i_enemyHPMax;

            if (percent <= 0.2f)
            {
                
            }
            else if (percent <= 0.4f)
            {
                f_effectDelay = percent;
                if (!is_effectDelay)
                {
                    is_effectDelay = true;
                    StartCoroutine(Hit_LoopEffectAnimation());
                }
            }

            // is_hitAnimation keeps flashes from overlapping, so rapid hits do not stack
            // coroutines that would reset the tint at different times.
            if (!is_hitAnimation)
            {
                StartCoroutine(Hit_Animation());
            }
        }
    }

    IEnumerator Hit_LoopEffectAnimation()
    {
        int i;

        while (is_play)
        {
            // Cycles through the four points, placing a Damage_Enemy effect at each and waiting
            // f_effectDelay between them, then pauses for four delays. At 0.36, one round takes
            // about 2.9 seconds.
            for (i = 0; i < Trans_hitEffectPoint.Length; i++)
            {
                // The helicopter's local position plus the point's offset gives the point's place
                // in parent space, since the helicopter is kept at zero rotation and unit scale.
                CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.Damage_Enemy, Trans_this.localPosition + Trans_hitEffectPoint[i].localPosition, Trans_this.parent);
                yield return new WaitForSeconds(f_effectDelay);
            }
            yield return new WaitForSeconds(f_effectDelay * 4f);
            yield return null;
        }
        yield return null;
    }

    IEnumerator Hit_Animation()
    {
        is_hitAnimation = true;
        UI_chinookPart[((int)Chinook_Part.Body)].color = Color.green;
        
        // The green tint lasts ten frames' worth of the current frame time, then the body returns
        // to white.
        yield return new WaitForSeconds(Time.deltaTime * 10f);

        UI_chinookPart[((int)Chinook_Part.Body)].color = Color.white;
        is_hitAnimation = false;
    }

    void OnTriggerExit(Collider other)
    {
        // The first exit from a Wall trigger marks the helicopter as inside the play area. The
        // flag stays set for the rest of this life; only Order resets it.
        if (!is_collider && other.CompareTag("Wall"))
        {
            is_collider = true;
        }
    }
    #endregion
    #region Rest
    void Rest(bool is_boomEffet)
    {
        // Only death passes true, which adds the large explosion and an ItemsAir drop at the
        // helicopter.
        if (is_boomEffet)
        {
            CS_spawnMaster.EnemyBoomEffect_Local((int)BoomType.No4_Chinook, Trans_this.localPosition, Trans_this.parent);
            CS_spawnMaster.Spawn((int)EnemyType.ItemsAir, Trans_this.position);
        }

        if (is_play)
        {
            is_play = false;
        }

        // Both death and a wall hit end here, which is the only place this class returns the
        // object to SpawnCenter.
        CS_spawnMaster.Rest((int)EnemyType.ChinookHelicopter, GObj_this);
    }
    #endregion
}
