/*
 * Sets the UI camera's orthographic size to half the screen height, clamped to size. Wider screens
 * are first scaled as if their width were maxWidth: for example, 2272x1280 gives a height of 640,
 * so the size is 320.
 */
using UnityEngine;

public class PlatformUIConfigure : MonoBehaviour
{
	public Camera uiCamera;

	public Interval size = new Interval(320, 384);

	public int maxWidth = 1136;

	void Awake() {
		float height = Screen.height;

		if(Screen.width > maxWidth) {
			float ratio = Screen.width / height;
			height = maxWidth / ratio;
		}

		uiCamera.orthographicSize = size.Clamp(height / 2f);
	}
}
