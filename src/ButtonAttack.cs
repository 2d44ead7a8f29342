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
		
		this.attack = attack;
		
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
