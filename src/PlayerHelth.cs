/*
 * Applies incoming damage to the player and shows it. PlayerDamage rolls armor and dodge from
 * PlayerInformation.player, with holy defense from ActiveSkills raising both. It then spawns a
 * damage label, plays sounds and lowers the EnergyBar on the HelthBar child by the damage as a
 * percentage of maximum health. When the bar reaches its minimum the player is marked dead, the
 * record is set to the enemy wave minus one, and TestAnim.Dead runs. Entering a HelthTrigger
 * collider switches GameState to HELTH.
 */
using UnityEngine;
using System.Collections;

public class PlayerHelth : MonoBehaviour 
{
	private bool vibrator;
	Transform helthBar;
	
	public Transform damageLable;
	
	public AudioClip hitSound;
	public AudioClip[] soundHit=new AudioClip[6];
	public AudioClip[] soundDodge=new AudioClip[6];
	
	Camera cam;
	
	EnergyBar script;
	TestAnim animScript;
	
	public bool defense;
	
	public AudioClip soundDead;
	
	public ParticleSystem damageMage;
	public AudioClip mageDamageSound;
	bool dodge;
	
	void Awake()
	{
		damageMage.Stop();
		
		cam=Camera.main;
		
		helthBar=transform.Find("HelthBar");
		script=helthBar.GetComponent<EnergyBar>();
		
		animScript = GetComponent<TestAnim>();
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.tag=="HelthTrigger")
			GameState.state=GameState.gameState.HELTH;
	}
	
	IEnumerator PlayerDamage(int damage)
	{
		// A blocking animation or a dead player skips the hit entirely.
		if(PlayerInformation.player.alive &&(!animScript.block))
		{
			// Integer Random.Range excludes its upper bound, so the +1 makes armorMax reachable.
			int armor= Random.Range(PlayerInformation.player.armorMin,
			                         PlayerInformation.player.armorMax + 1);
			
			int dodgePercent=PlayerInformation.player.dodge;
			
			if(defense)
			{
				// Holy defense scales armor by a percentage: 10 armor with a value of 50 becomes
				// 15.
				armor+=armor*PlayerInformation.player.holyDefenseArmor/100;
				dodgePercent+=PlayerInformation.player.holyDefenseDodge;
			}
			damage-=armor;
			
			// Rolls 1 to 100 against dodgePercent: a value of 20 dodges on rolls 1 through 20.
			int dodgeRoll=Random.Range(1,101);
		
			if(dodgeRoll<=dodgePercent)
				dodge=true;
			
			// A fully absorbed hit counts as a dodge under holy defense; otherwise it still deals
			// a minimum of 1.
			if (damage <= 0)
			{
				
				if(defense)
				{
					dodge=true;
				}
					else
						damage=1;
			}	
			

			yield return new WaitForSeconds(0.01f);
			Transform dmgLabel=Instantiate(damageLable,
		                          cam.WorldToViewportPoint(transform.position
			                                                   +
			                                                   Vector3.up*2),transform.rotation) as Transform;
			dmgLabel.SendMessage("TimeUp",0.6f);
			
			
			if(dodge)
			{
				audio.PlayOneShot(soundDodge[Random.Range(0,soundDodge.Length)]);
				dmgLabel.guiText.color=Color.green;
				dmgLabel.guiText.text="Dodge";
				// dodge is a field, so it is cleared here to keep it from carrying into the next
				// hit.
				dodge=false;
			}
			else
			{
				animScript.Hit(1);
				audio.PlayOneShot(hitSound);
				audio.PlayOneShot(soundHit[Random.Range(0,soundHit.Length)]);
				dmgLabel.guiText.color=Color.red;
				dmgLabel.guiText.text=string.Empty+damage;
				// The bar works in percent of maximum health: 35 damage at helth 350 removes 10,
				// while 3 damage gives 300/350, which is 0 under integer division.
				script.valueCurrent
					-= damage * 100 / (PlayerInformation.player.helth);
			}
			
			
			
			if(script.valueCurrent<=script.valueMin)
			{
				PlayerInformation.player.alive=false;
				PlayerInformation.player.rekord=EnemyInformation.waveOfEnemy-1;
				animScript.Dead();
				audio.PlayOneShot(soundDead);
			}
		}
	}
	
	
	void MageDamage()
	{
		audio.PlayOneShot(mageDamageSound);
		damageMage.Play();
	}
}
