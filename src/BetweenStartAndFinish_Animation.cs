/*
 * Carries the character between stages on a sprite-topped object that Order swaps to one of two
 * images. For a stage start, the character rides the object upward from the take-off point, and
 * then goes back to its previous parent. For a stage finish, the character is lerped onto the
 * landing point over about one second while the map follows its X. After that, the object and
 * character are moved to layout positions chosen by stage index. Set_MapNum0_FinishPosY sets the
 * height where the rise stops and where the finish layout places the object. PlayNextStage resets
 * boss kills and plays the take-off sound after one second.
 */
using UnityEngine;

public class BetweenStartAndFinish_Animation : Root_Common
{
    SoundMaster CS_soundMaster;
    UIManager CS_uiMaster;
    MapController CS_mapMaster;
    BossManager CS_bossMaster;

    public Transform Trans_takeOffPoint;
    public Transform Trans_landingPoint;

    Transform Trans_charParent;
    Transform Trans_this;

    GameObject GObj_Char;

    UISprite UI_object;

    /// <summary>
    /// Indexed by the i_type passed to Order, so only 0 and 1 are valid there.
    /// </summary>
    string[] Str_objectName;
    Vector3[] Vec3_objectSize;

    /// <summary>
    /// Stop height for the start rise and the Y used by the finish layout; -600 by default, or -895
    /// through Set_MapNum0_FinishPosY.
    /// </summary>
    float f_mapNum0_FinishY;
    private void Awake() {
        Trans_this = transform;

        if (UI_object == null) {
            UI_object = Trans_this.GetChild(0).GetComponent<UISprite>();
        }

        if (CS_soundMaster == null) {
            CS_soundMaster = GameObject.FindWithTag("SoundMaster").GetComponent<SoundMaster>();
        }

        if (CS_uiMaster == null) {
            CS_uiMaster = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }

        if (CS_mapMaster == null) {
            CS_mapMaster = GameObject.FindWithTag("MapMaster").GetComponent<MapController>();
        }

        if (CS_bossMaster == null) {
            CS_bossMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<BossManager>();
        }

        Str_objectName = new string[2];
        Str_objectName[0] = "head office1";
        Str_objectName[1] = "head office2";

        Vec3_objectSize = new Vector3[2];
        Vec3_objectSize[0] = XYZ(192f, 256f, 1f);
        Vec3_objectSize[1] = XYZ(303f, 116f, 1f);

        if (GObj_Char == null) {
            GObj_Char = GameObject.FindWithTag("Char");
        }

        if (Trans_charParent == null) {
            Trans_charParent = GObj_Char.transform.parent;
        }

        // Starts 190 units below the default stop height, so at 50 units per second the default
        // rise lasts about 3.8 seconds.
        Trans_this.localPosition = XYZ(-45f, -790f, 0f);

        f_mapNum0_FinishY = -600f;
    }

    public enum State { StageStart = 0 }

    // 0 : start , 1 : finish
    public void Order(int i_type) {

        // Order treats any nonzero value as finish, but Order_Sub indexes Str_objectName with it
        // first, so values other than 0 and 1 fail here.
        Order_Sub(i_type);

        if (i_type == 0) {
            StartCoroutine(StartAnimation());
        } else {
            StartCoroutine(FinishAnimation());
        }
    }

    public void Order_Sub(int i_type) {
        // Looked up again because this can be called before Awake has run.
        if (UI_object == null) {
            UI_object = Trans_this.GetChild(0).GetComponent<UISprite>();
        }

        UI_object.spriteName = Str_objectName[i_type];
    }

    public void Set_MapNum0_FinishPosY(int i_index) {
        if (i_index == 0) {
            f_mapNum0_FinishY = -600f;
        } else {
            f_mapNum0_FinishY = -895f;
        }

        // Moves the object to the new height at once, keeping its x and z.
        Trans_this.localPosition = XYZ(Trans_this.localPosition.x, f_mapNum0_FinishY, Trans_this.localPosition.z);
    }

