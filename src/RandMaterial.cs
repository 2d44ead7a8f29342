/*
 * Holds an inspector array of five texture slots; its Awake and Update do nothing.
 */
using UnityEngine;

public class RandMaterial : MonoBehaviour {
	
	public Texture[] textures = new Texture[5];
	
	void Awake () {
	}

	void Update () {
	}
}
