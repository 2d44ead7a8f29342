/*
 * A component whose Start and Update are empty, adding no behaviour.
 */
using UnityEngine;

public class qw : MonoBehaviour {

	
	void Start () {
	
	}
	
	
	
	void Update () {
	
	}
}
