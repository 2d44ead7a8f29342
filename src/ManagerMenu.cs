/*
 * Switches the menu between the CreateNewPlayer and NewStat components on this object, enabling
 * one and disabling the other. The static Manager works only after Awake has stored both; "create"
 * selects creation and any other string selects stats.
 */
using UnityEngine;

public class ManagerMenu : MonoBehaviour {
	
	public static CreateNewPlayer createPlayer;
	public static NewStat statPlayer;
	public static string stateMenu;
	
	void Awake () {
		createPlayer = GetComponent<CreateNewPlayer>();
		statPlayer = GetComponent<NewStat>();
		statPlayer.enabled = false;
		createPlayer.enabled = true;
	}
	
	public static void Manager (string state) {
		// если создать нового
		if (state == "create") {
			statPlayer.enabled = false;
			createPlayer.enabled = true;
		} else {
			statPlayer.enabled = true;
			createPlayer.enabled = false;
		}
	}
}
