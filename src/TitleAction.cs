/*
 * Runs the title screen: a helicopter flies in while its propeller and title sprites cycle, then
 * the start and help buttons appear. Pressing start fades in a cover and loops a loading animation
 * while Title_BGLoad loads the next scene. Call_Start must run first, since Init fills
 * Trans_Cobra, Trans_Menus and the collider that later steps use. is_titleAni stops the title
 * flicker once the buttons show, and is_start blocks further button input after play begins.
 */
using UnityEngine;
using System.Collections;

public class TitleAction : Title_RootCommon {
    /// <summary>
    /// Each member's value indexes UI_Parts, so the inspector array must list its sprites in this
    /// order.
    /// </summary>
    public enum UI_object
    {
        Title,
        Cobra_Body,
        Cobra_PropellerType1,
        Cobra_PropellerType2,
        StartBtn,
        CoinShopBtn,
        HelpBtn,
        SubMenuTitle,
        LoadingName,
        LoadingCircle,
    }

    public Transform Trans_superManager;

    public UISprite[] UI_Parts;
    public Transform Trans_cover;
    private Title_BGLoad CS_bgLoading;

    /// <summary>
    /// The index passed to Title_SubMenus selects which entry is shown; all entries share the
    /// parent of entry 0 as their panel.
    /// </summary>
    public GameObject[] GObj_Menus;     // 0 : Help, 1 : Coin,

    private Transform Trans_Cobra;
    /// <summary>
    /// Built in Init: slot 1 is the start button's parent and slot 0 is the help button's.
    /// </summary>
    private Transform[] Trans_Menus;
    private Transform Trans_subMenuParent;

    
    private bool is_play, is_titleAni, is_start;
    

    private BoxCollider Collider_startAni;

    public void Call_InitState(bool is_state)
    {
        this.gameObject.SetActive(is_state);
    }

    /// <summary>
    /// The cover is hidden before Init lays out the sprites, and CobraMove relies on the
    /// Trans_Cobra that Init sets.
    /// </summary>
    public void Call_Start()
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        if (Trans_cover.gameObject.activeSelf)
        {
            Trans_cover.gameObject.SetActive(false);
        }

        SuperManagerInit();

        Init();

