// Stand-in for the NGUI widgets the scripts call: widgets keep what they show (sprite name, text,
// colour, alpha, depth); UIRoot scales the UI so that manualHeight pixels fill the screen's height.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] private Color mColor = Color.white;
	[SerializeField] private int mDepth;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
}

public class UISprite : UIWidget
{
	[SerializeField] private string mSpriteName;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UILabel : UIWidget
{
	[SerializeField] private string mText = "";

	public string text { get { return mText; } set { mText = value; } }
}

public class UIPanel : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	/// <summary>Callable, as ResolutionSwitcher calls it: one world unit is manualHeight / 2 pixels.</summary>
	public void Update()
	{
		float s = 2f / manualHeight;
		transform.localScale = new Vector3(s, s, s);
	}
}
