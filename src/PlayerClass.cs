/*
 * Holds base character data as private fields behind plain get/set properties: name, alive flag,
 * level, core combat stats, seven attribute points, experience counters and gold. The class is
 * marked Serializable and performs no validation, so any value, negative or otherwise, is stored
 * as given. Player builds on it by adding its own stat fields.
 */
using System;

[Serializable]
public class PlayerClass
{
	#region Variable
	string name;
	/// <summary>
	/// alive is a public field rather than a property, so other code reads and writes it directly.
	/// </summary>
	public bool alive;
	
	int level,
	helth,
	mana,
	attack,
	defense,
	armor,
	critical,
	dodge;
	
	/// <summary>
	/// These attribute points feed into Player.StatisticModification, which adds them onto the
	/// combat stats.
	/// </summary>
	int endurance, mentality, power, physique, agility, fortune, resistance;
	
	/// <summary>
	/// The RequierXP property below only stores a value; Player's RequierXP() method computes
	/// Level*1000 on its own and does not read this field.
	/// </summary>
	int currentXP, requierXP, pointXP;
	
	int gold;
	#endregion
	
	#region Getters && Setters
	
	public string Name
	{
		get{return name;}
		set{name=value;}
	}
	
	public int Level
	{
		get{return level;}
		set{level=value;}
	}
	public int Helth
	{
		get{return helth;}
		set{helth=value;}
	}
	
	public int Mana
	{
		get{return mana;}
		set{mana=value;}
	}
	
	public int Attack
	{
		get{return attack;}
		set{attack=value;}
	}
	
	public int Defense
	{
		get{return defense;}
		set{defense=value;}
	}
	
	public int Armor
	{
		get{return armor;}
		set{armor=value;}
	}
	
	public int Critical
	{
		get{return critical;}
		set{critical=value;}
	}
	
	public int Dodge
	{
		get{return dodge;}
		set{dodge=value;}
	}
	public int Endurance
	{
		get{return endurance;}
		set{endurance=value;}
	}
	public int Mentality
	{
		get{return mentality;}
		set{mentality=value;}
	}
	public int Power
	{
		get{return power;}
		set{power=value;}
	}
	public int Physique
	{
		get{return physique;}
		set{physique=value;}
	}
	public int Agility
	{
		get{return agility;}
		set{agility=value;}
	}
	public int Fortune
	{
		get{return fortune;}
		set{fortune=value;}
	}
	
	public int Resistance
	{
		get{return resistance;}
		set{resistance=value;}
	}
	public int CurrentXP
	{
		get{return currentXP;}
		set{currentXP=value;}
	}
	public int RequierXP
	{
		get{return requierXP;}
		set{requierXP=value;}
	}
	public int PointXP
	{
		get{return pointXP;}
		set{pointXP=value;}
	}
	public int Gold
	{
		get{return gold;}
		set{gold=value;}
	}
	#endregion
}
