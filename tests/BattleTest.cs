using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Opens the battle scene with a saved profile, and finds what it holds.</summary>
public abstract class BattleTest : GameTest
{
	protected static GameObject Knight { get { return GameObject.Find("Player"); } }

	protected static void Fight(Action<KnightClass> change = null)
	{
		Profile(k => { k.startWave = 1; if (change != null) change(k); });
		UnityEngine.Random.seed = 7;
		Open("test");
	}

	protected static List<GameObject> Named(string name) { return Engine.objects.Where(g => g.live && g.name == name).ToList(); }

	protected static List<GameObject> Enemies() { return Engine.objects.Where(g => g.live && g.tag == "enemy").ToList(); }

	/// <summary>The texts of the live damage labels of that colour: white for hits on enemies, red for hits on the knight.</summary>
	protected static List<string> Labels(Color color)
	{
		return Named("DamageLable(Clone)").Where(g => g.guiText.color.Equals(color)).Select(g => g.guiText.text).ToList();
	}

	/// <summary>Kills each enemy as it spawns, through its own Damage message, and returns their names in spawn order.</summary>
	protected List<string> KillSpawns(int count)
	{
		List<GameObject> seen = new List<GameObject>();
		for (int frames = 0; seen.Count < count && frames < 100000; frames++)
		{
			Engine.Frame();
			foreach (GameObject e in Enemies().Except(seen).ToList())
			{
				seen.Add(e);
				e.SendMessage("Damage", 100000);
			}
		}
		return seen.Select(g => g.name.Replace("(Clone)", "")).ToList();
	}
}
