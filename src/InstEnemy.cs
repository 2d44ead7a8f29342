/*
 * Keeps the enemy count topped up: each frame spawns the enemy prefab at random spawn points until
 * the static currentEnemy reaches maxEnemy.
 */
using UnityEngine;
using System.Collections;

public class InstEnemy : MonoBehaviour {

	
	public int maxEnemy;
	public static int currentEnemy;
	
	public Transform enemy;
	public Transform[] instObject = new Transform[5];
	
	private bool inst = true;
	
	void Start () {
	
	}
	void Update () {
		
		// All missing enemies spawn in the same frame; the int overload of Random.Range excludes
		// the upper bound, so every index is valid.
		while (currentEnemy < maxEnemy) {
			int spawnPoint = Random.Range(0, instObject.Length);
			Instantiate(enemy, instObject[spawnPoint].position, this.transform.rotation);
			currentEnemy++;
		}
		
	}
	
	IEnumerator RandTime () {
		yield return new WaitForSeconds(5);
	}
	
}
