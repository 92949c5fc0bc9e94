/*
 * Handles one reusable player shot. MissileKind sets the sprite, scale and collider for the weapon
 * type and starts a MissileMove coroutine, and each MissileMove runs while is_play is true.
 * WeaponRest clears is_play and passes the object to CharMove.RestWeapon. The four-argument
 * MissileKind only shows a short flash sprite with the collider off and resets after 0.05 s.
 * Hitting a wall ends a shot. Check_AttackWeaponType ends it too, except a double green shot,
 * which drops to single and keeps flying. Init runs once from Awake or Start and caches
 * components, sets z and fills the sprite name table.
 */
using UnityEngine;

public class CharMissile : Root_Common
{
    UISprite CS_sprite;
    CharMove CS_char;

    /// <summary>
    /// Loop flag for every MissileMove; MissileKind sets it, and WeaponRest clears it so the
    /// running loop exits on its next frame.
    /// </summary>
    bool is_play;

    GameObject GObj_this;
    Transform Trans_this;
    BoxCollider Collider_this;

    /// <summary>
    /// Read by Check_AttackWeaponType to decide whether a hit ends the shot.
    /// </summary>
    int i_thisWeaponType;

    /// <summary>
    /// Order must match the direction indexes passed in as ints (CharWeaponType.Yellow uses 0 to 3).
    /// </summary>
    enum Direction { Left = 0, Right, Up, Down }

    /// <summary>
    /// Values index Str_Names, so their order must match the entries filled in Init.
    /// </summary>
    enum CharWeaponTypeName {
        Weapon_Y = 0,
        Weapon_B,
        Weapon_G_D, Weapon_G_S,
        Weapon_R_D, Weapon_R_S, Weapon_R_N,
        Twinkle_B, Twinkle_G, Twinkle_Y
    }

    string[] Str_Names;


    private void Awake() {
        // Awake and Start both call Init only while Str_Names is empty, so Init runs once.
        if (Str_Names == null || Str_Names.Length == 0) {
            Init();
        }
    }

    private void Start() {
        if (Str_Names == null || Str_Names.Length == 0) {
            Init();
        }
    }

    void Init() {
        Trans_this = transform;


        if (Trans_this == null) {
            Trans_this = transform;

        }
        if (GObj_this == null) {
            GObj_this = Trans_this.gameObject;
        }

        if (Collider_this == null) {
            Collider_this = Trans_this.GetComponent<BoxCollider>();
        }

        if (CS_sprite == null) {
            CS_sprite = Trans_this.GetChild(0).GetComponent<UISprite>();
        }

        if (CS_char == null) {
            CS_char = GameObject.FindWithTag("Char").GetComponent<CharMove>();
        }


        // Z comes from MapController.Map_ZBuffer scaled by -0.0062 and is kept while only x and y
        // change later.
        float f_zBuffer = -6.2f * MapController.Map_ZBuffer * 0.001f;
        Trans_this.position = XYZ(Trans_this.position.x, Trans_this.position.y, f_zBuffer);

        Str_Names = new string[10];
        Str_Names[0] = "sides fire_1";
        Str_Names[1] = "multiway fire_1";
        Str_Names[2] = "laser_2";
        Str_Names[3] = "laser_1";
        Str_Names[4] = "normal fire_3";
        Str_Names[5] = "normal fire_2";
        Str_Names[6] = "normal fire_1";
        // 트윈클
        Str_Names[7] = "shot beam2";
        Str_Names[8] = "shot beam3";
        Str_Names[9] = "shot beam4";
    }

    System.Collections.IEnumerator MissileMove(int iDirection, Vector3 Vec3_charPos, float f_speed) {

        Vector3 _Vec3_direction = Vector3.zero;
        Trans_this.position = Vec3_charPos;

        switch (iDirection) {
            case (int)Direction.Left:
                _Vec3_direction = Vector3.left;
                break;
            case (int)Direction.Right:
                _Vec3_direction = Vector3.right;
                break;
            case (int)Direction.Up:
                _Vec3_direction = Vector3.up;
                break;
            case (int)Direction.Down:
                _Vec3_direction = Vector3.down;
                break;
            // An unknown index leaves the direction at zero, so the shot stays at its start point
            // until it is reset.
            default:
                Debug.Log("not use Index");
                break;
        }



        // Translate moves in the object's local space by default.
        while (is_play) {
            Trans_this.Translate(_Vec3_direction * Time.deltaTime * f_speed);

            yield return null;
        }
    }

