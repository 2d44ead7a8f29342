/*
 * Reads the movement axes and the attack button on each physics step, turning the rigidbody toward
 * the input direction and setting the Animator speed parameter while the player moves. With no
 * movement input it handles attacks instead. A press sets isAttack and raises the animator speed
 * to 1.7, sets the attack bool while the state is idle, and clears both once the state leaves
 * idle. The swoosh plays once per press through canSoun.
 */
using UnityEngine;

public class PlayerMoveTestMecanim : MonoBehaviour
{
	Animator animator;
	public AnimatorStateInfo stateInfo;
	public bool attack;
	public bool isAttack;
	public AudioClip swordSwoosh;
	public float timeAnim;
	public bool canSoun=false;
	
	public bool canMove;
	
	float h, v;
	void Start()
	{
		animator=GetComponent<Animator>();
	}
	void FixedUpdate()
	{		
		h=CrossPlatformInput.GetAxis("Horizontal");
		v=CrossPlatformInput.GetAxis("Vertical");
		attack=CrossPlatformInput.GetButton("Attack");
		Move(h, v);
	}
	
	void Move(float hor, float vert)
	{
		
		if(hor!=0||vert!=0)
		{
			Rotation(hor, vert);
			animator.SetFloat("speed",1);
		}
		else
		{
			animator.SetFloat("speed",0);
			
			Attack();
		}
	}
	
	void Attack()
	{ 
		if(attack&&(!isAttack))
		{
			isAttack=true;
			canSoun=true;
		}
		if(isAttack)
		{
			animator.speed=1.7f;
			stateInfo=animator.GetCurrentAnimatorStateInfo(0);
			if(stateInfo.IsName("Base Layer.idle"))
			{
				animator.SetBool("attack",true);
				if(canSoun)
				{
					audio.PlayOneShot(swordSwoosh);
					canSoun=false;
				}
			}
			else
			{
				animator.SetBool("attack",false);
				isAttack=false;
			}
			
		}
		else
		{
			animator.speed=1f;
		}
	}
	
	void Rotation(float horizontal, float vertical)
	{
		Vector3 targetDirection=	new Vector3(horizontal, 0, vertical);
		
		// Lerp with 15*deltaTime eases toward the target instead of snapping; Move calls this only
		// with nonzero input, so the direction is never zero.
		Quaternion targetRotation =	Quaternion.LookRotation(targetDirection,Vector3.up);
		Quaternion newRotation =	Quaternion.Lerp(rigidbody.rotation, targetRotation,
		                                            15*Time.deltaTime);
		rigidbody.MoveRotation(newRotation);
	}
}
