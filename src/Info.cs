using UnityEngine;
public class Info : MonoBehaviour {
	public static string userID;
	public static string id;
	// Set by ScreenShot once the photo reached the page's server; it hides the photo button.
	public static bool baigta;

	void Awake() {
		baigta = false;
		userID = WebUtils.getKey("userID");
		id = WebUtils.getKey("id");
	}
}
