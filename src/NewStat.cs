/*
 * Loads the saved player in Awake and draws an immediate-mode menu each OnGUI pass, where five
 * side buttons pick the page in stateMenu. The skills page spends gold on six passive stats, held
 * as working copies in numberSkills and numberRequier, and on three active skills changed directly
 * on player. Settings cycles quality and toggles sound, the top page lists what GetScore fetched
 * into parts, battle stores a start wave and loads the "test" scene, and quit leaves. SaveSkills
 * copies the arrays back into player before writing it out. Update syncs sound and vibration icons
 * and lighting with player and quality.
 */
using UnityEngine;
using System.Collections;

public class NewStat : MonoBehaviour 
{
	/// <summary>
	/// Chooses which detail panel SKILLS draws below the icons; NULL draws none. Each icon click
	/// sets this together with numberSkill, so the index always matches the kind of skill.
	/// </summary>
	enum StateSkill {NULL, ACTIVE, PASSIVE};
	/// <summary>
	/// BESTWAVE shows one button for the player's best wave plus Select; WAVE lists seven fixed
	/// start waves.
	/// </summary>
	enum StartWave{ BESTWAVE, WAVE };
	/// <summary>
	/// Values 0 to 4 match menuTextures indexes, because OnGUI casts the clicked button index
	/// straight to this type; reordering them changes which button opens which page.
	/// </summary>
	public enum StateMenu {SKILLS, SETTINGS, TOP, BATTLE, QUIT};
	public enum GraphicsQuality{LOW, NORMAL, HIGH, ULTRA};
	/// <summary>
	/// Switched to BESTWAVE by any side-button click once bestWave exceeds 1, and back to WAVE by
	/// the Select button.
	/// </summary>
	StartWave							startWave = StartWave.WAVE;
	/// <summary>
	/// Overwritten with NULL in Awake before the first OnGUI pass.
	/// </summary>
	StateSkill							stateSkill = StateSkill.PASSIVE;
	GraphicsQuality						graphics = GraphicsQuality.HIGH;

	/// <summary>
	/// Index 0 plays for side and skill icon clicks, index 1 for upgrades and other confirmations,
	/// so at least two clips are needed.
	/// </summary>
	public AudioClip[]					audioUI;

	private string[]					separators;
	/// <summary>
	/// Leaderboard tokens from the last successful reply, read in triples by TOP: token m as the
	/// name, m+1 compared with the player id, m+2 drawn with the gold style. Null until a reply
	/// arrives, which TOP checks.
	/// </summary>
	private string[]					parts;
	
	/// <summary>
	/// Holds "Loading...", the request error or the raw reply, whichever GetScore set last.
	/// </summary>
	private string 						score = string.Empty; 				//получаем переменную
	private string						scoreFinish;
	private bool						scoreBool;
	string 								getHighScoreUrl = "http://scores.example/leaderboard/answer.php"; //путь к PHP скрипту

	private bool						isBestWave;
	private bool						vibrator;

	public Texture						separator;
	public Texture 						enable;
	public Texture 						disable;
	/// <summary>
	/// Picked each Update from enable or disable according to player.sound, then drawn as the sound
	/// toggle in SETTINGS.
	/// </summary>
	private	Texture						setButtonSound;
	private Texture						setButtonVibr;

	/// <summary>
	/// Found by name in Awake and switched on or off every Update, so the scene needs an object
	/// named MainLight.
	/// </summary>
	private GameObject					mainlight;

	/// <summary>
	/// Icon i sets numberSkill = i, which indexes the six-entry stat, cost and name arrays, so this
	/// holds at most six textures.
	/// </summary>
	public 	Texture[]					passiveSkill = new Texture[6];
	/// <summary>
	/// Three icons, matching the three ACTIVE panels for numberSkill 0, 1 and 2.
	/// </summary>
	public  Texture[]					activeSkill = new Texture[3];
	public	Texture[]					menuTextures = new Texture[5];

	/// <summary>
	/// Horizontal offset added to every rect: 20% of screen width, for example 256 on a
	/// 1280-pixel-wide screen.
	/// </summary>
	public	int							x;
	/// <summary>
	/// Set just before a battle scene loads, so BATTLE then draws only "Loading..." and no second
	/// wave button can be pressed.
	/// </summary>
	private bool						loading;

