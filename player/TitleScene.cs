using UnityEngine;
using static SceneParts;

/// <summary>
/// The "Title" scene as code: the objects, tags, children and Inspector fields that Splash,
/// TitleAction, StartBtn, Title_BGLoad and SuperManager look up. Art is a blank placeholder, so a
/// sprite is only its name. Positions are UI pixels under the UIRoot.
/// </summary>
public static class TitleScene
{
#region Build
    public static void Build()
    {
        Transform Trans_root = UIRootWithCamera();

        // TitleAction holds the whole title UI, so Splash hides all of it with Call_InitState.
        // It is built before Splash: StartBtn's Awake finds it by tag while it is still active.
        GameObject GObj_title = Child(Trans_root, "TitleAction", 0f, 0f);
        GObj_title.tag = "TitleManager";
        Box(GObj_title, 720f, 1280f, 1f);
        TitleAction CS_title = GObj_title.AddComponent<TitleAction>();
        Transform Trans_title = GObj_title.transform;

        UISprite[] UI_parts = new UISprite[10];
        UI_parts[(int)TitleAction.UI_object.Title] = Sprite(Parent(Trans_title, "Title"), "Title", "op2_title1", 0f, 0f);

        Transform Trans_cobra = Parent(Trans_title, "Cobra");
        UI_parts[(int)TitleAction.UI_object.Cobra_Body] = Sprite(Trans_cobra, "Cobra_Body", "op2_cobra_body", 0f, 0f);
        UI_parts[(int)TitleAction.UI_object.Cobra_PropellerType1] = Sprite(Trans_cobra, "Cobra_Propeller1", "op2_cobra_propeller1_1", 0f, 40f);
        UI_parts[(int)TitleAction.UI_object.Cobra_PropellerType2] = Sprite(Trans_cobra, "Cobra_Propeller2", "op2_cobra_propeller2_1", 0f, -60f);

        UI_parts[(int)TitleAction.UI_object.StartBtn] = Button(Parent(Trans_title, "Start"), Title_RootCommon.TitleBtnMenu.Menu_Start, "op2_start", 0f);
        UI_parts[(int)TitleAction.UI_object.HelpBtn] = Button(Parent(Trans_title, "Help"), Title_RootCommon.TitleBtnMenu.Menu_Help, "op2_help", 0f);

        // Sub menus: one parent for the title, the back button and GObj_Menus (0 : Help, 1 : Coin).
        Transform Trans_subMenus = Parent(Trans_title, "SubMenus");
        UI_parts[(int)TitleAction.UI_object.SubMenuTitle] = Sprite(Trans_subMenus, "SubMenuTitle", "ui_help", 0f, 230f);
        Button(Trans_subMenus, Title_RootCommon.TitleBtnMenu.SubMenu_back, "ui_back", -400f);

        GameObject GObj_help = Child(Trans_subMenus, "SubMenu_Help", 0f, 0f);
        Sprite(GObj_help.transform, "HelpPage", "ui_help_page", 0f, 0f);

        GameObject GObj_coin = Child(Trans_subMenus, "SubMenu_Coin", 0f, 0f);
        UI_parts[(int)TitleAction.UI_object.CoinShopBtn] = Sprite(GObj_coin.transform, "CoinShop_no1", "ui_coinshop_no1", 0f, 0f);
        Box(UI_parts[(int)TitleAction.UI_object.CoinShopBtn].gameObject, 400f, 100f, 1f);
        UI_parts[(int)TitleAction.UI_object.CoinShopBtn].gameObject.AddComponent<CoinShop_inapp>().curType = CoinShop_inapp.ItemType.Consum_no1;

        Transform Trans_loading = Parent(Trans_title, "Loading");
        Trans_loading.localPosition = new Vector3(0f, -560f, 0f);
        UI_parts[(int)TitleAction.UI_object.LoadingName] = Sprite(Trans_loading, "LoadingName", "ui_loading1_1", -40f, 0f);
        UI_parts[(int)TitleAction.UI_object.LoadingCircle] = Sprite(Trans_loading, "LoadingCircle", "ui_loading2_1", 140f, 0f);

        // The cover is drawn over the title; PlayAnimation fades its child sprite in.
        GameObject GObj_cover = Child(Trans_title, "Cover", 0f, 0f);
        UISprite UI_cover = Sprite(GObj_cover.transform, "CoverSprite", "ui_black", 0f, 0f);
        UI_cover.depth = 100;
        UI_parts[(int)TitleAction.UI_object.LoadingName].depth = 101;
        UI_parts[(int)TitleAction.UI_object.LoadingCircle].depth = 101;

        CS_title.UI_Parts = UI_parts;
        CS_title.Trans_cover = GObj_cover.transform;
        CS_title.GObj_Menus = new GameObject[] { GObj_help, GObj_coin };
        CS_title.Trans_superManager = SuperManagerPrefab();

        GameObject GObj_bgLoad = new GameObject("BGLoad");
        GObj_bgLoad.tag = "BGObject";
        GObj_bgLoad.AddComponent<Title_BGLoad>();

        GameObject GObj_splash = Child(Trans_root, "Splash", 0f, 0f);
        Sprite(GObj_splash.transform, "SplashSprite", "splash_logo", 0f, 0f).alpha = 0f;
        GObj_splash.AddComponent<Splash>();
        DebugObjects.AddResolutionSwitcher(Trans_root);
    }
#endregion Build

#region Parts
    private static Transform SuperManagerPrefab()
    {
        GameObject GObj_prefab = Engine.Prefab("SuperManager");
        GObj_prefab.tag = "SuperManager";
        GObj_prefab.AddComponent<SuperManager>();
        return GObj_prefab.transform;
    }

    /// <summary>
    /// A button sprite with its collider and StartBtn, under the given parent; the object is named
    /// after its menu so that the player's click finds it.
    /// </summary>
    private static UISprite Button(Transform Trans_parent, Title_RootCommon.TitleBtnMenu menu, string Str_sprite, float f_y)
    {
        UISprite UI_button = Sprite(Trans_parent, menu.ToString(), Str_sprite, 0f, f_y);
        Box(UI_button.gameObject, 300f, 70f, 1f);
        UI_button.gameObject.AddComponent<StartBtn>().MenuType = menu;
        return UI_button;
    }
#endregion Parts
}
