using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ScreenShot : MonoBehaviour {
	// Sends the screen as a PNG to the page's server for this user and order.
	public static IEnumerator Take(string userID, string id) {
		yield return new WaitForEndOfFrame();
		SelectionGUI.textur = new Texture2D(Screen.width, Screen.height);
		SelectionGUI.textur.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		Dictionary<string, string> query = new Dictionary<string, string> { { "userID", userID }, { "id", id } };
		WWW www = new WWW(WebUtils.GetDomain() + "/upload" + WebUtils.QueryString(query), SelectionGUI.textur.EncodeToPNG());
		yield return www;
		if(www.error == null) {
			Info.baigta = true;
		} else {
			print(www.error);
		}
	}
}