    System.Collections.IEnumerator StartAnimation() {

        CS_soundMaster.SoundCenter((int)AudioState.Stage_No1);

        // Parenting makes the character move with the object while it rises.
        GObj_Char.transform.parent = Trans_this;
        GObj_Char.transform.localPosition = Trans_takeOffPoint.localPosition;

        while (true) {

            // Rises at 50 units per second whatever the frame rate.
            Trans_this.localPosition += (Vector3.up * Time.deltaTime * 50f);


            // The check comes after the step, so the object can pass the stop height by up to one
            // frame's movement.
            if (Trans_this.localPosition.y >= f_mapNum0_FinishY) {
                break;
            }

            yield return null;
        }

        GObj_Char.transform.parent = Trans_charParent;
        GObj_Char.transform.localPosition = XYZ(GObj_Char.transform.localPosition.x, GObj_Char.transform.localPosition.y, GObj_Char.transform.localPosition.z);


        GObj_Char.GetComponent<CharMove>().Set_CharState(false);
    }

    System.Collections.IEnumerator FinishAnimation() {
        CS_soundMaster.SoundCenter((int)AudioState.CalcInfo);

        GObj_Char.GetComponent<CharMove>().Set_CharState_Sub(true);
        GObj_Char.transform.parent = Trans_this;

        // The forced z of -500 becomes part of the lerp's start point; the end point is the
        // landing point's own local position.
        GObj_Char.transform.localPosition = XYZ(GObj_Char.transform.localPosition.x, GObj_Char.transform.localPosition.y, -500f);

        float t = 0;
        Vector3 startPos = GObj_Char.transform.localPosition;
        Vector3 finishPos = Trans_landingPoint.localPosition;
        // t grows by frame time, so the move takes about one second, and t usually stops short of
        // exactly 1, which is why the position is snapped afterwards.
        while (t < 1f) {

            GObj_Char.transform.localPosition = Vector3.Lerp(startPos, finishPos, t);
            CS_mapMaster.MapsMove_FormCharPosX();

            t += Time.deltaTime;
            yield return null;
        }

        GObj_Char.transform.localPosition = finishPos; ;
        GObj_Char.transform.parent = Trans_charParent;


        // 여기서 오리지날 포스 초기화
        Check_StageLV_MapPosInit();

        CS_mapMaster.MapsMove_FormCharPosX();

        GObj_Char.GetComponent<CharMove>().Set_CharState(true);
    }

    /// <summary>
    /// The character's local X is set here, so this has to run after it is reparented back to
    /// Trans_charParent.
    /// </summary>
    void Check_StageLV_MapPosInit() {
        int i_Level = CS_mapMaster.Get_CurStageIndex();

        // Stage index below 5 uses the left layout, for example index 3 puts the object at x
        // -41.76 and the character at x -17 and passes true to Map_StandardValue; index 5 or
        // higher uses x 44.54, x -46 and false.
        if (i_Level < 5) {
            Trans_this.localPosition = XYZ(-41.75855f, f_mapNum0_FinishY, 0f);
            CS_mapMaster.Map_StandardValue(true);

            GObj_Char.transform.localPosition = XYZ(-17f, GObj_Char.transform.localPosition.y, GObj_Char.transform.localPosition.z);
        } else {
            Trans_this.localPosition = XYZ(44.54245f, f_mapNum0_FinishY, 0f);
            CS_mapMaster.Map_StandardValue(false);

            GObj_Char.transform.localPosition = XYZ(-46f, GObj_Char.transform.localPosition.y, GObj_Char.transform.localPosition.z);
        }
    }

    public void ScoreCalc() {
        CS_uiMaster.StageClearReward();
    }

    public void PlayNextStage() {
        StartCoroutine(ScoreCalc_Animation());
    }

    System.Collections.IEnumerator ScoreCalc_Animation() {

        yield return new WaitForSeconds(1f);

        CS_bossMaster.Boss_KillCount_Init();

        CS_soundMaster.SoundCenter((int)AudioState.TakeOff);

        GObj_Char.GetComponent<CharMove>().Set_CharState(false);

        CS_uiMaster.UIBtn_Center((int)UIBtnMenu.Menu_BtnCheat,false);

    }
}
