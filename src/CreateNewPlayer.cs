using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Menu screen that either resumes the saved profile stored under the "PLAYER" key or builds a new
/// one and posts it to the score server.
/// </summary>
public class CreateNewPlayer : MonoBehaviour {
	public GUISkin guiSkin;
	public Texture buttonDecor;
	
	KnightClass player;
	public AudioClip zvon;
	
	bool isPlayer;
	string playerName = "EnterName";
	private string PostScoreUrl = "http://scores.example/game/request.php?";
	
	public int y = 100;
	
	/// <summary>
	/// Sends name, score, platform and the profile's random id as a form POST; the response is
	/// awaited but never read, so a failed post goes unnoticed.
	/// </summary>
	IEnumerator PostScore(string name, int score) {
		// The id field serves as the per-player hash the server receives.
		var hash = PlayerInformation.player.id;
		var form = new WWWForm();
		form.AddField("name", name);
		form.AddField("score", score);
		form.AddField("platform", PlayerInformation.player.platform);
		form.AddField("hash", hash);
		var www = new WWW(PostScoreUrl, form);
		yield return www;
	}
	
	void Awake () {
		// Only a saved profile decides whether the resume buttons or the name field are shown.
		if(PlayerPrefs.HasKey("PLAYER")){
			isPlayer = true;
			player = (KnightClass)PPSerialisation.Load("PLAYER");
			// A saved profile with sound off keeps all audio paused from the menu onward.
			if (!player.sound){
				AudioListener.pause = true;
			}			
		}
		else{
			isPlayer = false;
		}
	}
	
	void OnGUI () {
		
		//Exit to windows tablet pc by esc key
		if(Input.GetKeyDown("escape")){
			Application.Quit();
		}
		
		//Set GUIStyle params
		GUI.skin = guiSkin;
		// Font sizes are reset every OnGUI call so they follow the current GUIConst scaling.
		guiSkin.textArea.fontSize = GUIConst.kFont;
		guiSkin.button.fontSize = (int)(15 * GUIConst.w);
		guiSkin.textField.fontSize = GUIConst.kFont;
		
		//if we have player we change scene after click button with player name
		if(isPlayer){
			if(GUI.Button(new Rect(Screen.width/2 - 57.5f*GUIConst.w, (y + 30)*GUIConst.h, 115*GUIConst.w, 40*GUIConst.h),player.name.ToString())){
				audio.PlayOneShot(zvon);
				Application.LoadLevel(2);
			}
			
			if(GUI.Button(new Rect(Screen.width/2 - 57.5f*GUIConst.w, (y + 80)*GUIConst.h, 115*GUIConst.w, 40*GUIConst.h),"Create New")){
				// Audio is unpaused so the click sound plays even if the old profile had sound
				// off.
				AudioListener.pause = false;
				audio.PlayOneShot(zvon);
				isPlayer = false;
			}				
		}
		else{
			
			//if we don't have any player we create new player by field
			playerName = GUI.TextField(new Rect(Screen.width/2 - 120*GUIConst.w, (y-3)*GUIConst.h, 240*GUIConst.w, 35*GUIConst.h), playerName, 10);
			// Spaces become underscores, so the name stays a single token when sent to the server.
			playerName = playerName.Replace(' ','_');
			GUI.DrawTexture(new Rect(Screen.width/2 - 131*GUIConst.w,(y-40)*GUIConst.h, 262*GUIConst.w, 110*GUIConst.h), buttonDecor);
			
			if(GUI.Button(new Rect(Screen.width/2 - 57.5f*GUIConst.w, (y + 70)*GUIConst.h, 115*GUIConst.w, 40*GUIConst.h),"Create")){
				audio.PlayOneShot(zvon);
				
				KnightClass k = new KnightClass(playerName); // first parametr in constructor or class is player name, other parametrs we initialize in class
				
				// 20 random lowercase letters give 26^20 possible ids; uniqueness is not checked.
				string letters = "abcdefghijklmnopqrstuvwxyz";
				char[] id = new char[20];
				for (int i=0; i < id.Length; i++)
				{
				    id[i] = letters[UnityEngine.Random.Range(0,letters.Length)];
				}
				k.id = new string(id);
				
				// Any platform not listed leaves k.platform at whatever the KnightClass
				// constructor set.
				if (Application.platform == RuntimePlatform.Android){
					k.platform = "android";
				}
				else if (Application.platform == RuntimePlatform.IPhonePlayer){
					k.platform = "ios";
				}
				else if (Application.platform == RuntimePlatform.WP8Player){
					k.platform = "winphone";
				}
				else if (Application.platform == RuntimePlatform.WindowsEditor){
					k.platform = "windows";
				}
				
				// The profile is saved before the post and the scene load, so it persists even if
				// the request never completes.
				PPSerialisation.Save("PLAYER",k);
				
				// The new profile becomes PlayerInformation.player, so the post carries its name and id.
				PlayerInformation.player = k;
				StartCoroutine(PostScore(PlayerInformation.player.name, PlayerInformation.player.score));
				
				// The coroutine runs on this object, which the scene load destroys, so the post
				// may be cut short.
				Application.LoadLevel(2);
			}
								
			
		}
	}
}
