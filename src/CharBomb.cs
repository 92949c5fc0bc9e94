/*
 * Plays the player's bomb effect. Call_Bomb shows the sprite, hands the transform to the map
 * controller, and runs Test. Test first waits for Move, which raises the bomb 100 units while it
 * switches between four launch images. It then waits for Bomb, which plays a 13-step explosion
 * sequence and resizes the box collider to each frame's size. At the end it hides the sprite and
 * clears the character's boom state. DataSetting builds the explosion name list and order list
 * when they are still empty.
 */
using UnityEngine;

public class CharBomb : Root_Common
{
    CharMove CS_char;
    MapController CS_mapMaster;

    UISprite CS_sprite;

    /// <summary>
    /// Entry i is "cobra_bomb_" plus 4 + i, so index 0 is cobra_bomb_4 and index 8 is
    /// cobra_bomb_12.
    /// </summary>
    string[] Str_orderName;
    int[] i_orderList;
    Vector3[] Vec3_boomSize;

    BoxCollider Collider_Bomb;

    private void Awake() {
        if (CS_char == null) {
            CS_char = GameObject.FindWithTag("Char").GetComponent<CharMove>();
        }

        if (CS_mapMaster == null) {
            CS_mapMaster = GameObject.FindWithTag("MapMaster").GetComponent<MapController>();
        }

        if (CS_sprite == null) {
            CS_sprite = transform.GetChild(0).GetComponent<UISprite>();
        }

        if (Collider_Bomb == null) {
            Collider_Bomb = transform.GetChild(0).GetComponent<BoxCollider>();
        }

        if (Str_orderName == null || Str_orderName.Length == 0) {
            // DataSetting fills both arrays before its first yield, so they exist as soon as
            // StartCoroutine returns.
            StartCoroutine(DataSetting());
        }

        CS_sprite.spriteName = "cobra_bomb_0";

        // Indexed by sprite number in i_orderList, so it must keep one more entry than the highest
        // index there (8).
        Vec3_boomSize = new Vector3[9];
        Vec3_boomSize[0] = XYZ(40f, 40f, 500f);
        Vec3_boomSize[1] = XYZ(50f, 50f, 500f);
        Vec3_boomSize[2] = XYZ(70f, 70f, 500f);
        Vec3_boomSize[3] = XYZ(100f, 100f, 500f);
        Vec3_boomSize[4] = XYZ(110f, 110f, 500f);
        Vec3_boomSize[5] = XYZ(160f, 160f, 500f);
        Vec3_boomSize[6] = XYZ(160f, 160f, 500f);
        Vec3_boomSize[7] = XYZ(160f, 160f, 500f);
        Vec3_boomSize[8] = XYZ(160f, 160f, 500f);

        // Stays hidden until Call_Bomb turns it on.
        CS_sprite.gameObject.SetActive(false);
    }

    public void Call_Bomb(Vector3 Vec3_startPos) {

        if (Str_orderName == null || Str_orderName.Length == 0) {
            StartCoroutine(DataSetting());
        }

        CS_sprite.spriteName = "cobra_bomb_0";

        if (!CS_sprite.gameObject.activeSelf) {
            CS_sprite.gameObject.SetActive(true);
        }

        CS_mapMaster.CharBoom_FindParent(transform);

        StartCoroutine(Test(Vec3_startPos));
    }

    System.Collections.IEnumerator Test(Vector3 Vec3_charPos) {
        // Yielding the started coroutine waits for the rise to finish before the explosion begins.
        yield return StartCoroutine(Move(Vec3_charPos));
        yield return StartCoroutine(Bomb());

        CS_sprite.gameObject.SetActive(false);
        CS_char.Set_BoomState(false);
    }

    System.Collections.IEnumerator Move(Vector3 Vec3_startPos) {

        Vec3_startPos = XYZ(Vec3_startPos.x, Vec3_startPos.y, -490f);
        Vector3 _Vec3_arrivePos =  Vec3_startPos + Vector3.up *100f;
        float _f_time = 0f;
        // At speed 1.125 the loop ends after about 0.89 seconds. Image 0 shows for about 0.18 s,
        // image 1 for 0.53 s, image 2 for 0.09 s, and image 3 for the rest.
        float _f_speed = 1.125f;
        Transform _Trans_this = transform;
        while (_f_time < 1f) {
            if (_f_time < 0.2f) {
                CS_sprite.spriteName = "cobra_bomb_0";
            } else if (_f_time >= 0.2f && _f_time < 0.8f) {
                CS_sprite.spriteName = "cobra_bomb_1";
            } else if (_f_time >= 0.8f && _f_time < 0.9f) {
                CS_sprite.spriteName = "cobra_bomb_2";
            } else {
                CS_sprite.spriteName = "cobra_bomb_3";
            }

            _Trans_this.localPosition = Vector3.Lerp(Vec3_startPos, _Vec3_arrivePos, _f_time);


            _f_time += (Time.deltaTime * _f_speed);
            yield return null;
        }

        yield return null;
    }

    System.Collections.IEnumerator DataSetting() {
        Str_orderName = new string[9];

        string _Str_name = "cobra_bomb_";
        for (int i = 0; i < Str_orderName.Length; i++) {
            Str_orderName[i] = _Str_name + (4 + i);
        }

        // Explosion steps by image index; the tail repeats 5 and 6 around a single 8.
        i_orderList = new int[13] {0, 1, 2, 3, 4, 5, 6, 7, 5, 6, 8, 5, 6 };

        yield return null;
    }

    System.Collections.IEnumerator Bomb() {
        int _i_orderMax = i_orderList.Length;
        int _i_orderIndex = 0;

        int _i_curSpriteIndex = 0;

        if (!Collider_Bomb.enabled) {
            Collider_Bomb.enabled = true;
        }

        while (_i_orderIndex < _i_orderMax) {
            _i_curSpriteIndex = i_orderList[_i_orderIndex];

            CS_sprite.spriteName = Str_orderName[_i_curSpriteIndex];
            Collider_Bomb.size = Vec3_boomSize[_i_curSpriteIndex];

            _i_orderIndex++;
            // Each image is held for four times the current frame time, about four frames.
            yield return new WaitForSeconds(Time.deltaTime * 4f);

            // The collider toggles after every step. It is on for even step indexes 0, 2, … 12 and
            // ends disabled after the 13th toggle.
            if (!Collider_Bomb.enabled) {
                Collider_Bomb.enabled = true;
            } else {
                Collider_Bomb.enabled = false;
            }
        }

        yield return null;
    }
}
