/*
 * Holds one mutable static float, statMod, that any code can read or change.
 */
using UnityEngine;

public class PlayerConst {

	public static float statMod=1.2f;
}
