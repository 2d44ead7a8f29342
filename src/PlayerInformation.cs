/*
 * Keeps the current KnightClass in a static field and, when this component wakes, replaces it with
 * the one saved under PLAYER.
 */
using UnityEngine;

public class PlayerInformation : MonoBehaviour
{
	
	
	public static KnightClass player=new KnightClass(string.Empty);
	
	
	void Awake()
	{
		LoadPlayerInformation();
	}
	
	public static void LoadPlayerInformation()
	{
		player =(KnightClass)PPSerialisation.Load("PLAYER"); 
	}
	
	void OnGUI()
	{
	}
	
}
