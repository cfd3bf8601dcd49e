/// <summary>
/// Returns a rectangle with origin zero spanning the current full screen width and height.
/// </summary>
public class SafeAreaUtils {
	public static UnityEngine.Rect Get() {
		float x = 0;
		float y = 0;
		float w = UnityEngine.Screen.width;
		float h = UnityEngine.Screen.height;
		UnityEngine.Rect safeArea = new UnityEngine.Rect(x, y, w, h);
		return safeArea;
	}
}
