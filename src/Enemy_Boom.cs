/*
 * Plays one pooled explosion or damage sprite animation, then returns itself to SpawnCenter. Setup
 * runs once, from Awake or Order: it finds SpawnCenter and the child UISprite and fills a 9 by 9
 * table of frame names. Order sets the depth and sprite size for the requested type and starts
 * BoomAnimation. BoomAnimation steps through that type's row of names and, once the row runs out,
 * calls SpawnCenter.Rest under DieBoom.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Boom : Root_Common
{
    private SpawnCenter CS_spawnMaster;

    /// <summary>
    /// The first child of this object; Init_Setting needs it to exist and carry a UISprite.
    /// </summary>
    private UISprite UI_enemyBoom;
    /// <summary>
    /// Rows are animation types and columns are frames. Unused cells stay null, and BoomAnimation
    /// treats a null cell as the end of the row.
    /// </summary>
    private string[,] Str_boomName;
    private GameObject GObj_this;
    private Transform Trans_this;

    #region Awake
    void Awake()
    {
        // Awake or Order, whichever runs first, does the setup; a filled table marks it as done.
        if (Str_boomName == null || Str_boomName.Length == 0)
        {
            Init_Setting();
        }
    }
    #endregion

    public void Order(int i_type)
    {
        float _f_z;
        
        if (Str_boomName == null || Str_boomName.Length == 0)
        {
            Init_Setting();
        }
        // Depth scales with the map's z-buffer factor. Damage_Enemy uses -6.1 instead of -5.9 so
        // the damage smoke draws in front of the other booms.
        _f_z = -5.9f * MapController.Map_ZBuffer * 0.001f;
        Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, _f_z);
        Trans_this.localScale = Vector3.one * 1f;
        Vector3 v = Vector3.zero;
        // i_type is both the BoomType value and the row of Str_boomName, so the enum order must match
        // the rows. An unknown type leaves the scale at zero, which hides the sprite, and its
        // animation throws at once, as the table has no such row.
        switch (i_type)
        {
            case (int)BoomType.No1_MiniHeli:
                v = XYZ(38, 38, 1);
                break;
            case (int)BoomType.No2_Tank:
                v = XYZ(36, 36, 1);
                break;
            case (int)BoomType.Char:
                v = XYZ(36, 36, 1);
                break;
            case (int)BoomType.No4_Chinook:
                v = XYZ(68, 66, 1);
                break;
            case (int)BoomType.Damage_Enemy:
                _f_z = -6.1f * MapController.Map_ZBuffer * 0.001f;
                Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, _f_z);
                v = XYZ(16, 14, 1);
                break;
            case (int)BoomType.Damage_Object:
                v = XYZ(54, 54, 1);
                break;
            case (int)BoomType.No5_Fighter:
                v = XYZ(84, 84, 1);
                break;
            case (int)BoomType.No6_MiniHeliOther:
                v = XYZ(69, 69, 1);
                break;
            case (int)BoomType.No3_Ship:
                v = XYZ(52, 52, 1);
                break;
            default:
                Debug.Log(" not use type : " + i_type);
                break;
        }
        // The size goes on the child sprite, not on this object, whose own scale was reset to 1
        // above.
        UI_enemyBoom.transform.localScale = v;

        StartCoroutine(BoomAnimation(i_type));
    }

    public void Init_Setting()
    {
        GObj_this = this.gameObject;
        Trans_this = GObj_this.transform;
        if (CS_spawnMaster == null)
        {
            CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnCenter>();
        }
        if (UI_enemyBoom == null)
        {
            UI_enemyBoom = Trans_this.GetChild(0).GetComponent<UISprite>();
        }
        // Rows hold 3 to 8 frames, so the cells past each row's last frame stay null.
        Str_boomName = new string[9, 9];
        Str_boomName[0, 0] = "boom1_1";        // small
        Str_boomName[0, 1] = "boom1_2";
        Str_boomName[0, 2] = "boom1_3";
        Str_boomName[0, 3] = "boom1_4";
        Str_boomName[0, 4] = "boom1_5";
        Str_boomName[0, 5] = "boom1_6";

        Str_boomName[1, 0] = "boom2_1";        // med
        Str_boomName[1, 1] = "boom2_2";
        Str_boomName[1, 2] = "boom2_3";
        Str_boomName[1, 3] = "boom2_4";
        Str_boomName[1, 4] = "boom2_5";
        Str_boomName[1, 5] = "boom2_6";
        Str_boomName[1, 6] = "boom2_7";
        Str_boomName[1, 7] = "boom2_8";

        Str_boomName[2, 0] = "boom3_1";        // cobra landing
        Str_boomName[2, 1] = "boom3_2";
        Str_boomName[2, 2] = "boom3_3";
        Str_boomName[2, 3] = "boom3_4";
        Str_boomName[2, 4] = "boom3_5";
        Str_boomName[2, 5] = "boom3_6";

        Str_boomName[3, 0] = "boom4_1";        // boss 
        Str_boomName[3, 1] = "boom4_2";
        Str_boomName[3, 2] = "boom4_3";
        Str_boomName[3, 3] = "boom4_4";
        Str_boomName[3, 4] = "boom4_5";
        Str_boomName[3, 5] = "boom4_6";
        Str_boomName[3, 6] = "boom4_7";

        Str_boomName[4, 0] = "boom5_1";        // big
        Str_boomName[4, 1] = "boom5_2";
        Str_boomName[4, 2] = "boom5_3";
        Str_boomName[4, 3] = "boom5_4";
        Str_boomName[4, 4] = "boom5_5";
        Str_boomName[4, 5] = "boom5_6";
        Str_boomName[4, 6] = "boom5_7";
        Str_boomName[4, 7] = "boom5_8";

        Str_boomName[5, 0] = "boom6_1";        // monster
        Str_boomName[5, 1] = "boom6_2";
        Str_boomName[5, 2] = "boom6_3";
        Str_boomName[5, 3] = "boom6_4";
        Str_boomName[5, 4] = "boom6_5";
        Str_boomName[5, 5] = "boom6_6";
        Str_boomName[5, 6] = "boom6_7";

        Str_boomName[6, 0] = "damage1_1";        // med object
        Str_boomName[6, 1] = "damage1_2";
        Str_boomName[6, 2] = "damage1_3";

        Str_boomName[7, 0] = "damage2_1";        // big object
        Str_boomName[7, 1] = "damage2_2";
        Str_boomName[7, 2] = "damage2_3";
        Str_boomName[7, 3] = "damage2_4";

        Str_boomName[8, 0] = "cobra_boom_1";
        Str_boomName[8, 1] = "cobra_boom_2";
        Str_boomName[8, 2] = "cobra_boom_3";
        Str_boomName[8, 3] = "cobra_boom_4";
        Str_boomName[8, 4] = "cobra_boom_5";
        Str_boomName[8, 5] = "cobra_boom_6";
        Str_boomName[8, 6] = "cobra_boom_7";
        Str_boomName[8, 7] = "cobra_boom_8";
    }

    IEnumerator BoomAnimation(int i_type)
    {
        int _i_index;

        _i_index = 0;

        // Each name is shown for five frames' worth of the current frame time. A three-name row,
        // such as the damage1 row, ends after three steps, and no row can show more than nine.
        while (_i_index < 9)
        {
            if (Str_boomName[i_type, _i_index] == null ||
                Str_boomName[i_type, _i_index] == string.Empty)
            {
                break;
            }
            UI_enemyBoom.spriteName = Str_boomName[i_type, _i_index];
            _i_index += 1;
            yield return new WaitForSeconds(Time.deltaTime * 5);
        }
        // The return comes right after the last frame's wait, so the final sprite stays visible
        // for one full step.
        CS_spawnMaster.Rest((int)EnemyType.DieBoom, GObj_this);
    }
}
