/*
 * Screen-relative GUI sizing: fonts follow screen height, and w and h scale a layout authored for
 * 800 by 480.
 */
using UnityEngine;

public class GUIConst {
	
	public static int kFont = (int) (Screen.height * 0.035);
	
	public static int kFontBig = (int) (Screen.height * 0.05);
	
	public static int kFontSmall = (int) (Screen.height * 0.025);
	
	/// <summary>
	/// w is 1/800 of the screen width, so 100*w is 100 pixels on an 800-wide screen.
	/// </summary>
	public static float w = (float) (Screen.width * 0.00125);
	
	public static float h = (float) (Screen.height * 0.00208);
	
	
}
