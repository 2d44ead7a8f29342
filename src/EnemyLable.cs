using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class EnemyLable : MonoBehaviour {

	private float time;
	
	void Start () {
		// Label removes itself after one second.
		Destroy(this.gameObject, 1.0f);
	}
	
	void Update () {
		// time comes from TimeUp and sets the upward drift speed in units per second.
		transform.Translate(Vector3.up * Time.deltaTime * time);
	}
	
	void TimeUp(float t) {
		time = t;
	}
}