    System.Collections.IEnumerator MissileMove(Vector3 Vec3_Direction, Vector3 Vec3_charPos, float f_speed) {
        Vec3_Direction = XY(Vec3_Direction);

        // A rightward direction starts the shot at the fixed offset (0.03, 0.04) from the
        // character. A leftward one uses the mirror, (-0.03, 0.04). A direction with x of 0 starts
        // at a tenth of the direction and moves at twice the speed.
        if (Vec3_Direction.x != 0 && Vec3_Direction.x > 0) {
            Trans_this.position = (XY(0.3f, 0.4f) * 0.1f) + Vec3_charPos;
        } else if (Vec3_Direction.x != 0 && Vec3_Direction.x < 0) {
            Trans_this.position = (XY(-0.3f, 0.4f) * 0.1f) + Vec3_charPos;
        } else {
            Trans_this.position = (XY(Vec3_Direction) * 0.1f) + Vec3_charPos;
            f_speed *= 2f;
        }


        while (is_play) {
            Trans_this.Translate(Vec3_Direction * Time.deltaTime * f_speed);

            yield return null;
        }
    }

    System.Collections.IEnumerator MissileMove(Vector3 Vec3_Direction, float f_speed) {

        float _f_time = 0f;
        float _f_addValue = 4f;
        // No start position is set here, so the shot begins wherever the object already is.
        Vector3 Vec3_originalPos = Trans_this.position;
        Vector3 Vec3_arrivePos = Vector3.right * Vec3_Direction.x;

        // The first phase slides to an offset. With y at or below 0 the offset is sideways only
        // and takes 0.25 s; otherwise it is the full XY offset and takes about 0.29 s. The shot
        // then flies straight up.
        if (Vec3_Direction.y <= 0) {
            Vec3_arrivePos = Vector3.right * Vec3_Direction.x;
        } else {
            _f_addValue = 3.5f;
            Vec3_arrivePos = XY(Vec3_Direction);
        }

        // 노말탄
        while (_f_time < 1f) {
            Trans_this.position = Vector3.Lerp(Vec3_originalPos, Vec3_originalPos + Vec3_arrivePos, _f_time);

            _f_time += Time.deltaTime * _f_addValue;

            yield return null;
        }

        while (is_play) {
            Trans_this.Translate(Vector3.up * Time.deltaTime * f_speed);

            yield return null;
        }
    }

    public void MissileKind(int i_index, Vector3 Vec3_dir, Vector3 Vec3_charPos) {
        is_play = true;

        if (CS_sprite == null) {
            CS_sprite = Trans_this.GetChild(0).GetComponent<UISprite>();
        }

        // Scale is reset because the shot object is reused and Blue double shots enlarge it.
        Trans_this.localScale = Vector3.one;

        float f_speed = 0f;

        // Turned back on because hits and the flash overload switch it off.
        if (!Collider_this.enabled) {
            Collider_this.enabled = true;
        }

        switch (i_index) {
            case (int)CharWeaponType.Yellow:
                i_thisWeaponType = (int)CharWeaponType.Yellow;

                CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Weapon_Y];

                float _f_XAbsRange = Mathf.Abs(Vec3_dir.x);
                int i_radianIndex = 0;

                // box의 width 좌측 0.4 * 0.1(곱하면서 확대)
                if (_f_XAbsRange == Vec3_dir.z * 0.4f) {
                    if (Vec3_dir.x > 0) {
                        i_radianIndex = 1;
                    } else {
                        i_radianIndex = 0;
                    }
                } else if (Vec3_dir.y > 0) {
                    i_radianIndex = 2;
                } else {
                    i_radianIndex = 3;
                }

                Vec3_dir = XY(Vec3_dir);
                f_speed = 0.5f;

                // Starts a tenth of the direction away from the character.
                StartCoroutine(MissileMove(i_radianIndex, Vec3_dir * 0.1f + Vec3_charPos, f_speed));
                break;

            case (int)CharWeaponType.Blue:
                i_thisWeaponType = (int)CharWeaponType.Blue;

                CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Weapon_B];

                // Here z carries the weapon level and is compared to WEAPONSINGLE / WEAPONDOUBLE.
                if (Vec3_dir.z == WEAPONDOUBLE) {
                    Trans_this.localScale = Vector3.one * WEAPONDOUBLE * 0.75f;
                }

                f_speed = 0.45f;

                StartCoroutine(MissileMove(Vec3_dir, Vec3_charPos, f_speed));
                break;

            case (int)CharWeaponType.Green:
                i_thisWeaponType = (int)CharWeaponType.Green;

