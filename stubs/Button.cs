// Stand-in for the touch button script of the battle HUD: only whether it can be used.
using UnityEngine;

public class Button : MonoBehaviour
{
	public bool usable = true;
}