	public	Texture						textWin;
	public	Texture						tex;
	public  Texture						sideButton;

	public	GUISkin						guiSkin;
	
	/// <summary>
	/// Loaded once in Awake, changed by the menu and written out by SaveSkills.
	/// </summary>
	private KnightClass					player;
	/// <summary>
	/// Index of the selected skill, shared by the passive panel (0 to 5) and the active panel (0 to
	/// 2).
	/// </summary>
	private int							numberSkill;
	/// <summary>
	/// Working copies of the six passive stats in the order health, attack min, armor min,
	/// critical, critical damage, dodge; upgrades change these, not player, until SaveSkills copies
	/// them back.
	/// </summary>
	private int[]						numberSkills; 
	/// <summary>
	/// Upgrade gold cost for each entry of numberSkills, at the same index.
	/// </summary>
	private int[]						numberRequier;
	/// <summary>
	/// Panel titles in the same order as numberSkills.
	/// </summary>
	private string[]					nameSkills	= new string[6] {"HELTH", "ATTACK", "ARMOR", "CRITICAL", "CRITICAL DMG", "DODGE"};
	
	public StateMenu					stateMenu;

	private GUIStyle					buttonSkill;

/// <summary>
/// Posts the player id as "hash" and stores the raw reply. While the request is pending, score
/// reads "Loading..." and parts keeps the previous result; a failed request leaves its error in
/// score and keeps that result.
/// </summary>
private IEnumerator GetScore(string hash) 
	{
		WWWForm form = new WWWForm(); //создаем форму для получения выходных данных
		form.AddField("hash", hash);

		WWW  www = new WWW(getHighScoreUrl, form);
		score = "Loading...";
		yield return www;

		if (www.error != null) {
			score = www.error;
			yield break;
		}
		score = www.text;
		
		// Empty tokens are dropped, so doubled delimiters in the reply cannot shift the triples
		// TOP reads.
		parts = score.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
	}

