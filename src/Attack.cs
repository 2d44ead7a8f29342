/*
 * Applies melee and area spell damage to nearby colliders tagged enemy. Damage searches a sphere
 * ahead of the object, and SpellDamage searches a sphere around it whose radius comes from
 * PlayerInformation. Each collider found starts a coroutine that waits 0.2 s, rolls damage and a
 * critical, then sends Damage to the enemy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Attack : MonoBehaviour 
{
	public bool berserker;
	public float distanceAttack = 1f;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
	}

	public void Damage()
	{
		Collider[] hitColliders;
		
		Vector3 position = transform.position;
		// The center sits distanceAttack ahead and the radius is distanceAttack too, so the sphere
		// spans from the object to twice that distance forward.
		hitColliders = Physics.OverlapSphere(position + (transform.TransformDirection(Vector3.forward) * distanceAttack), distanceAttack);
		
		for(int i = 0; i < hitColliders.Length; i++)
		{
			StartCoroutine(CheckHit(hitColliders[i]));
		}
	}

	public void SpellDamage()
	{
		Collider[] hitColliders;
		
		hitColliders = Physics.OverlapSphere(transform.position, PlayerInformation.player.archerHelpRadius);
		
		for(int i = 0; i < hitColliders.Length; i++)
		{
			StartCoroutine(SpellHit(hitColliders[i], PlayerInformation.player.archerHelpDamage, PlayerInformation.player.archerHelpCrit));
		}
	}
	
	private IEnumerator SpellHit(Collider hit, int damage, int crit)
	{
		if(hit.gameObject.tag == "enemy")
		{
			yield return new WaitForSeconds(0.2f);
			
			int critRoll = UnityEngine.Random.Range(1, 101);
			if(critRoll <= PlayerInformation.player.archerHelpCrit)
			{
				// A critical adds one and a half times the base, so 10 becomes 25.
				damage += (int)(damage * 1.5f);
			}
				
			// BroadcastMessage also reaches the enemy's children, unlike SendMessage in CheckHit.
			hit.gameObject.BroadcastMessage("Damage", damage);
		} 		
	}
	
	private IEnumerator CheckHit(Collider hit)
	{
		if(hit.gameObject.tag == "enemy")
		{
			yield return new WaitForSeconds(0.2f);
			
			int damage = UnityEngine.Random.Range(PlayerInformation.player.attackMin, PlayerInformation.player.attackMax + 1);
			int critPercent = PlayerInformation.player.critical;
			
			// berserker
			if(berserker)
			{
				damage += (int)(damage * 1.5f);
				critPercent += PlayerInformation.player.berserkerRageCrit;
			}
			
			// Integer Range excludes its upper bound, so the roll is 1 to 100 and a chance of 25
			// succeeds on 25 values.
			int critRoll = UnityEngine.Random.Range(1, 101);
			if(critRoll <= critPercent)
			{
				// criticalDamage is a percent bonus with integer math: 20 damage at 50 gives 20 +
				// 1000 / 100 = 30.
				damage += damage * PlayerInformation.player.criticalDamage / 100;
			}
			
			hit.gameObject.SendMessage("Damage", damage);
		} 
	}
}
