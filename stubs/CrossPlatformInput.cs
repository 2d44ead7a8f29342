// Stand-in for the CrossPlatformInput of Unity's sample assets: the battle's virtual buttons and
// axes, handed on to Input (typed `press`, `release` and `axis` commands here).
using UnityEngine;

public static class CrossPlatformInput
{
	public static bool GetButton(string name) { return Input.GetButton(name); }
	public static bool GetButtonDown(string name) { return Input.GetButtonDown(name); }
	public static float GetAxis(string name) { return Input.GetAxis(name); }
}
