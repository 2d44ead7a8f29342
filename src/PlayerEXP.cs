/*
 * Tracks experience in a static counter and mirrors it as a percentage on the EnergyBar under the
 * child EXPBar. On reaching the bar's maximum it plays the level-up effects, saves the player and
 * carries the excess over.
 */
using UnityEngine;

public class PlayerEXP : MonoBehaviour {

	public static int currentEXP=0;
	public static int lastEXP;
	
	public int requierEXP;
	
	public Transform EXPBar;
	public PlayerHelth helthScript;
	public AudioClip levelUpSound;
	public ParticleSystem  levelUpFx;
	
	EnergyBar script;
	
	public GUISkin guiSkin;
	
	
	
	void Start()
	{
		
		levelUpFx.Stop(true);
		EXPBar=transform.Find("EXPBar");
		script=EXPBar.GetComponent<EnergyBar>();
		// This is an integer percentage, so 250 of 1000 shows 25; requierEXP must not be zero.
		script.valueCurrent=(currentEXP*100/requierEXP);
		helthScript=GetComponent<PlayerHelth>();
	}
	void Update()
	{
	}
	void UpdateEXP(int exp)
	{
		currentEXP+=exp;
		script.valueCurrent=(currentEXP*100/requierEXP);
		if(script.valueCurrent>=script.valueMax)
		{
			audio.PlayOneShot(levelUpSound);
			levelUpFx.Play(true);
			PPSerialisation.Save("PLAYER",PlayerInformation.player);
			// Subtracting instead of resetting keeps the overflow: 1100 of 1000 leaves 100, shown
			// as 10, and only one level is taken per call.
			currentEXP-=requierEXP;
			script.valueCurrent=(currentEXP*100/requierEXP);
		}
	}
	void OnGUI()
	{
	}
	
}
