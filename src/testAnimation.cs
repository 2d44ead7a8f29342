/*
 * Drives an Animator from cross-platform input. Update picks the attack or spell bool and sets it,
 * while FixedUpdate turns the rigidbody toward the stick direction and sets speed to 1 or 0.
 */
using UnityEngine;

public class testAnimation : MonoBehaviour 
{
	private Animator animator;
	private string nameAnimation;
	private AnimatorStateInfo stateInfo;
	
	void Awake()
	{
		animator = GetComponent<Animator>();
	}
	
	void FixedUpdate()
	{
		Move();
	}
	
	void Update () 
	{
		bool attack = CrossPlatformInput.GetButton("Attack");
		bool spell = CrossPlatformInput.GetButtonDown("Spell");
		
		if(attack)
		{
			nameAnimation = "attack";
		}
		
		// This check comes after attack, so pressing both picks spell.
		if(spell)
		{
			nameAnimation = "spell";
		}
		 
		stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		
		// Animation stop?
		if(stateInfo.IsName("Base Layer.run") || stateInfo.IsName("Base Layer.idle"))
		{
			if(attack || spell)
			{
				animator.SetBool(nameAnimation, true);
			}
		}  else
		{
			animator.SetBool(nameAnimation, false);
		}
	}
	
	private void Rotation(float horizontal, float vertical)
	{
		Vector3 rotate = new Vector3(horizontal, 0f, vertical);
		Quaternion newRotation = Quaternion.LookRotation(rotate, Vector3.up);
		
		// Turns a fraction 15 times deltaTime of the way toward the input direction each step.
		Quaternion rotation = Quaternion.Lerp(rigidbody.rotation, newRotation, 15f * Time.deltaTime);
		rigidbody.MoveRotation(rotation);
		
	}
	
	private void Move()
	{
		float horizontal = CrossPlatformInput.GetAxis("Horizontal");
		float vertical = CrossPlatformInput.GetAxis("Vertical");
		
		// Rotating only on nonzero input keeps LookRotation from getting a zero vector.
		if(horizontal != 0 || vertical != 0)
		{
			Rotation(horizontal, vertical);
			animator.SetFloat("speed", 1f);
			
		}  else
		{
			animator.SetFloat("speed", 0f);
		}
		
		
		
	}
	
	
}
