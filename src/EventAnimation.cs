/*
 * Plays sounds from animation events: argument 1 plays swoosh, 2 plays attack, and berserker mode
 * adds one more attack clip on every call.
 */
using UnityEngine;

public class EventAnimation : MonoBehaviour 
{
	public AudioClip swoosh;
	public AudioClip attack;
	
	private Attack attackScript;
	
	void Awake()
	{
		attackScript = GetComponent<Attack>();
	}
	
	public void Swoosh(int i)
	{
		if(i == 1)
		{
			audio.PlayOneShot(swoosh);	
		}
		
		if(i == 2)
		{
			audio.PlayOneShot(attack);	
		}
		// berserker
		if(attackScript.berserker)
		{
			audio.PlayOneShot(attack);
		}
	}
	
	
}
