/*
 * Pushes the object's InteractiveCloth forward at its own position, one second after each physics
 * step starts the coroutine.
 */
using UnityEngine;
using System.Collections;

public class Flag : MonoBehaviour {

	void Start () {
	
	}
	
	void FixedUpdate () {
		StartCoroutine("_Flag");
	}
	
	IEnumerator _Flag () {
		
		yield return new WaitForSeconds(1.0f);
		GetComponent<InteractiveCloth>().AddForceAtPosition(Vector3.forward, transform.position, 3, ForceMode.Acceleration);
	}
}
