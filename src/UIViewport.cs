using UnityEngine;

/// <summary>
/// This script makes it possible to create a dynamic Viewport, allowing split screen or mini-map functionality.
/// Attach this script on top of the camera that you want to resize using two transforms as guides.
/// The size of the viewport will be such that the source camera will see both the top-left and the bottom-right as if they were
/// the corners of the screen. If the top-left, bottom-right or fullSize values change, the viewport will be resized,
/// and the camera's orthographic size will change.
/// Set the Full Size value to specify the camera's orthographic size at which the viewport is at its maximum size.
/// If you want it to be bigger, increase the Full Size, and vice versa.
/// The top left and bottom right transforms are meant to be child objects of the camera you're using as the source.
/// Moving these objects will cause the viewport to be resized, and the camera's orthographic size changed.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera whose screen projection of the two corner transforms sets this camera's viewport.
	/// </summary>
	public Camera sourceCamera;	// Camera that will be used to determine the viewport
	public Transform topLeft;	// Top-left corner of the viewport
	public Transform bottomRight;	// Bottom-right corner of the viewport
	public float fullSize = 1f;	// Full size of the orthographic camera

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Runs after Update so corners moved this frame are already in place.
	/// </summary>
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport coordinates are 0 to 1 from the bottom-left, so y comes from the
			// bottom-right corner. On a 1000x1000 screen, tl (100,700) and br (500,300) give (0.1,
			// 0.3, 0.4, 0.4).
			Rect rect = new Rect(
				tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// With that 0.4 height and fullSize 1, orthographic size is 0.4.
			float size = fullSize * rect.height;
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
