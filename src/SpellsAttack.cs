/*
 * Defines SpellDamage, a value type bundling damage, critical, gore and radius, and SpellsAttack,
 * which on Start finds the object named Player and caches its Attack component.
 */
using UnityEngine;

public struct SpellDamage
{
	public int damage;
	public int critical;
	public int gore;
	public float radius;
	public SpellDamage(float r, int d, int c,int g)
	{
		damage=d;
		critical=c;
		gore=g;
		radius=r;
	}
}

public class SpellsAttack : MonoBehaviour {
	
	public Transform spellsObject;
	public Transform spell1;
	
	public GameObject player;
	public AudioClip spell1Sound;
	
	public Attack scriptAttack;
	
	void Start()
	{
		player=GameObject.Find("Player");
		scriptAttack=player.GetComponent<Attack> ();
	
	}
	
	void Update()
	{
	
	}
}
