// Stand-in for the EnergyBar of a bar-drawing GUI package: a value between a min and a max,
// drawn as one label.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent = 100;
	public int valueMin = 0;
	public int valueMax = 100;

	void OnGUI()
	{
		GUI.Label(new Rect(0, 0, 100, 20), name + " " + valueCurrent + "/" + valueMax);
	}
}
