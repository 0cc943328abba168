using UnityEngine;

/// <summary>
/// Turns lengths in pixels of the 960 x 640 design screen into pixels of the real screen.
/// </summary>
public class Utils {

	public static float getX(float x) {
		return x * Screen.width / 960f;
	}

	public static float getY(float y) {
		return y * Screen.height / 640f;
	}
}
