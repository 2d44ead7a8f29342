using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class EnemyLable : MonoBehaviour {

	private float speed;
	
	void Start () {
		// Label removes itself after one second.
		Destroy(this.gameObject, 1.0f);
	}
	
	void Update () {
		// speed comes from TimeUp: the upward drift in units per second.
		transform.Translate(Vector3.up * Time.deltaTime * speed);
	}
	
	void TimeUp(float t) {
		speed = t;
	}
}
