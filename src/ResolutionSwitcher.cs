/*
 * Sets the UI root's manual height by scaling the reference width by the screen's height-to-width
 * ratio, never going below the reference height.
 */
using UnityEngine;

[System.Serializable]
public class PivotSection
{
	public UIPanel	kRootPanel;
	public Vector2	vResolution;
}

[RequireComponent (typeof(UIRoot))]
public class ResolutionSwitcher : MonoBehaviour 
{
		
	private UIRoot 					_kUIRoot;
	
	public PivotSection 			kCurrentSection;
	
	public UIRoot kUIRoot	{ get { return _kUIRoot; } }
	
	void Awake() 
	{
		_kUIRoot		= GetComponent<UIRoot>();

		AdjustResolution();
	}
	
	void AdjustResolution()
	{
		// Example with reference (720, 1280): a 1080x2340 screen gives 1560, and a 768x1024 screen
		// gives 960, which is raised to 1280.
		_kUIRoot.manualHeight	= Mathf.RoundToInt(kCurrentSection.vResolution.x * ((float)Screen.height / (float)Screen.width));

		if( Mathf.RoundToInt(kCurrentSection.vResolution.x * ((float)Screen.height / (float)Screen.width)) < kCurrentSection.vResolution.y )
		{
			_kUIRoot.manualHeight	= (int)kCurrentSection.vResolution.y;
		}
		
		_kUIRoot.Update();
	}
	
}
