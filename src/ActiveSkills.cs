/*
 * Runs three player skills from button input. Each slot pairs a GUI object in skills with its
 * Button component, and Start reads each slot's cooldown and availability from
 * PlayerInformation.player. Update passes at most one slot index to ButtonAction, which locks the
 * slot, tints it red and starts SpellCooldown. Slot 0 spawns arrowInstant and calls
 * Attack.SpellDamage, while slots 1 and 2 switch on berserker or defense flags and effects that
 * TimeAction later clears. OnGUI shows the remaining seconds on each locked, available slot.
 */
using UnityEngine;
using System.Collections;

public class ActiveSkills : MonoBehaviour {

	/// <summary>
	/// Index order must match cooldown, skillsAvailable and the input checks in Update: 0 arrow, 1
	/// berserker, 2 defense.
	/// </summary>
	public GameObject[] skills = new GameObject[3];
	
	public GUISkin guiSkin;
	
	Button[] buttonScript = new Button[3];
	bool[] skillsAvailable;
	int[] timeLeft = new int[3];
	
	public Transform arrowInstant;
	public ParticleSystem  darkFX;
	public ParticleSystem  goodFX;
	public AudioClip darkSound;
	
	Transform berserkerFX;
	Transform defenseFX;
	
	Attack attackScript;
	PlayerHelth helthScript;
	
	int[] cooldown;
	
	
	bool arrow, berserker, defense;
	void Awake()
	{
		darkFX.Stop();
		goodFX.Stop();
		berserkerFX=transform.Find("Berserker");
		defenseFX=transform.Find("HolyDefense");
		attackScript=GetComponent<Attack>();
		helthScript=GetComponent<PlayerHelth>();
	}
	
	void Start () 
	{
		
		
		berserkerFX.gameObject.SetActive(false);
		defenseFX.gameObject.SetActive(false);
		
		cooldown=new int[]{PlayerInformation.player.archerHelpCooldown,
			PlayerInformation.player.berserkerRageCooldown,
			PlayerInformation.player.holyDefenseCooldown};
		
		skillsAvailable=new bool[]{PlayerInformation.player.archerHelpAvailable,
			PlayerInformation.player.berserkerRageAvailable,
			PlayerInformation.player.holyDefenseAvailable};
		
		
		// buttonScript, cooldown and skillsAvailable all have three entries, so skills must not
		// hold more than three objects.
		for(int i=0; i<skills.Length;i++)
		{
			buttonScript[i]=skills[i].GetComponent<Button>();
			skills[i].guiText.fontSize=(int)(40*GUIConst.w);
			// Unavailable slots are tinted red and locked, and no code in this class sets them
			// usable again; OnGUI also skips them, so they never show a countdown.
			if(!skillsAvailable[i])
			{
				skills[i].guiTexture.color=new Color(1,0,0,0.25f);
				buttonScript[i].usable=false;
			}
			else
			{
				skills[i].guiTexture.color=new Color(0.5f,0.5f,0.5f,0.25f);
				buttonScript[i].usable=true;
			}
		}
		
		
		
	}
	void OnGUI()
	{
		
		
		for(int i=0;i<skills.Length;i++)
		{
			if(!buttonScript[i].usable&&skillsAvailable[i])
			{	
				skills[i].guiText.text=timeLeft[i].ToString();
			}
		}
	}
	
	void Update () 
	{
		// Input is ignored while the player is dead or the game is paused with timeScale 0.
		if(PlayerInformation.player.alive&&Time.timeScale!=0)
		{
			arrow=CrossPlatformInput.GetButtonDown("Arrow");
			berserker=CrossPlatformInput.GetButtonDown("Berserker");
			defense=CrossPlatformInput.GetButtonDown("Defense");
			// The else chain means that when several skill buttons go down in one frame, only the
			// lowest index fires.
			if(arrow)
				ButtonAction(0);
			else
				if(berserker)
					ButtonAction(1);
				else
					if(defense)
						ButtonAction(2);
		}
	}
	void ButtonAction(int i)
	{
		if(buttonScript[i].usable)
				{
					// The slot is locked before the coroutine starts, so repeated presses cannot
					// stack a second cooldown.
					buttonScript[i].usable=false;
					skills[i].guiTexture.color=new Color(1,0,0,0.25f);
					StartCoroutine(SpellCooldown(cooldown[i],i));
					
					if(i==0)
					{
						
						Instantiate(arrowInstant,transform.position,Quaternion.identity);
						attackScript.SpellDamage();
					}
					if(i==1)
					{
						PlayerInformation.player.berserker=true;
						berserkerFX.gameObject.SetActive(true);
						audio.PlayOneShot(darkSound);
						darkFX.Play();
						attackScript.berserker=true;
						StartCoroutine(TimeAction(i));
					}
					if(i==2)
					{
						defenseFX.gameObject.SetActive(true);
						audio.PlayOneShot(darkSound);
						goodFX.Play();
						helthScript.defense=true;
						StartCoroutine(TimeAction(i));
					}
				}
	}
	
	
	IEnumerator SpellCooldown(int cooldown,int button)
	{
		timeLeft[button]=cooldown;
		
		// Counts down in whole seconds: a cooldown of 5 shows 5, 4, 3, 2, 1 in OnGUI, and the slot
		// unlocks in the same step that reaches 0, so 0 is never displayed.
		while(timeLeft[button]!=0)
		{
			yield return new WaitForSeconds(1);
			timeLeft[button]--;
		}
		
		buttonScript[button].usable=true;
		skills[button].guiTexture.color=new Color(0.5f,0.5f,0.5f,0.25f);
		skills[button].guiText.text=string.Empty;
	}
	/// <summary>
	/// Times each skill's effect independently of its cooldown, so the effect may end before or
	/// after the slot unlocks; the local timeLeft hides the field and is never shown.
	/// </summary>
	IEnumerator TimeAction(int i)
	{
		if(i==1)
		{
			int timeLeft=PlayerInformation.player.berserkerRageTime;
			while(timeLeft!=0)
			{
				yield return new WaitForSeconds(1);
				timeLeft--;
			}
			PlayerInformation.player.berserker=false;
			berserkerFX.gameObject.SetActive(false);
			attackScript.berserker=false;
		}
		if(i==2)
		{
			int timeLeft=PlayerInformation.player.holyDefenseTime;
			while(timeLeft!=0)
			{
				yield return new WaitForSeconds(1);
				timeLeft--;
			}
			defenseFX.gameObject.SetActive(false);
			helthScript.defense=false;
		}
	}
}
