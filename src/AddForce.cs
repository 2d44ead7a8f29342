/*
 * Pushes the rigidbody opposite its parent's forward at start, doubled for berserkers.
 */
using UnityEngine;

public class AddForce : MonoBehaviour {

	public int firstForce;
	
	void Start()
	{
		if(PlayerInformation.player.berserker)
		{
			firstForce *= 2;	
		}
		rigidbody.AddForce(-transform.parent.forward * firstForce * 100f);
	}
	
	void Update()
	{
		
	}
	
	
}
