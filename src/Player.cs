/*
 * Extends PlayerClass with extra combat and resource stats plus an inventory, and gives a new
 * level-1 character its starting values in the constructor.
 */
using System;
using System.Collections;

[Serializable]
public class Player:PlayerClass
{
	public int physicalDefense;
	public int magicDefense;
	public int physicalDamage;
	public int magicDamage;
	public int spellsDamage;
	public int findGold;
	public int regenHelth;
	public int regenMana;
	public int rage;
	public int concentration;
	public int criticalDamage;
	public int magicResistance;
	public ArrayList inventory=new ArrayList(6);
	
	public Player(string name)
	{
		Name=name;
		alive=true;
		Level=1;
		Helth=350;
		Mana=60;
		Attack=10;
		Armor=5;
		Critical=1;
		criticalDamage=200;
		Dodge=1;
		magicResistance=1;
		Defense=10;
		Endurance=0;
		Mentality=0;
		Power=0;
		Physique=0;
		Agility=0;
		Fortune=0;
		Resistance=0;
		PointXP=10;
		Gold=100;
	}
	
	public int RequierXP()
	{
		// The XP needed grows linearly with level: level 3 needs 3000.
		return Level*1000;
	}
	
	/// <summary>
	/// Adds onto the current values instead of rebuilding them from a base, so each call applies
	/// the bonuses once more; with Critical 1 and rage 50, the bonus 1*50/100 is 0 under integer
	/// division.
	/// </summary>
	public void StatisticModification()
	{
		Helth+=Endurance*30;
		Mana+=Mentality*20;
		Attack+=concentration;
		Armor+=Physique;
		Critical+=Critical*rage/100;
		criticalDamage+=Power*30;
		magicResistance+=Resistance;
		Dodge+=Dodge*Agility/100;
		
	}
}