        StartCoroutine(CobraMove());
    }

    /// <summary>
    /// Instantiates the prefab only when a prefab is assigned and no object tagged SuperManager is
    /// found.
    /// </summary>
    private void SuperManagerInit()
    {
        if ( (GameObject.FindWithTag("SuperManager") == null) && (Trans_superManager != null) )
        {
            Instantiate(Trans_superManager);
        }
    }

    private void Init()
    {
        // The full-screen collider lets a tap skip the fly-in through OnClick; it is cached on the
        // first Init and enabled on each.
        if (Collider_startAni == null)
        {
            Collider_startAni = this.GetComponent<BoxCollider>();
        }
        Collider_startAni.enabled = true;
        
        // The body sprite's parent is what moves, so everything under that parent travels with it.
        Trans_Cobra = UI_Parts[(int)UI_object.Cobra_Body].transform.parent;

        UI_Parts[(int)UI_object.Title].transform.parent.localPosition = XYZ(0f, 110f, 0f);
        Trans_Cobra.localPosition = XYZ(0f, 250f, 0f);

        Trans_Menus = new Transform[2];
        Trans_Menus[1] = UI_Parts[(int)UI_object.StartBtn].transform.parent;
        Trans_Menus[0] = UI_Parts[(int)UI_object.HelpBtn].transform.parent;
        Trans_Menus[1].transform.localPosition = Y(-325f);  // start 버튼
        Trans_Menus[0].transform.localPosition = Y(-245f);  // help 버튼

        UI_Parts[(int)UI_object.LoadingName].transform.parent.gameObject.SetActive(false);

        Title_SubMenus(false, 0);
        ButtonMenus_Active(false);

        is_play = true;
        is_titleAni = true;

        is_start = false;
    }

    /// <summary>
    /// With is_active false, hides the panel and every menu in GObj_Menus; with true, shows the
    /// panel and only GObj_Menus[i_index], and sets the help title sprite for index 0. The parent
    /// is cached on the first call.
    /// </summary>
    private void Title_SubMenus(bool is_active, int i_index)
    {
        if (Trans_subMenuParent == null)
        {
            Trans_subMenuParent = GObj_Menus[0].transform.parent;
        }

        Trans_subMenuParent.gameObject.SetActive(is_active);

        if (!is_active)
        {
            for (int i = 0; i < GObj_Menus.Length; i++)
            {
                GObj_Menus[i].SetActive(is_active);
            }
        }
        else
        {
            UI_Parts[(int)UI_object.SubMenuTitle].transform.localPosition = Y(230f);

            if (i_index == 0)
            {
                UI_Parts[(int)UI_object.SubMenuTitle].spriteName = "ui_help";    
            }
            
            GObj_Menus[i_index].SetActive(is_active);
        }
    }

    private void ButtonMenus_Active(bool is_active)
    {
        for (int i = 0; i < Trans_Menus.Length; i++)
        {
            Trans_Menus[i].gameObject.SetActive(is_active);
        }
    }

    /// <summary>
    /// Cycles the propeller frames independently, 3 and 4 frames long so the pair repeats every 12
    /// ticks. While is_titleAni is set, it alternates the title between its first two frames;
    /// Start_TitleUI sets the third.
    /// </summary>
    private IEnumerator CobraAnimation()
    {
        string[] _Str_name ={ "op2_cobra_propeller1_1", "op2_cobra_propeller1_2", "op2_cobra_propeller1_3"};
        string[] _Str_name1 = { "op2_cobra_propeller2_1", "op2_cobra_propeller2_2", "op2_cobra_propeller2_3", "op2_cobra_propeller2_4" };

        int _i_aniIndex = 0;
        int _i_aniIndex1 = 0;

        string[] _Str_nameTitle = { "op2_title1", "op2_title2", "op2_title3" };
        int _i_aniIndexTitle = 0;

        while (is_play)
        {
            UI_Parts[(int)UI_object.Cobra_PropellerType1].spriteName = _Str_name[_i_aniIndex];
            UI_Parts[(int)UI_object.Cobra_PropellerType2].spriteName = _Str_name1[_i_aniIndex1];

            _i_aniIndex++;
            if (_i_aniIndex >= _Str_name.Length)
            {
                _i_aniIndex = 0;
            }

            _i_aniIndex1++;
            if (_i_aniIndex1 >= _Str_name1.Length)
            {
                _i_aniIndex1 = 0;
            }


            if (is_titleAni)
            {
                UI_Parts[(int)UI_object.Title].spriteName = _Str_nameTitle[_i_aniIndexTitle];

                if (_i_aniIndexTitle == 0)
                {
                    _i_aniIndexTitle = 1;
                }
                else
                {
                    _i_aniIndexTitle = 0;
                }
            }

            // Waits three times the last frame's deltaTime; e.g. at 0.016 s it ticks about every
            // 0.05 s.
            yield return new WaitForSeconds(Time.deltaTime * 3);
        }

        yield return null;
    }

    /// <summary>
    /// Skips straight to the final layout; CobraMove keeps running, sees the cobra already at its
    /// target and calls Start_TitleUI once more.
    /// </summary>
    private void OnClick()
    {
        Start_TitleUI();
    }

    /// <summary>
    /// Moves toward _Vec3_finishPos at 50 units per second; the exact equality check ends the loop
    /// because MoveTowards lands precisely on the target.
    /// </summary>
    private IEnumerator CobraMove()
    {
        StartCoroutine(CobraAnimation());

        float _f_speed = 50f;
        Vector3 _Vec3_finishPos = Y(5f);
        while (is_play)
        {
            Trans_Cobra.localPosition = Vector3.MoveTowards(Trans_Cobra.localPosition, _Vec3_finishPos, Time.deltaTime * _f_speed);

            if (Trans_Cobra.localPosition == _Vec3_finishPos)
            {
                break;
            }
            yield return null;
        }

        Start_TitleUI();
        yield return null;
    }

    /// <summary>
    /// Shared end of the intro, reached from OnClick or when CobraMove arrives. It snaps the cobra
    /// to the position CobraMove targets, stops the title flicker and shows the buttons with the
    /// final title frame.
    /// </summary>
    private void Start_TitleUI()
    {
        Collider_startAni.enabled = false;

        Trans_Cobra.localPosition = Y(5f);

        is_titleAni = false;

        ButtonMenus_Active(true);
        
        UI_Parts[(int)UI_object.Title].spriteName = "op2_title3";
    }

    /// <summary>
    /// Index 1 starts play, 0 opens the help menu and 2 closes the sub-menus; all input is ignored
    /// once is_start is set.
    /// </summary>
    public void ButtonCenter(int i_index)
    {
        if (is_start) { return; }

        switch (i_index)
        { 
            case 1 : 
                Call_Play();
                break;

            case 0: 
                Title_SubMenus(true, i_index);
                break;

            case 2 : 
                Title_SubMenus(false, 0);
                break;

            default : 
                Debug.Log("Title BtnCenter.  this Index is not used. "); 
                break;
        }
    }

    /// <summary>
    /// is_start prevents a second PlayAnimation when start is pressed twice.
    /// </summary>
    public void Call_Play()
    {
        if(is_start) { return; }

        is_start = true;
        StartCoroutine(PlayAnimation());
    }


    private IEnumerator PlayAnimation()
    {
        // Resets the time scale so WaitForSeconds and the deltaTime-based fade keep running if a
        // paused game left it at zero.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }

        if (!Trans_cover.gameObject.activeSelf)
        { Trans_cover.gameObject.SetActive(true); }

        UISprite _UI_cover = Trans_cover.GetChild(0).GetComponent<UISprite>();
        float _f_alpha = 0f;
        
        // Alpha rises by deltaTime each frame, so the fade lasts about one second of scaled time.
        while (_f_alpha <= 1f)
        {
            _UI_cover.alpha = _f_alpha;
            _f_alpha += Time.deltaTime;
            
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);

        StartCoroutine(Next_PlaySceneLoading());

        yield return null;
    }

    /// <summary>
    /// Shows the loading group and has the BGObject-tagged Title_BGLoad start the scene load. It
    /// then advances the 4 name frames and 12 circle frames together while is_play stays set, so
    /// the name wraps three times per circle cycle.
    /// </summary>
    private IEnumerator Next_PlaySceneLoading()
    {
        string[] _Str_loadingName = { "ui_loading1_1", "ui_loading1_2", "ui_loading1_3", "ui_loading1_4" };
        string[] _Str_loadingCircle = { 
                                          "ui_loading2_1"
                                        , "ui_loading2_2"
                                        , "ui_loading2_3"
                                        , "ui_loading2_4"
                                        , "ui_loading2_5"
                                        , "ui_loading2_6"
                                        , "ui_loading2_7"
                                        , "ui_loading2_8"
                                        , "ui_loading2_9"
                                        , "ui_loading2_10"
                                        , "ui_loading2_11"
                                        , "ui_loading2_12"
        };

        int _i_loadingNameIndex = 0;
        int _i_loadingCircleIndex = 0;

        UI_Parts[(int)UI_object.LoadingName].transform.parent.gameObject.SetActive(true);

        UI_Parts[(int)UI_object.LoadingName].spriteName = _Str_loadingName[_i_loadingNameIndex];
        UI_Parts[(int)UI_object.LoadingCircle].spriteName = _Str_loadingCircle[_i_loadingCircleIndex];

        if (CS_bgLoading == null)
        {
            // Looked up once and cached; it needs an object tagged BGObject that carries a
            // Title_BGLoad.
            CS_bgLoading = GameObject.FindWithTag("BGObject").GetComponent<Title_BGLoad>();
        }
        CS_bgLoading.Call_BGLoading();

        while (is_play)
        {

            _i_loadingNameIndex++;
            _i_loadingCircleIndex++;
            if (_i_loadingNameIndex >= _Str_loadingName.Length)
            {
                _i_loadingNameIndex = 0;
            }

            if (_i_loadingCircleIndex >= _Str_loadingCircle.Length)
            {
                _i_loadingCircleIndex = 0;
            }

            UI_Parts[(int)UI_object.LoadingName].spriteName = _Str_loadingName[_i_loadingNameIndex];
            UI_Parts[(int)UI_object.LoadingCircle].spriteName = _Str_loadingCircle[_i_loadingCircleIndex];

            yield return new WaitForSeconds(Time.deltaTime * 10);
        }

        yield return null;
    }


    /// <summary>
    /// Escape closes an open sub-menu first and quits only when none is open; Trans_subMenuParent
    /// is cached when Init calls Title_SubMenus.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Trans_subMenuParent.gameObject.activeSelf)
            {
                Title_SubMenus(false, 0);
            }
            else
            {
                Application.Quit();
            }
        }
    }
}
