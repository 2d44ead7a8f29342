/*
 * Runs the in-level game state. Awake sets the lighting by quality level, and Update toggles pause
 * with Escape or the Pause button and pins Time.timeScale for each state. OnGUI draws the pause
 * and death menu or the restore-health offer. The state is static, so other code can switch it,
 * for example to DEAD or HELTH. Menu actions save the player record with PPSerialisation before
 * loading a scene or quitting.
 */
using UnityEngine;

public class GameState : MonoBehaviour {

	public enum gameState {GAME, PAUSE, DEAD, HELTH};	
	public static gameState state;
	
	public Texture separator;
	public Texture tex;
	
	public GameObject mainlight;
	
	public Button pauseButton;
	public Texture[] pauseTex = new Texture[2];
	
	public static bool pause = false;
	
	public GUISkin guiSkin;
	
	private bool pausePressed;

	void Awake () {
		// setting quality
		int quality = QualitySettings.GetQualityLevel();
		// Quality level 0 turns off the main light and uses full white ambient light, so the scene
		// stays lit without it.
		if (quality == 0) {
			mainlight.SetActive(false);
			RenderSettings.ambientLight = Color.white;
		} else {
			mainlight.SetActive(true);
			// грани фигур в игре
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		}
		
		// pauseTex[0] is the icon shown during play and pauseTex[1] the one shown while paused;
		// Update swaps them.
		pauseButton.guiTexture.texture = pauseTex[0];
		state = gameState.GAME;
	}
	
	void Start () {
		AdsManager.AdsHide();
	}
	
	void OnGUI () {
		
		GUI.skin = guiSkin;
		guiSkin.button.fontSize = GUIConst.kFont;
		
		// PAUSE and DEAD share one panel with REPLAY, MENU and QUIT.
		if (state == gameState.PAUSE || state == gameState.DEAD) {
			GUI.DrawTexture(new Rect((Screen.width - 250*GUIConst.w)/2, (Screen.height - 300*GUIConst.h)/2, 
					250*GUIConst.w, 300*GUIConst.h), 
					tex);
			
			if (GUI.Button(new Rect((Screen.width - 115*GUIConst.w)/2, 150 * GUIConst.h, 
					115*GUIConst.w, 40*GUIConst.h), "REPLAY")) {
				// Replaying restarts from the wave reached; timeScale is reset because a paused
				// game left it at 0.
				PlayerInformation.player.startWave = EnemyInformation.waveOfEnemy;
				PPSerialisation.Save("PLAYER", PlayerInformation.player);
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1;
			}
			
			if (GUI.Button(new Rect((Screen.width - 115*GUIConst.w)/2, (Screen.height - 40*GUIConst.h)/2, 
					115*GUIConst.w, 40*GUIConst.h), "MENU")) {
				// bestWave is raised only when the wave reached beats it.
				if (PlayerInformation.player.bestWave < EnemyInformation.waveOfEnemy) {
						PlayerInformation.player.bestWave = EnemyInformation.waveOfEnemy; }
				PPSerialisation.Save("PLAYER", PlayerInformation.player);
				Application.LoadLevel(2);
				Time.timeScale = 1;
			}
			
			if (GUI.Button(new Rect((Screen.width - 115*GUIConst.w)/2, 290 * GUIConst.h, 
					115*GUIConst.w, 40*GUIConst.h), "QUIT")) {
				if (PlayerInformation.player.bestWave < EnemyInformation.waveOfEnemy) {
						PlayerInformation.player.bestWave = EnemyInformation.waveOfEnemy; }
				PPSerialisation.Save("PLAYER", PlayerInformation.player);
				Time.timeScale = 1;
				Application.Quit();
			}
			
			GUI.DrawTexture(new Rect((Screen.width - 224*GUIConst.w)/2, 350 * GUIConst.h, 
					224*GUIConst.w, 24*GUIConst.h), 
					separator);
		}
		
		if (state == gameState.HELTH) {
			GUI.DrawTexture(new Rect((Screen.width - 250*GUIConst.w)/2, 70 * GUIConst.h, 
					250*GUIConst.w, 300*GUIConst.h), 
					tex);
			
			GUI.Label(new Rect((Screen.width - 300*GUIConst.w)/2, 100 * GUIConst.h, 
					300*GUIConst.w, 40*GUIConst.h), "Restore health?");
			
			// With 450 gold or more, buys a full health bar and resumes as "No" does.
			if (GUI.Button(new Rect((Screen.width - 100*GUIConst.w)/2, 200 * GUIConst.h, 
					100*GUIConst.w, 40*GUIConst.h), "450 Gold")) {
				// With less than 450 gold the press does nothing and the offer stays open.
				if (PlayerInformation.player.gold >= 450) {
					PlayerInformation.player.gold -= 450;
					EnergyBar helthBar = GameObject.FindGameObjectWithTag("Player").transform.Find("HelthBar").GetComponent<EnergyBar>();
					helthBar.valueCurrent = helthBar.valueMax;
					Time.timeScale = 1;
					state = gameState.GAME;
				}
			}
			
			if (GUI.Button(new Rect((Screen.width - 100*GUIConst.w)/2, 250 * GUIConst.h, 
					100*GUIConst.w, 40*GUIConst.h), "No")) {
				Time.timeScale = 1;
				state = gameState.GAME;
			}
		}
	}
	
	void Update () {
		
		// Read once per frame so that GAME and PAUSE both see the same press.
		pausePressed = CrossPlatformInput.GetButtonDown("Pause");
		
		switch (state) {
			
			case gameState.GAME:
				
				if (Input.GetKeyDown("escape") || pausePressed) {
					AdsManager.AdsShow();
					pauseButton.guiTexture.texture = pauseTex[1];
					Time.timeScale = 0;
					state = gameState.PAUSE;
				}
				break;
				
			case gameState.PAUSE:
				
				if (Input.GetKeyDown("escape") || pausePressed) {
					AdsManager.AdsHide();
					pauseButton.guiTexture.texture = pauseTex[0];
					state = gameState.GAME;
					Time.timeScale = 1;
				}
				break;
				
			case gameState.DEAD:
				
				// DEAD keeps time running, while HELTH keeps it frozen every frame until a button
				// in OnGUI sets the state back to GAME.
				Time.timeScale = 1;
				break;
				
			case gameState.HELTH:
				
				Time.timeScale = 0;
				break;
		}
	}
}
