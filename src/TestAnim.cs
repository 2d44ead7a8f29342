/*
 * Drives the player's Animator on each physics step until death. In walk or idle, the attack
 * button starts attacks that cycle through attack1, attack2 and attack3, and releasing the button
 * resets the cycle. The hit bool follows PlayerInformation.player.hit, which Hit sets. Move turns
 * the rigidbody toward the input and sets speed. Dead shows an ad, hides button, plays the death
 * animation, posts the score and switches GameState to DEAD five seconds later.
 */
using UnityEngine;
using System.Collections;

public class TestAnim : MonoBehaviour {
	
	Animator animator;
	
	public AudioClip swordSwoosh;
	public bool dead;
	
	bool canSwoosh;
	bool isAttack;
	
	Attack scriptAttack;
	
	public string animName;
	
	public bool canMove;
	
	public bool block;
	
	public GameObject button;
	
	enum EnumAttack
	{
		ATTACK_1,
		ATTACK_2,
		ATTACK_3
	}
	EnumAttack enumAttack;
	void Awake()
	{
		animator = GetComponent<Animator>();
		scriptAttack=GetComponent<Attack>();
		PlayerInformation.player.berserker=false;
	}
	
	void Start () 
	{ 
		
		
	}
	
	void FixedUpdate () 
	{  
		if(!dead)
		{
			
			bool attack=CrossPlatformInput.GetButton("Attack");
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
			
			if(stateInfo.IsName("Base Layer.walk")||stateInfo.IsName("Base Layer.idle"))
			{
				if(attack)
					AttackAnimation();
				else
					enumAttack=EnumAttack.ATTACK_1;
			}
			else
			{
				// Any other state, such as an attack in progress, clears the current attack bool
				// and isAttack, so the next press in walk or idle starts the next attack in the
				// cycle.
				animator.SetBool(animName,false);
				isAttack=false;
			}
			
			// The hit bool can go true only in walk, idle or an attack state while player.hit is
			// set, and it goes false in any other state.
			if(stateInfo.IsName("Base Layer.walk")||stateInfo.IsName("Base Layer.idle")||stateInfo.IsName("Base Layer.attack1")||stateInfo.IsName("Base Layer.attack2")||stateInfo.IsName("Base Layer.attack3"))
			{
				if(PlayerInformation.player.hit)
				{
					animator.SetBool("hit",true);
				}
			}
			
			else
				animator.SetBool("hit",false);
			
			Move();
			
			
		}
	}
	
	void Rotation(float horizontal, float vertical)
	{
		Vector3 targetDirection=	new Vector3(horizontal, 0, vertical);
		
		Quaternion targetRotation =	Quaternion.LookRotation(targetDirection,Vector3.up);
		Quaternion newRotation =	Quaternion.Lerp(rigidbody.rotation, targetRotation,
		                                            15*Time.deltaTime);
		rigidbody.MoveRotation(newRotation);
	}
	
	public void Dead()
	{
		AdsManager.AdsShow();
		button.SetActive(false);
		
		PlayerInformation.player.berserker=false;
		animator.SetBool("dead",true);
		dead=true;
		
		// Score posting and EndGame run as coroutines, so Dead returns at once; setting dead stops
		// FixedUpdate from reading input afterwards.
		StartCoroutine(PostScore(PlayerInformation.player.name,
		                         PlayerInformation.player.score
		                         ));
		StartCoroutine("EndGame");}
	void AttackAnimation()
	{
		if(!isAttack)
		{
			isAttack=true;
			if(isAttack)
			{
				// Each call advances the combo: ATTACK_1 plays attack1 and queues ATTACK_2, and
				// ATTACK_3 wraps back to ATTACK_1.
				switch (enumAttack) 
				{
				case EnumAttack.ATTACK_1:
					animName="attack1";
					animator.SetBool(animName,true);
					enumAttack=EnumAttack.ATTACK_2;
					break;
				case EnumAttack.ATTACK_2:
					animName="attack2";
					animator.SetBool(animName,true);
					enumAttack=EnumAttack.ATTACK_3;
					break;
				case EnumAttack.ATTACK_3:
					animName="attack3";
					animator.SetBool(animName,true);
					enumAttack=EnumAttack.ATTACK_1;
					break;
				}
				
			}
		}
	}
	
	
	public void Hit(int hit)
	{
		// Any value other than 1 clears the shared hit flag.
		if(hit==1)
		{
			PlayerInformation.player.hit=true;
		}
		else
		{
			PlayerInformation.player.hit=false;
		}
	}
	
	void Move()
	{
		float horizontal=CrossPlatformInput.GetAxis("Horizontal");
		float vertical=CrossPlatformInput.GetAxis("Vertical");
		
		if(horizontal!=0||vertical!=0)
		{
			Rotation(horizontal, vertical);
			animator.SetFloat("speed",1);
		}
		else
		{
			animator.SetFloat("speed",0);
			
		}
	}
	
	IEnumerator EndGame()
	{
		yield return new WaitForSeconds(5);
		GameState.state=GameState.gameState.DEAD;
	}
	
	IEnumerator PostScore (string name, int score)
	{
		string hash = PlayerInformation.player.id;
		
		WWWForm form = new WWWForm();
		form.AddField("name", name);
		form.AddField("score", score);
		form.AddField("platform", PlayerInformation.player.platform);
		form.AddField("hash", hash);
		
		WWW www = new WWW(PostScoreUrl, form);
		// Waits until the form request finishes; the response is not read.
		yield return www;
	}
	
	
	string secretKey = "SECRET_KEY_PLACEHOLDER";
	string PostScoreUrl = "http://scores.example/request.php?";
	
}
