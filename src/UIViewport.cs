/*
 * Each frame, converts two world markers to normalized screen coordinates and uses them as this
 * camera's viewport rect and orthographic size.
 */
using UnityEngine;

/// <summary>
/// Simple script that will make sure that the current camera's viewport is always that of the target.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 TL = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 BR = sourceCamera.WorldToScreenPoint(bottomRight.position);
	
			float x = TL.x / Screen.width;
			// Screen y grows upward, so the bottom-right marker gives the lower edge. Example:
			// TL=(100,400) and BR=(300,100) on an 800x600 screen give the rect (0.125, 0.167,
			// 0.25, 0.5).
			float y = BR.y / Screen.height;
			float width = (BR.x - TL.x) / Screen.width;
			float height = (TL.y - BR.y) / Screen.height;
			
			Rect rect = new Rect(x, y, width, height);
			
			// With fullSize 1 and a rect height of 0.5, the orthographic size becomes 0.5.
			float screenHeight = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != screenHeight) mCam.orthographicSize = screenHeight;
		}
	}
}
