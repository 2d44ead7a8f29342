using UnityEngine;

public class ButtonAttack : MonoBehaviour 
{
	public bool attack;
	public bool isAttack;
	
	void Start () {
		
	}
	
	void FixedUpdate () 
	{
		bool attack = CrossPlatformInput.GetButton("SimpleAttack");
		
		// attack is only ever set true here, so the attack animation keeps playing after release.
		if(attack)
		{
			this.attack = attack;
		}
		
		if(isAttack)
		{
			return;
		}
		
		AttackAction(this.attack);		
	}
	
	private void AttackAction(bool a)
	{
		if(a)
		{
			animation.CrossFade("attack1");
		}  else
		{
			animation.CrossFade("idle");
		}
	}
}