                if (Vec3_dir.z == WEAPONDOUBLE) {
                    CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Weapon_G_D];
                } else {
                    CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Weapon_G_S];
                }

                Vec3_dir = XY(Vec3_dir);

                f_speed = 0.4f;

                // Green shots always travel straight up, whatever the direction's X.
                StartCoroutine(MissileMove((int)Direction.Up, Vec3_dir * 0.1f + Vec3_charPos, f_speed));
                break;

            case (int)CharWeaponType.Red:
                i_thisWeaponType = (int)CharWeaponType.Red;

                // z picks the red sprite: single gives R_S, double gives R_D, any other value
                // gives R_N.
                if (Vec3_dir.z == WEAPONSINGLE) {
                    CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Weapon_R_S];
                } else if (Vec3_dir.z == WEAPONDOUBLE) {
                    CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Weapon_R_D];
                } else {
                    CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Weapon_R_N];
                }

                f_speed = 0.6f;

                // The direction is scaled to a tenth before it becomes the sideways or diagonal
                // offset of the first phase.
                StartCoroutine(MissileMove(Vec3_dir * 0.1f, f_speed));
                break;

            default:
                Debug.Log("not setting weapon type");
                break;
        }
    }

    // Only Sprite
    public void MissileKind(int i_index, int i_curWeapon, Vector3 Vec3_dir, Vector3 Vec3_charPos) {
        // Only the Twinkle type is handled; any other index does nothing.
        if (i_index != (int)CharWeaponType.Twinkle) {
            return;
        }

        i_thisWeaponType = (int)CharWeaponType.Twinkle;

        if (CS_sprite == null) {
            CS_sprite = Trans_this.GetChild(0).GetComponent<UISprite>();
        }

        Trans_this.localScale = Vector3.one;
        // The collider is off so the flash cannot hit anything.
        if (Collider_this.enabled) {
            Collider_this.enabled = false;
        }

        switch (i_curWeapon) {

            case (int)CharWeaponType.Blue:
                CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Twinkle_B];

                if (Vec3_dir.x != 0 && Vec3_dir.x > 0) {
                    Trans_this.position = (XY(0.3f, 0.4f) * 0.1f) + Vec3_charPos;
                } else if (Vec3_dir.x != 0 && Vec3_dir.x < 0) {
                    Trans_this.position = (XY(-0.3f, 0.4f) * 0.1f) + Vec3_charPos;
                } else {
                    Trans_this.position = (XY(Vec3_dir) * 0.1f) + Vec3_charPos;
                }
                break;

            case (int)CharWeaponType.Green:
                CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Twinkle_G];

                Vec3_dir = XY(Vec3_dir);
                Trans_this.position = (Vec3_dir * 0.1f) + Vec3_charPos;

                break;

            case (int)CharWeaponType.Yellow:
                CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Twinkle_Y];

                Vec3_dir = XY(Vec3_dir);
                Trans_this.position = (Vec3_dir * 0.1f) + Vec3_charPos;

                break;

            default:
                break;
        }

        StartCoroutine(Twinkle());
    }

    System.Collections.IEnumerator Twinkle() {
        // The flash is returned 0.05 seconds later through WeaponRest.
        yield return new WaitForSeconds(0.05f);

        WeaponRest();
    }

    private void OnTriggerEnter(Collider other) {
        // Ends the shot on the wall named Wall_Top among the limit walls, or on any object tagged
        // Wall.
        if ((other.CompareTag("Wall_limit") && other.name == ("Wall_Top")) || other.CompareTag("Wall")) {
            WeaponRest();
        }
    }

    public void WeaponRest() {
        if (CS_char == null) {
            CS_char = GameObject.FindWithTag("Char").GetComponent<CharMove>();
        }

        if (is_play) {
            is_play = false;
        }

        // RestWeapon is called on every WeaponRest call, even when is_play was already false.
        CS_char.RestWeapon(GObj_this);
    }

    // true : 2 / false : 1
    public int Check_AttackWeaponType() {
        // Disabling first keeps one shot from counting more hits; only the green double path turns
        // it back on.
        Collider_this.enabled = false;

        if (i_thisWeaponType == (int)CharWeaponType.Green) {
            WeaponTypeGreen_AttackRule();
            // Returns 2 for any green shot, including a single one that is reset in
            // WeaponTypeGreen_AttackRule.
            return 2;
        }

        WeaponRest();
        return 1;
    }

    void WeaponTypeGreen_AttackRule() {
        // A double green shot becomes single and keeps flying with its collider on, so it can hit
        // once more; a single green shot is reset.
        if (CS_sprite.spriteName == Str_Names[(int)CharWeaponTypeName.Weapon_G_D]) {
            CS_sprite.spriteName = Str_Names[(int)CharWeaponTypeName.Weapon_G_S];
            Collider_this.enabled = true;
        } else {
            WeaponRest();
        }
    }
}
