using UnityEngine;

/// <summary>
/// The small builders the player's scenes share: the UIRoot with its camera, a child object at a
/// position in its parent's units, a sprite or label child, and a BoxCollider.
/// </summary>
internal static class SceneParts
{
#region Parts
    /// <summary>
    /// The UI root of manualHeight 1280 with the main camera under it, as NGUI sets it up.
    /// </summary>
    public static Transform UIRootWithCamera()
    {
        GameObject GObj_root = new GameObject("UI Root");
        GObj_root.AddComponent<UIRoot>().manualHeight = 1280;
        GObj_root.AddComponent<UIPanel>();

        GameObject GObj_camera = Child(GObj_root.transform, "Camera", 0f, 0f);
        GObj_camera.tag = "MainCamera";
        GObj_camera.AddComponent<Camera>().orthographicSize = 1f;
        return GObj_root.transform;
    }

    public static Transform Parent(Transform Trans_parent, string Str_name)
    {
        return Child(Trans_parent, Str_name, 0f, 0f).transform;
    }

    public static UISprite Sprite(Transform Trans_parent, string Str_name, string Str_sprite, float f_x, float f_y)
    {
        UISprite UI_sprite = Child(Trans_parent, Str_name, f_x, f_y).AddComponent<UISprite>();
        UI_sprite.spriteName = Str_sprite;
        return UI_sprite;
    }

    public static UILabel Label(Transform Trans_parent, string Str_name, float f_x, float f_y)
    {
        return Child(Trans_parent, Str_name, f_x, f_y).AddComponent<UILabel>();
    }

    public static void Box(GameObject GObj_target, float f_width, float f_height, float f_depth)
    {
        GObj_target.AddComponent<BoxCollider>().size = new Vector3(f_width, f_height, f_depth);
    }

    public static GameObject Child(Transform Trans_parent, string Str_name, float f_x, float f_y, float f_z = 0f)
    {
        GameObject GObj_child = new GameObject(Str_name);
        GObj_child.transform.parent = Trans_parent;
        GObj_child.transform.localPosition = new Vector3(f_x, f_y, f_z);
        GObj_child.transform.localScale = Vector3.one;
        return GObj_child;
    }
#endregion Parts
}
