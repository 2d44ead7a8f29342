/*
 * Each physics step reads SimpleAttack and crossfades to attack1 while it is held or to idle
 * otherwise, unless isAttack is set.
 */
using UnityEngine;

public class ButtonAttack : MonoBehaviour 
{
	public bool attack;
	public bool isAttack;
	
	void Start () {
		
	}
	
	void FixedUpdate () 
	{
		attack = CrossPlatformInput.GetButton("SimpleAttack");
		
		if(isAttack)
		{
			return;
		}
		
		AttackAction(attack);		
	}
	
	private void AttackAction(bool pressed)
	{
		if(pressed)
		{
			animation.CrossFade("attack1");
		}  else
		{
			animation.CrossFade("idle");
		}
	}
}
