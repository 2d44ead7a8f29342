using UnityEngine;

/// <summary>
/// Corpse object: plays its two sounds once and removes itself after 2 seconds.
/// </summary>
public class DestroyEnemyDead : MonoBehaviour {
	public AudioClip qwe;
	public AudioClip qwe1;
	public Transform mesh;

	void Awake () {

	}
	// Use this for initialization
	void Start () {
	
		audio.PlayOneShot(qwe);
		audio.PlayOneShot(qwe1);
		Destroy(gameObject,2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Lets the spawner give the corpse the same texture as the living enemy.
	/// </summary>
	public void AssignMaterial(Texture tex){
		mesh.renderer.material.mainTexture = tex;
	}	
}
