/*
 * Drives one pooled enemy shot in either of two modes. Order launches a moving missile: it resets
 * the sprite, then runs a three-frame animation and a straight flight at the given angle and speed
 * while is_play is true. Order_Twinkle instead shows a beam sprite for 0.15 seconds and then
 * returns the object. Leaving the camera, hitting a wall or a player bomb, or killing a live
 * player ends the shot through SpawnCenter.Rest.
 */
using UnityEngine;
using System.Collections;
using System;

public class Enemy_Missile : Root_Common
{
    private UISprite UI_ani;
    private SpawnCenter CS_spawnMaster;
    
    #region Private Variables
    /// <summary>
    /// Str_aniName is also the one-time setup flag checked by Awake and both Order methods.
    /// </summary>
    private string[] Str_aniName;
    private bool is_play;
    private GameObject GObj_this;
    private Transform Trans_this;
    #endregion

    #region Awake
    void Awake()
    {
        if (Str_aniName == null || Str_aniName.Length == 0)
        {
            Init();
        }
    }
    #endregion

    #region Init
    void Init()
    {
        GObj_this = this.gameObject;
        Trans_this = GObj_this.transform;

        if (UI_ani == null)
        {
            UI_ani = Trans_this.GetChild(0).GetComponent<UISprite>();
        }
        if (CS_spawnMaster == null)
        {
            CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
        }

        Str_aniName = new string[3];
        Str_aniName[0] = "shot1_1";
        Str_aniName[1] = "shot1_2";
        Str_aniName[2] = "shot1_3";

        Init_Setting();
    }

    void Init_Setting()
    {
        UI_ani.spriteName = Str_aniName[0];
    }

    #endregion

    #region Order
    public void Order_Twinkle()
    {
        if (Str_aniName == null || Str_aniName.Length == 0)
        {
            Init();
        }

        Trans_this.localScale = Vector3.one;
        // The twinkle uses the same fixed depth of -6.3 as a launched missile.
        Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, -6.3f);
        UI_ani.spriteName = "shot beam1";

        StartCoroutine(TwinkleAnimation());
    }

    IEnumerator TwinkleAnimation()
    {
        yield return new WaitForSeconds(0.15f);
        Rest();
        yield return null;
    }

    public void Order(float f_angle, float f_fireSpeed)
    {
        if (Str_aniName == null || Str_aniName.Length == 0)
        {
            Init();
        }
        // Each launch resets the sprite to the first frame, since a previous life or Order_Twinkle
        // may have left another name on it.
        Init_Setting();
        Trans_this.localScale = Vector3.one;
        Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, -6.3f);
        is_play = true;
        StartCoroutine(EnemyMissile_AI_Animation());
        StartCoroutine(EnemyMissile_AI_Move(f_angle, Trans_this, f_fireSpeed));
    }

    #endregion
    #region AI
    IEnumerator EnemyMissile_AI_Animation()
    {
        int _i_aniIndex;

        _i_aniIndex = 0;
        while (is_play)
        {
            // Frames run 0, 1, 2 and wrap, each held for two frames' worth of time.
            UI_ani.spriteName = Str_aniName[_i_aniIndex];
            yield return new WaitForSeconds(Time.deltaTime * 2);
            _i_aniIndex += 1;
            if (_i_aniIndex > 2)
            {
                _i_aniIndex = 0;
            }
        }
    }

    IEnumerator EnemyMissile_AI_Move(float f_angle, Transform Trans_this, float f_speed)
    {
        // The z rotation sets the heading, and Translate moves in local space, so "down" follows
        // the rotation. An angle of 0 flies straight down and 90 flies right, at f_speed units per
        // second.
        Trans_this.eulerAngles = Vector3.forward * f_angle;
        while (is_play)
        {
            Trans_this.Translate(Vector3.down * Time.deltaTime * f_speed);
            yield return null;
        }
    }

    void OnBecameInvisible()
    {
        // Only a shot in flight returns itself here; a twinkle, which never sets is_play, is not
        // returned from this callback.
        if (is_play)
        {
            is_play = false;
            CS_spawnMaster.Rest((int)EnemyType.EnemyMissile, GObj_this);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Wall") ||
            other.CompareTag("Char_Bomb"))
        {
            Rest();
        }
        else if (other.CompareTag("Char"))
        {
            CharMove _CS_move = other.GetComponent<CharMove>();
            // A shot that touches an already dead player passes through and keeps flying.
            if (!_CS_move.Check_PlayerDieState())
            {
                Vector2 v = _CS_move.SendCurItemIndex();
                _CS_move.Player_Die();
                if (v.x != 0)
                {
                    CS_spawnMaster.Spawn((int)EnemyType.ItemsAir, Trans_this.position);
                } 
                Rest();
            }
        }
    }
    #endregion

    #region Rest
    void Rest()
    {
        if (is_play)
        {
            is_play = false;
        }
        CS_spawnMaster.Rest((int)EnemyType.EnemyMissile, GObj_this);
    }
    #endregion
}
