/*
 * Splash screen that shows a scaled "Loading..." label for two seconds, then loads scene index 1.
 */
using UnityEngine;
using System.Collections;

public class FirstScript : MonoBehaviour {

	public GUISkin guiSkin;
	
	IEnumerator Start() {
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel(1);
	}
	
	void OnGUI() {
		GUI.skin = guiSkin;
		guiSkin.label.fontSize = GUIConst.kFont;
		
		GUI.Label(new Rect(3 * GUIConst.w, 2 * GUIConst.h, 100 * GUIConst.w, 50 * GUIConst.h), "Loading...");
	}
}