	void Awake()
	{
		// If Load returns null, the array setup below throws.
		player = (KnightClass)PPSerialisation.Load("PLAYER");
		
	{
			// Only the minimum attack and armor are copied; their maximums stay on player and the
			// passive upgrades raise them directly.
			numberSkills		= new int[6] {player.helth, player.attackMin, player.armorMin, player.critical, player.criticalDamage, player.dodge};
				
			numberRequier		= new int[6]	{player.requierGoldToUpgradeHelth,
												player.requierGoldToUpgradeAttack,
												player.requierGoldToUpgradeArmor,
												player.requierGoldToUpgradeCritical,
												player.requierGoldToUpgradeCriticalDamage,
												player.requierGoldToUpgradeDodge};
		}
	
		stateSkill				= StateSkill.NULL;
		mainlight				= GameObject.Find("MainLight");
		AdsManager.AdsShow();
		x 						= (int)(Screen.width * 0.2f);
		loading					= false;

		Debug.Log("player ID: " + player.id);
		Debug.Log("player platform: " + player.platform);
	}
	
	
	/// <summary>
	/// Runs once per GUI event, so it may run several times a frame; the side buttons and header
	/// draw on every page, then the switch draws the page in stateMenu.
	/// </summary>
	void OnGUI()
	{
		// The shared skin's label colour, font sizes and custom styles 5 and 6 are reset each
		// pass, because the pages below change them and would otherwise carry one page's colours
		// into the next pass.
		GUI.skin								= guiSkin;
		guiSkin.label.fontSize					= GUIConst.kFont;
		guiSkin.button.fontSize					= GUIConst.kFont;
		guiSkin.label.normal.textColor			= Color.grey;
		guiSkin.customStyles[5].normal.textColor = Color.grey;
		guiSkin.customStyles[5].fontSize 		= GUIConst.kFont;
		guiSkin.customStyles[6].normal.textColor = Color.grey;
		guiSkin.customStyles[6].fontSize 		= GUIConst.kFont;


		// Five side buttons stacked 47 units apart from y = 60, so button 4 sits at y = 248;
		// button n opens page (StateMenu)n, and button 2 (TOP) also starts a leaderboard fetch.
		int	n = 0; int y = 60;
		while (n < 5)
		{
			if 	(GUI.Button(new Rect(565f * GUIConst.w + x, y * GUIConst.h, 45f * GUIConst.w,45f * GUIConst.h), menuTextures[n], guiSkin.GetStyle("sideButton")))
			{
				audio.PlayOneShot(audioUI[0]);
				if (n == 2)
				{ 
					StartCoroutine(GetScore(player.id)); 
				}
				// With bestWave of 1 or less the start choice is left as it was.
				if (player.bestWave > 1)
				{
					startWave = StartWave.BESTWAVE;
				}
				stateMenu = (StateMenu)n;		
			}	
			n++;		y += 47;
		}
		
		GUI.DrawTexture(new Rect(224.5f * GUIConst.w + x, 1f * GUIConst.h, 351f * GUIConst.w,435f * GUIConst.h),	tex);
		
		GUI.Label(new Rect(350f * GUIConst.w + x, 10f * GUIConst.h, 100f * GUIConst.w,30f * GUIConst.h),			stateMenu.ToString());
		GUI.Label(new Rect(240f * GUIConst.w + x, 47f * GUIConst.h, 100f * GUIConst.w,30f * GUIConst.h), 			player.name, guiSkin.GetStyle("name"));
		GUI.Label(new Rect(240f * GUIConst.w + x, 47f * GUIConst.h, 320f * GUIConst.w,30f * GUIConst.h), 			player.gold.ToString() + " Gold", guiSkin.GetStyle("gold"));
		// Runs on every pass so the unlock flags follow the current attack and armor maximums.
		CheckActiveSkillsAvailable();
		
		switch(stateMenu)
		{
		case StateMenu.SKILLS:
		{
			// Escape on the skills, settings, top and idle battle pages jumps to QUIT.
			if (Input.GetKeyDown("escape"))
			{			
				stateMenu = StateMenu.QUIT;
			}
			GUI.Label(new Rect(350f * GUIConst.w + x, 90f *GUIConst.h, 100f * GUIConst.w,30f * GUIConst.h), 			"PASSIVE");
			{
				// Six icons from x = 238 in steps of 55, ending at 513 for i = 5.
				int i = 0; int j = 238;
				while (i < passiveSkill.Length)
				{
					if (GUI.Button(new Rect(j * GUIConst.w + x, 120f * GUIConst.h, 50f * GUIConst.w, 50f * GUIConst.h), passiveSkill[i], guiSkin.GetStyle("buttonSkillTex")))
					{
						audio.PlayOneShot(audioUI[0]);
						stateSkill = StateSkill.PASSIVE;
						numberSkill = i;
					}
					i++;	j += 55;
				}
			}
			GUI.Label(new Rect(350f * GUIConst.w + x, 175f *GUIConst.h, 100f * GUIConst.w,30f * GUIConst.h), 			"ACTIVE");
			{
				// Active icons start further right at x = 320, with the same 55-unit step.
				int i = 0; int j = 320;
				while (i < activeSkill.Length)
				{
					if (GUI.Button(new Rect(j * GUIConst.w + x, 205f * GUIConst.h, 50f * GUIConst.w, 50f * GUIConst.h), activeSkill[i], guiSkin.GetStyle("buttonSkillTex")))
					{
						audio.PlayOneShot(audioUI[0]);
						stateSkill = StateSkill.ACTIVE;
						numberSkill = i;
					}
					i++;	j += 55;
				}
			}	
			GUI.DrawTexture(new Rect((Screen.width - textWin.width * GUIConst.w) / 2 + x, 270f * GUIConst.h,
			                         textWin.width * GUIConst.w,textWin.height * GUIConst.h),				textWin);
			switch (stateSkill)
			{
			case StateSkill.NULL: 
				{		
					break;
				}
			// Font size and colours set here stay on the skin until the reset at the top of the
			// next pass.
			case StateSkill.PASSIVE: 
				{
					guiSkin.label.fontSize					= GUIConst.kFontBig;
					
					guiSkin.label.normal.textColor = Color.blue;
					GUI.Label(new Rect(250f * GUIConst.w + x, 270f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),		nameSkills[numberSkill]);
					
					guiSkin.label.normal.textColor = Color.black;
					// Health shows a plain number, attack and armor show min - max from player,
					// and indexes 3 to 5 show a percentage.
					if (numberSkill == 0)
					{
						GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),	numberSkills[numberSkill].ToString());
					}
					else if (numberSkill == 1)
					{
						GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h), numberSkills[numberSkill].ToString() + " - " + player.attackMax);
					}
					else if (numberSkill == 2)
					{
						GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h), numberSkills[numberSkill].ToString() + " - " + player.armorMax);
					}
					else 
					{
						GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),	numberSkills[numberSkill].ToString() + " % ");
					}
					
					guiSkin.label.fontSize					= GUIConst.kFontSmall;
					
					guiSkin.label.normal.textColor = Color.yellow;
					GUI.Label(new Rect(250f * GUIConst.w + x, 330f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),		"REQUIER " + numberRequier[numberSkill].ToString() + "GOLD FOR UPGRADE");

					
					// Nothing happens when gold is short; otherwise the branch for the stat spends
					// the cost, raises the stat and the cost, and saves at once.
					if (GUI.Button(new Rect(375f * GUIConst.w + x, 375f * GUIConst.h, 50f * GUIConst.w,50f * GUIConst.h), string.Empty, guiSkin.GetStyle("buttonUpgrade")))
					{
						if (player.gold >= numberRequier[numberSkill])
						{
							// Attack: min and max each grow by 20% truncated and the cost doubles,
							// for example min 10 to 12 and cost 100 to 200; a min below 5 gains
							// nothing.
							if (numberSkill == 1)
							{
								audio.PlayOneShot(audioUI[1]);
								player.gold					-= numberRequier[numberSkill];
								numberSkills[numberSkill]	+= (int)(numberSkills[numberSkill]*0.2f);
								player.attackMax += (int)(player.attackMax*0.2f);
								numberRequier[numberSkill]	+= numberRequier[numberSkill];
								SaveSkills();
							}
							else if (numberSkill == 2)
							{
								// Armor: min and max grow by 30% truncated and the cost by 90%,
								// for example cost 100 to 190.
								audio.PlayOneShot(audioUI[1]);
								player.gold 				-= numberRequier[numberSkill];
								player.armorMax				+= (int)(player.armorMax * 0.3f); 
								numberSkills[numberSkill]	+= (int)(numberSkills[numberSkill]*0.3f);
								numberRequier[numberSkill]	+= (int)(numberRequier[numberSkill]*0.9f);
								SaveSkills();
							}
							else if (numberSkill == 0)
							{
								// Health: +20% truncated, cost doubles.
								audio.PlayOneShot(audioUI[1]);
								player.gold					-= numberRequier[numberSkill];
								numberSkills[numberSkill] 	+= (int)(numberSkills[numberSkill]*0.2f);
								numberRequier[numberSkill]	+= numberRequier[numberSkill];
								SaveSkills();
							}
							else if (numberSkill == 4)
							{
								// Critical damage: +20% truncated, cost triples (100 to 300).
								audio.PlayOneShot(audioUI[1]);
								player.gold					-= numberRequier[numberSkill];
								numberSkills[numberSkill]	+= (int)(numberSkills[numberSkill]*0.2f);
								numberRequier[numberSkill]	+= numberRequier[numberSkill] * 2;
								SaveSkills();
							}
							else
							{
								// Indexes 3 and 5, critical and dodge: one point per upgrade while
								// the cost grows by 250%, for example 100 to 350.
								audio.PlayOneShot(audioUI[1]);
								player.gold					-= numberRequier[numberSkill];
								numberSkills[numberSkill]	+= 1;
								numberRequier[numberSkill]	+= (int)(numberRequier[numberSkill] * 2.5f);
								SaveSkills();
							}
						}
					}
					break;
				}
			case StateSkill.ACTIVE: 
				{
					// Each active panel shows only its requirement until the gating stat reaches
					// it; the upgrade button exists only past that gate. These upgrades change
					// player directly, and SaveSkills then saves them with the rest.
					if (numberSkill == 0)
					{
						guiSkin.label.fontSize					= GUIConst.kFontBig;		
						guiSkin.label.normal.textColor = Color.blue;
						GUI.Label(new Rect(250f * GUIConst.w + x, 270f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),		"ARCHERS HELP");
						guiSkin.label.normal.textColor = Color.red;
						if (player.attackMax < player.archerHelpRequierLevel)
						{
							GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),		"Requier Attack " + player.archerHelpRequierLevel.ToString());
						}
						else
						{
						guiSkin.label.fontSize					= GUIConst.kFontSmall;
						guiSkin.label.normal.textColor = Color.black;
						GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),
						          			"DAMAGE " + player.archerHelpDamage.ToString() + ", " +
											"CRIT " + player.archerHelpCrit.ToString() + " %, " +
				                  			"COOLDOWN " + player.archerHelpCooldown.ToString() + " s."); 
						guiSkin.label.fontSize					= GUIConst.kFontSmall;
						
						guiSkin.label.normal.textColor = Color.yellow;
						GUI.Label(new Rect(250f * GUIConst.w + x, 330f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),
						          "REQUIER " + player.requierGoldArcherHelp.ToString() + "GOLD FOR UPGRADE");

						if (GUI.Button(new Rect(375f * GUIConst.w + x, 375f * GUIConst.h, 50f * GUIConst.w,50f * GUIConst.h), string.Empty, guiSkin.GetStyle("buttonUpgrade")))
						{
							if (player.gold >= player.requierGoldArcherHelp)
							{
								audio.PlayOneShot(audioUI[1]);
								// Archer help: damage +30%, crit +20%, cost +150% (100 to 250),
								// and priceArcher quadruples.
								player.gold 					-= player.requierGoldArcherHelp;
								player.archerHelpDamage 		+= (int)(player.archerHelpDamage *0.3f);
								player.archerHelpCrit			+= (int)(player.archerHelpCrit * 0.2f);
								player.requierGoldArcherHelp 	+= (int)(player.requierGoldArcherHelp * 1.5f);
								player.priceArcher 				+= player.priceArcher * 3;
								SaveSkills();
							}
						}
						}
					}
					if (numberSkill == 1)			
					{
						guiSkin.label.fontSize					= GUIConst.kFontBig;
						
						guiSkin.label.normal.textColor = Color.blue;
						GUI.Label(new Rect(250f * GUIConst.w + x, 270f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),		"BERSERKER RAGE");
						guiSkin.label.normal.textColor = Color.red;
						if (player.attackMax < player.berserkerRageRequierLevel)
						{
							GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),		"Requier Attack " + player.berserkerRageRequierLevel.ToString());
						}
						else
						{
						guiSkin.label.fontSize					= GUIConst.kFontSmall;
						guiSkin.label.normal.textColor = Color.black;
						GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),
						          	"DAMAGE +" + player.berserkerRageDamage.ToString() + "%, " +
						          	"CRIT +" + player.berserkerRageCrit.ToString() + "%, " +
						          	"TIME ACTION " + player.berserkerRageTime + " s., " +
						          	"COOLDOWN " + player.berserkerRageCooldown .ToString() + " s."); 
						guiSkin.label.fontSize					= GUIConst.kFontSmall;
						
						guiSkin.label.normal.textColor = Color.yellow;
						GUI.Label(new Rect(250f * GUIConst.w + x, 330f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),
						          "REQUIER " + player.requierGoldToBerserkerRage.ToString() + "GOLD FOR UPGRADE");

						if (GUI.Button(new Rect(375f * GUIConst.w + x, 375f * GUIConst.h, 50f * GUIConst.w,50f * GUIConst.h), string.Empty, guiSkin.GetStyle("buttonUpgrade")))
						{
							if (player.gold >= player.requierGoldToBerserkerRage)
							{
								audio.PlayOneShot(audioUI[1]);
								// Berserker rage: damage +30%, crit +20%, cost triples and
								// priceBerserker quadruples.
								player.gold 					-= player.requierGoldToBerserkerRage;
								player.berserkerRageDamage 		+= (int)(player.berserkerRageDamage * 0.3f);
								player.berserkerRageCrit		+= (int)(player.berserkerRageCrit * 0.2f);
								player.requierGoldToBerserkerRage 	+= player.requierGoldToBerserkerRage * 2;
								player.priceBerserker 				+= player.priceBerserker * 3;
								SaveSkills();
							}
						}
						}
					}
					if (numberSkill == 2)			
					{
						guiSkin.label.fontSize					= GUIConst.kFontBig;
						
						guiSkin.label.normal.textColor = Color.blue;
						GUI.Label(new Rect(250f * GUIConst.w + x, 270f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),		"HOLY DEFENSE");
						guiSkin.label.normal.textColor = Color.red;
						// Holy defense is gated on the armor maximum rather than attack.
						if (player.armorMax < player.holyDefenseRequierLevel)
						{
							GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),		"Requier Armor " + player.holyDefenseRequierLevel.ToString());
						}
						else
						{
						guiSkin.label.fontSize					= GUIConst.kFontSmall;
						guiSkin.label.normal.textColor = Color.black;
						GUI.Label(new Rect(250f * GUIConst.w + x, 300f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),
						          	"ARMOR + " + player.holyDefenseArmor + "%, " +
						          	"DODGE +" + player.holyDefenseDodge.ToString() + "%, " +
						          	"TIME ACTION " + player.holyDefenseTime.ToString() + "s., " +
						          	"COOLDOWN " + player.holyDefenseCooldown + " s.");
						guiSkin.label.fontSize					= GUIConst.kFontSmall;
						
						guiSkin.label.normal.textColor = Color.yellow;
						GUI.Label(new Rect(250f * GUIConst.w + x, 330f * GUIConst.h, 300f * GUIConst.w, 50f * GUIConst.h),
						          "REQUIER " + player.requierGoldToHolyDefense.ToString() + "GOLD FOR UPGRADE");
						
						if (GUI.Button(new Rect(375f * GUIConst.w + x, 375f * GUIConst.h, 50f * GUIConst.w,50f * GUIConst.h), string.Empty, guiSkin.GetStyle("buttonUpgrade")))
						{
							if (player.gold >= player.requierGoldToHolyDefense)
							{
								audio.PlayOneShot(audioUI[1]);
								// Armor +30%, dodge +20%, cost triples, priceDefense quadruples.
								player.gold 					-= player.requierGoldToHolyDefense;
								player.holyDefenseArmor 		+= (int)(player.holyDefenseArmor * 0.3f);
								player.holyDefenseDodge			+= (int)(player.holyDefenseDodge * 0.2f);
								player.requierGoldToHolyDefense	+= player.requierGoldToHolyDefense * 2;
								player.priceDefense 			+= player.priceDefense * 3;
								SaveSkills();
							}
						}
						}
					}
					break;
				}
			}

			break;
		}
		case StateMenu.SETTINGS:
		{
			
			if (Input.GetKeyDown("escape"))
			{			
				stateMenu = StateMenu.QUIT;
			}

			GUI.Label(new Rect(300f * GUIConst.w + x, 90f *GUIConst.h, 200f * GUIConst.w,30f * GUIConst.h),			"GRAPHICS QUALITY");
			GUI.DrawTexture(new Rect((Screen.width - textWin.width * GUIConst.w) / 2 + x, 120f * GUIConst.h,
			                         textWin.width * GUIConst.w,textWin.height * GUIConst.h),				textWin);
			guiSkin.label.fontSize					= (int)(GUIConst.kFont * 1.5f);
			guiSkin.label.normal.textColor = Color.white;
			GUI.Label(new Rect(250f * GUIConst.w + x, 160f * GUIConst.h, 300f * GUIConst.w, 60f * GUIConst.h),		QualitySettings.names[QualitySettings.GetQualityLevel()].ToUpper());

			if (GUI.Button(new Rect(342.5f * GUIConst.w + x, 265f * GUIConst.h, 115f * GUIConst.w,40f * GUIConst.h), "Сhange"))
			{
				audio.PlayOneShot(audioUI[1]);
				// Steps the quality level 0, 1, 2, 3 and wraps from 3 back to 0; false skips the
				// expensive changes such as anti-aliasing. Update switches lighting when level 0
				// is reached.
				int	j = QualitySettings.GetQualityLevel();
				j++;
				if (j == 4)
				{
					j = 0;
				}
				QualitySettings.SetQualityLevel(j, false);
			}


			guiSkin.customStyles[5].normal.textColor = Color.grey;
			guiSkin.customStyles[5].fontSize 		= GUIConst.kFont;
			GUI.Label(new Rect(240f * GUIConst.w + x, 330f * GUIConst.h, 200f * GUIConst.w,30f * GUIConst.h), 			"SOUND", guiSkin.GetStyle("name"));
			if (GUI.Button(new Rect(320f * GUIConst.w + x, 320f * GUIConst.h, 40f * GUIConst.w,40f * GUIConst.h), setButtonSound, guiSkin.GetStyle("set")))
			{
				audio.PlayOneShot(audioUI[1]);
				// Flips player.sound and pauses or resumes all audio through AudioListener; the
				// flag is written to storage only when SaveSkills next runs.
				if (player.sound == true)
				{
					player.sound = false;
					AudioListener.pause = true;
				}
				else
				{
					player.sound = true;
					AudioListener.pause = false;
				}
			}
			
			GUI.DrawTexture(new Rect(290f * GUIConst.w + x, 400f * GUIConst.h, 224f * GUIConst.w,24f * GUIConst.h),	separator);
			break;
		}
		case StateMenu.TOP:
			{
				if (Input.GetKeyDown("escape"))
				{			
					stateMenu = StateMenu.QUIT;
				}
				
				// m is the token offset of the current row and t its y position.
				int m = 0;	int t = 90;
				
				// One row per full triple; leftover tokens are skipped, for example 32 tokens give
				// 10 rows. Rows are 28 units apart from y = 90.
				for (int j = 1; parts != null && j < (parts.Length / 3) + 1; j++) 		// выводим на экран содержимое полученного массива токенов
				{ 

					// The player's own row and row 11 are drawn green, the rest grey.
					if (parts[m + 1] == player.id || j == 11)
					{
						guiSkin.customStyles[5].normal.textColor = Color.green;
						guiSkin.customStyles[6].normal.textColor = Color.green;
					}
					else
					{
						guiSkin.customStyles[5].normal.textColor = Color.grey;
						guiSkin.customStyles[6].normal.textColor = Color.grey;

					}
					// Row 11 shows "..." in place of its rank number.
					if (j == 11)
					{
						GUI.Label(new Rect(250f * GUIConst.w + x, t * GUIConst.h, 280f * GUIConst.w,30f * GUIConst.h), "...", guiSkin.GetStyle("name"));					
					}
					else
					{
						GUI.Label(new Rect(250f * GUIConst.w + x, t * GUIConst.h,  280f * GUIConst.w,30f * GUIConst.h), j + ".", guiSkin.GetStyle("name"));
					}	
					GUI.Label(new Rect(280f * GUIConst.w + x, t * GUIConst.h, 280f * GUIConst.w,30f * GUIConst.h),				parts[m], guiSkin.GetStyle("name"));
					GUI.Label(new Rect(280f * GUIConst.w + x, t * GUIConst.h,  280f * GUIConst.w,30f * GUIConst.h),				parts[m+2] , guiSkin.GetStyle("gold"));
					
					m += 3;
					t += 28;
				}
				GUI.DrawTexture(new Rect(290f * GUIConst.w + x, 400f * GUIConst.h, 224f * GUIConst.w,24f * GUIConst.h),	separator);
				break;
			}
		case StateMenu.BATTLE:
		{
			if (loading)
			{
				GUI.Label(new Rect(300f * GUIConst.w + x, 200f * GUIConst.h, 200f * GUIConst.w, 50f * GUIConst.h),		"Loading...");
			}
			else
			{
				if (Input.GetKeyDown("escape"))
				{			
					stateMenu = StateMenu.QUIT;
				}
				guiSkin.label.fontSize					= GUIConst.kFont;
				GUI.Label(new Rect(300f * GUIConst.w + x, 75f * GUIConst.h, 200f * GUIConst.w,50f * GUIConst.h),		"START FROM");
				switch (startWave)
				{
				case StartWave.BESTWAVE:
					{
						// Starts from the best wave: stored as player.startWave, saved, then the
						// "test" scene loads.
						if (GUI.Button(new Rect(342.5f * GUIConst.w + x, 120f * GUIConst.h, 115f * GUIConst.w, 40f * GUIConst.h), player.bestWave.ToString() + " wave"))
						{
							audio.PlayOneShot(audioUI[1]);
							player.startWave = player.bestWave;
							SaveSkills();
							loading = true;
							Application.LoadLevel("test");
						}

						if (GUI.Button(new Rect(342.5f * GUIConst.w + x, 180f * GUIConst.h, 115f * GUIConst.w,40f * GUIConst.h), "Select"))
						{
							audio.PlayOneShot(audioUI[1]);
							startWave = StartWave.WAVE;
						}
						GUI.DrawTexture(new Rect(290f * GUIConst.w + x, 400f * GUIConst.h, 224f * GUIConst.w,24f * GUIConst.h),	separator);
						break;
					}
				case StartWave.WAVE:
					{
						// Seven buttons for waves 1, 21, 41 up to 121, placed 45 units apart from
						// y = 120 to 390.
						int i = 1; int j = 120; int z = 1;
						
						while (i < 8)
						{
							if (GUI.Button(new Rect(342.5f * GUIConst.w + x, j * GUIConst.h, 115f * GUIConst.w, 40f * GUIConst.h), z.ToString() + " wave"))
							{
								audio.PlayOneShot(audioUI[1]);
								player.startWave = z;
								SaveSkills();
								loading = true;
								Application.LoadLevel("test");
							}
							i++; j += 45; z += 20;
						}
						
						break;
					}
				}
			}
			break;
		}
		case StateMenu.QUIT:
			{
				// Main saves and loads scene index 1; Quit saves and then quits.
				if (GUI.Button(new Rect(342.5f * GUIConst.w + x, 200f * GUIConst.h, 115f * GUIConst.w,40f * GUIConst.h), "Main"))
				{
					audio.PlayOneShot(audioUI[1]);
					SaveSkills();				
					Application.LoadLevel(1);
				}
				if (GUI.Button(new Rect(342.5f * GUIConst.w + x, 250f * GUIConst.h, 115f * GUIConst.w,40f * GUIConst.h), "Quit"))
				{
					audio.PlayOneShot(audioUI[1]);
					SaveSkills();
					Application.Quit();
				}
				GUI.DrawTexture(new Rect(290f * GUIConst.w + x, 400f * GUIConst.h, 224f * GUIConst.w,24f * GUIConst.h),	separator);
				break;
			}
		}
	}
	void Update()
	{
		// Space saves a screenshot named screen.png.
		if (Input.GetKeyDown("space"))
		{			
			Application.CaptureScreenshot("screen.png");
		}
		if (player.sound == true)
		{
			setButtonSound = enable;
		}
		else
		{
			setButtonSound = disable;
		}
		if (player.vibration == true)
		{
			setButtonVibr = enable;
		}
		else
		{
			setButtonVibr = disable;
		}
		// Quality level 0 turns the main light off and uses white ambient light; every other level
		// turns it on with a dark grey ambient of 0.2.
		int 	lightMode = QualitySettings.GetQualityLevel();
		if (lightMode == 0)
		{
			mainlight.SetActive(false);
			RenderSettings.ambientLight = Color.white;
		}
		else
		{
			mainlight.SetActive(true);
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		}
	}

	/// <summary>
	/// Only ever sets the three unlock flags to true, so a skill stays unlocked even if its stat
	/// later falls below the requirement; attack maximum gates archer help and berserker rage,
	/// armor maximum gates holy defense.
	/// </summary>
	private void CheckActiveSkillsAvailable()
	{
		if (player.attackMax >= player.archerHelpRequierLevel)
		{
			player.archerHelpAvailable = true;
		}
		if (player.attackMax >= player.berserkerRageRequierLevel)
		{
			player.berserkerRageAvailable = true;
		}
		if (player.armorMax >= player.holyDefenseRequierLevel)
		{
			player.holyDefenseAvailable = true;
		}
	}

	/// <summary>
	/// Copies numberSkills and numberRequier back into player in the order Awake read them, then
	/// writes the whole player, so sound and active-skill changes persist here too.
	/// </summary>
	private void SaveSkills()
	{
	{
			player.helth 					= numberSkills[0];
			player.requierGoldToUpgradeHelth = numberRequier[0];
			player.attackMin 				= numberSkills[1];
			player.requierGoldToUpgradeAttack = numberRequier[1];
			player.armorMin 				= numberSkills[2];
			player.requierGoldToUpgradeArmor = numberRequier[2];
			player.critical 				= numberSkills[3];
			player.requierGoldToUpgradeCritical = numberRequier[3];
			player.criticalDamage 			= numberSkills[4];
			player.requierGoldToUpgradeCriticalDamage = numberRequier[4];
			player.dodge 					= numberSkills[5];
			player.requierGoldToUpgradeDodge = numberRequier[5];
		}
		PPSerialisation.Save("PLAYER", player);

	}
}
