/*
 * Each frame after all updates, projects two marker transforms through a source camera into screen
 * pixels and sets this camera's normalized rect to the box between them, cropping its view to that
 * area. The orthographic size is scaled by the same height fraction. With fullSize set to the
 * full-screen orthographic size, content keeps its on-screen scale. Start must run first to cache
 * the camera and fill in a missing source camera.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a camera lets you control how Viewport Clipping (UIPanel) renders its children.
/// The topLeft and bottomRight transforms are used to extract the relevant world space coordinates, which are then converted to screen
/// coordinates using the specified source camera. The screen coordinates are then used to set the camera's rect in order to simulate
/// a Viewport Clipping effect, where children are always at the depth they would've been otherwise, instead of being moved to the front
/// of the scene. You may also want to consider using Scale Clipping mode (UIDraggablePanel) instead, whenever possible.
/// Note that this is what you should do, not what you must do. You can do whatever you want. This script is intended as an example, not
/// as something mandatory. By itself, all it does is just set the camera's rect to the specified worldspace rectangle, and that's it.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// What camera will be used to transform the world coordinates to screen coordinates. Especially useful in Unity 3.5,
	/// where in-game rendering camera differs from the camera seen in the scene editing window (scene camera).
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Determines the size of the viewport in global space. To accomplish this, I recommend making child objects of the scroll view,
	/// and positioning them to mark the two extremes of the visible area that you want.
	/// </summary>

	public Transform topLeft, bottomRight;

	/// <summary>
	/// By default, orthographic size is changed to match the top-left and bottom-right transforms. However if "fullSize" is specified
	/// and positive, that size will constitute 100% screen height. Anything less than that will change orthographic size to be a
	/// fraction of that value.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache the camera and the source camera. Without the source camera there is nothing to work with.
	/// </summary>

	void Start()
	{
		// The camera shortcut property returns the attached Camera, which RequireComponent
		// guarantees is present.
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Viewport logic is updated in LateUpdate, after all other calculations are complete, right before rendering.
	/// </summary>

	void LateUpdate()
	{
		// With either marker unset, the camera keeps its last rect and orthographic size.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 worldTL = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 worldBR = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the bottom-right marker gives the rect's bottom edge.
			// Example: on an 800x600 screen, TL at (100,500) and BR at (300,200) give x 0.125, y
			// 0.333, width 0.25 and height 0.5.
			Rect rect = new Rect(worldTL.x / Screen.width,
				worldBR.y / Screen.height,
				(worldBR.x - worldTL.x) / Screen.width,
				(worldTL.y - worldBR.y) / Screen.height);

			// With fullSize 1 and a rect height of 0.5, the orthographic size becomes 0.5.
			float orthoSize = fullSize * rect.height;

			// Assigned only when different, so unchanged markers leave the camera untouched.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != orthoSize) mCam.orthographicSize = orthoSize;
		}
	}
}
