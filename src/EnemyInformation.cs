/*
 * Runs a level's wave loop. A three-state machine driven from Update shows a wave banner, spawns
 * enemies, then waits for the field to clear before moving to the next wave. Spawning goes through
 * a delayed coroutine that picks a prefab by wave number and by a repeating 11-step counter, and
 * it cycles through the spawn points. The static wave and live-enemy counters are shared with
 * other scripts, and OnGUI draws gold, score and the banners from the same state.
 * PlayerInformation.player must be set before Awake runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyInformation : MonoBehaviour {
	
	public bool test;
	
	public int maxEnemy = 5;
	public Transform[] instantiateEnemyObject = new Transform[5];
	
	/// <summary>
	/// Static so other scripts can read the current wave. It starts at the player's startWave and
	/// rises by one in SetNextEnemy.
	/// </summary>
	public static int waveOfEnemy;
	private int numberEnemyOfWave;
	/// <summary>
	/// Static count of enemies Update has scheduled. It rises by one per spawn, and a wave ends
	/// only once it is back to zero.
	/// </summary>
	public static int currentEnemy;
	
	private bool smallWave;
	
	public Transform[] goblins;
	/// <summary>
	/// Step in a repeating pattern of 11 spawns, 0 through 10. The wave branches in
	/// DelayInstantiateEnemy map certain steps to stronger prefabs.
	/// </summary>
	private int intGoblins;
	
	public enum EnemyInformationState{
		NUMBERWAVESHOW, 
		WAVESTATE,
		ENDWAVESHOW
	};
	
	public EnemyInformationState enemyInformationState = EnemyInformationState.NUMBERWAVESHOW;

	//GUI params-------------------;
	public GUISkin guiSkin;
	public Texture dec;
	public static int oldEnemy;
	private int oldEnmyNumber;
	private bool setNumberOfEnemy;
	private bool setOld;
	
	/// <summary>
	/// Index of the next spawn point, advanced round-robin through instantiateEnemyObject after
	/// each spawn.
	/// </summary>
	private int instObject;
	
	/// <summary>
	/// Set while a spawn is pending so Update schedules at most one at a time. The spawn code
	/// clears it.
	/// </summary>
	public bool delayInstEnemy;
	
	/// <summary>
	/// Set while a DelayGameState coroutine waits. Update runs every frame, so without it a new
	/// coroutine would start each frame.
	/// </summary>
	private bool isDelay;
	
	void Awake () {
		
		waveOfEnemy = PlayerInformation.player.startWave;
		PlayerInformation.player.score = 0;
		PlayerInformation.player.alive = true;
		// Each wave schedules 49 enemies, and SetNextEnemy resets the same count.
		numberEnemyOfWave = 49;
		currentEnemy = 0;
	}
	
	void Update () {
		
		switch(enemyInformationState){
			case EnemyInformationState.NUMBERWAVESHOW:
				if(!isDelay){
					StartCoroutine(DelayGameState(1));
				}
				break;
			case EnemyInformationState.WAVESTATE:
					// At most maxEnemy enemies are counted at once. With the default of 5, the
					// sixth spawn waits until currentEnemy drops to 4.
					if(currentEnemy < maxEnemy && numberEnemyOfWave > 0 && !delayInstEnemy){
						delayInstEnemy = true;
						if(test){
							Test();
						}
						else{
							StartCoroutine(DelayInstantiateEnemy());
						}
						// Counters change when the spawn is scheduled, not when it appears 0.7
						// seconds later, so the limit already covers pending spawns.
						currentEnemy++;
						numberEnemyOfWave--;
					}
					// Reached once the 49th spawn is scheduled. That enemy may still be waiting in
					// its coroutine, and ENDWAVESHOW then holds until currentEnemy is zero.
					if(numberEnemyOfWave == 0){
						enemyInformationState = EnemyInformationState.ENDWAVESHOW;
					}

				break;
			case EnemyInformationState.ENDWAVESHOW:
				if(currentEnemy == 0 && !isDelay){
				    StartCoroutine(DelayGameState(2));
				}
				break;
		}
		
	}
	
	void OnGUI () {
		
		GUI.skin = guiSkin;
		
		if(PlayerInformation.player.alive){
			// Font sizes follow screen height. At 720 pixels this gives 36, and the label and box
			// below get 72 and 64.
			guiSkin.customStyles[0].fontSize = (int)(Screen.height * 0.05);
		GUI.Label(new Rect(10*GUIConst.w, 30*GUIConst.h, 800*GUIConst.w, 50*GUIConst.h), "Gold  " + PlayerInformation.player.gold, guiSkin.GetStyle("gold"));
		GUI.Label(new Rect(10*GUIConst.w, 50*GUIConst.h, 800*GUIConst.w, 50*GUIConst.h), "Score  " + PlayerInformation.player.score, guiSkin.GetStyle("gold"));
		}
		guiSkin.label.fontSize = (int)(Screen.height * 0.1);
		guiSkin.box.fontSize = (int)(Screen.height * 0.09);
		
		guiSkin.label.normal.textColor = Color.white;
		
		switch(enemyInformationState){
			case EnemyInformationState.NUMBERWAVESHOW:
			
				GUI.DrawTexture ( new Rect(Screen.width/2 - 146.5f*GUIConst.w,95*GUIConst.h,293*GUIConst.w,123*GUIConst.h), dec);
				GUI.Label ( new Rect(Screen.width/2 - 225f*GUIConst.w, 100*GUIConst.h, 450*GUIConst.w, 100*GUIConst.h),"Start  " + waveOfEnemy + "  wave" );
				
			break;
			
		case EnemyInformationState.ENDWAVESHOW:
			if(currentEnemy == 0){
                GUI.DrawTexture ( new Rect(Screen.width/2 - 146.5f*GUIConst.w,95*GUIConst.h,293*GUIConst.w,123*GUIConst.h), dec);
				GUI.Label ( new Rect(Screen.width/2 - 225f*GUIConst.w, 100*GUIConst.h, 450*GUIConst.w, 100*GUIConst.h),"Wave  " + waveOfEnemy + "  finish" );
			}
			break;
		}
	}
	
	/// <summary>
	/// A q of 1 moves from the banner into spawning after 1.5 seconds. Any other value advances the
	/// wave and returns to the banner, so the next wave shows its number first.
	/// </summary>
	IEnumerator DelayGameState(int q){
		isDelay = true;
		yield return new WaitForSeconds(1.5f);
		
		if(q == 1){
			enemyInformationState = EnemyInformationState.WAVESTATE;
			isDelay = false;
		}
		else{
			isDelay = true;
			SetNextEnemy();
			enemyInformationState = EnemyInformationState.NUMBERWAVESHOW;
			isDelay = false;
		}

	}
	
	void SetNextEnemy(){
			
			waveOfEnemy++;
			numberEnemyOfWave = 49;
	
	}
	
	/// <summary>
	/// After 0.7 seconds, spawns one enemy at the current spawn point, choosing the prefab from
	/// goblins by wave and step. It sends the wave in a NumberOfWave message, advances both
	/// counters and clears delayInstEnemy.
	/// </summary>
	IEnumerator DelayInstantiateEnemy(){
		yield return new WaitForSeconds(0.7f);
		
		if(waveOfEnemy == 1){
				Transform enemyInst = Instantiate(goblins[0], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				
				// After step 10 the counter reaches 11 and wraps to 0, so the pattern repeats
				// every 11 spawns. Wave 1 always uses goblins[0].
				if(intGoblins > 10){
					intGoblins = 0;	
				}
				
				instObject += 1;
				if(instObject == instantiateEnemyObject.Length){
					instObject = 0;
				}
				
				delayInstEnemy = false;
		}
		else if(waveOfEnemy == 2 || waveOfEnemy == 3){
				// In waves 2 and 3, steps 4, 6 and 8 use goblins[1] and the other eight steps use
				// goblins[0].
				if(intGoblins != 4 && intGoblins != 6 && intGoblins != 8){
				Transform enemyInst = Instantiate(goblins[0], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 4 || intGoblins == 6 || intGoblins == 8){
				Transform enemyInst = Instantiate(goblins[1], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				
				if(intGoblins > 10){
					intGoblins = 0;	
				}
				
				instObject += 1;
				if(instObject == instantiateEnemyObject.Length){
					instObject = 0;
				}
				
				delayInstEnemy = false;
			}
		else if(waveOfEnemy == 4){
				// Wave 4 adds goblins[2] at step 10, so it needs at least three prefabs.
				if(intGoblins != 4 && intGoblins != 8 && intGoblins != 6 && intGoblins != 10){
				Transform enemyInst = Instantiate(goblins[0], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 4 || intGoblins == 6 || intGoblins == 8){
				Transform enemyInst = Instantiate(goblins[1], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 10){
				Transform enemyInst = Instantiate(goblins[2], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				
				if(intGoblins > 10){
					intGoblins = 0;	
				}
				
				instObject += 1;
				if(instObject == instantiateEnemyObject.Length){
					instObject = 0;
				}
				
				delayInstEnemy = false;
			}
			
		else if(waveOfEnemy == 5){
				// In wave 5, step 7 uses goblins[2] and step 10 uses goblins[3].
				if(intGoblins != 7 && intGoblins != 4 && intGoblins != 8 && intGoblins != 6 && intGoblins != 10){
				Transform enemyInst = Instantiate(goblins[0], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 4 || intGoblins == 6 || intGoblins == 8){
				Transform enemyInst = Instantiate(goblins[1], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 7){
				Transform enemyInst = Instantiate(goblins[2], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 10){
				Transform enemyInst = Instantiate(goblins[3], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				
				if(intGoblins > 10){
					intGoblins = 0;	
				}
				
				instObject += 1;
				if(instObject == instantiateEnemyObject.Length){
					instObject = 0;
				}
				
				delayInstEnemy = false;
			}
			else{
				// Every other wave number, including 6 and above, lands here. Steps 4, 6 and 8 use
				// goblins[1], step 7 goblins[3], step 9 goblins[2] and step 10 goblins[4], so
				// goblins needs five entries.
				if(intGoblins != 4 && intGoblins != 6 && intGoblins != 7 && intGoblins != 8 && intGoblins != 9 && intGoblins != 10){
				Transform enemyInst = Instantiate(goblins[0], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 4 || intGoblins == 6 || intGoblins == 8){
				Transform enemyInst = Instantiate(goblins[1], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 7){
				Transform enemyInst = Instantiate(goblins[3], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 9){
				Transform enemyInst = Instantiate(goblins[2], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				else if(intGoblins == 10){
				Transform enemyInst = Instantiate(goblins[4], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);
				intGoblins += 1;
				}
				
				if(intGoblins > 10){
					intGoblins = 0;	
				}
				
				instObject += 1;
				if(instObject == instantiateEnemyObject.Length){
					instObject = 0;
				}
				
				delayInstEnemy = false;
			}
		

	}
	/// <summary>
	/// Used when test is set: spawns goblins[0] at once without the 0.7-second delay and leaves
	/// intGoblins unchanged.
	/// </summary>
	void Test(){
				Transform enemyInst = Instantiate(goblins[0], instantiateEnemyObject[instObject].position, instantiateEnemyObject[instObject].rotation) as Transform;
				enemyInst.BroadcastMessage("NumberOfWave", waveOfEnemy);

				instObject += 1;
				if(instObject == instantiateEnemyObject.Length){
					instObject = 0;
				}
				
				delayInstEnemy = false;
	}
}
