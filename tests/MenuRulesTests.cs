/*
 * Checks the stat menu's gates and prices: what one passive upgrade raises and costs, a refused
 * upgrade, the attack and armor thresholds of the active skills, and a profile that is saved and
 * read back whole. Each test saves a profile, opens scene 2 or restarts, clicks, then reads the
 * screen or the saved profile.
 */
using UnityEngine;
using Xunit;

public class MenuRulesTests : GameTest
{
	/// <summary>
	/// From the fresh 650 gold, ATTACK spends 100 and then asks 200, ARMOR spends 80 and asks 152,
	/// and each critical upgrade spends 150.
	/// </summary>
	[Theory]
	[InlineData("ATTACK", "14 - 18", 200, 550)]
	[InlineData("ARMOR", "10 - 13", 152, 570)]
	[InlineData("CRITICAL", "2 % ", 525, 500)]
	[InlineData("CRITICAL DMG", "180 % ", 450, 500)]
	public void EachPassiveUpgradeRaisesItsStatAndCost(string skill, string shown, int cost, int gold)
	{
		Profile();
		Open(2);
		Do("click " + skill, "click buttonUpgrade");
		Assert.True(Shows(shown) && Shows("REQUIER " + cost + "GOLD FOR UPGRADE") && Shows(gold + " Gold"));
	}

	[Fact]
	public void UpgradeWithTooLittleGoldChangesNothing()
	{
		// 69 is one short of the 70 that the first health upgrade costs in MenuTests, so gold,
		// health and the save stay as they were.
		Profile(k => k.gold = 69);
		Open(2);
		Do("click HELTH", "click buttonUpgrade");
		Assert.True(Shows("69 Gold") && Shows("100"));
		Assert.Equal(69, Saved().gold);
	}

	[Theory]
	[InlineData("ARCHERS HELP", "Requier Attack 20")]
	[InlineData("BERSERKER RAGE", "Requier Attack 40")]
	[InlineData("HOLY DEFENSE", "Requier Armor 30")]
	public void ActiveSkillsAreGatedByAttackOrArmor(string skill, string gate)
	{
		// Attack 39 and armor 29 sit one below the 40 and 30 gates but above the archers' 20, so
		// only ARCHERS HELP offers its upgrade button.
		Profile(k => { k.attackMax = 39; k.armorMax = 29; });
		Open(2);
		Do("click " + skill);
		Assert.True(skill == "ARCHERS HELP" ? !Shows(gate) && Shows("[buttonUpgrade]") : Shows(gate) && !Shows("[buttonUpgrade]"));
	}

	[Fact]
	public void ReachingAGateMakesTheSkillAvailableInTheSavedProfile()
	{
		Profile(k => { k.attackMax = 40; k.armorMax = 29; });
		Open(2);
		Do("click QUIT", "click Main");
		Assert.True(Saved().archerHelpAvailable && Saved().berserkerRageAvailable && !Saved().holyDefenseAvailable);
	}

	[Fact]
	public void SavedProfileComesBackWholeAndItsSoundSettingHolds()
	{
		Profile(k => { k.sound = false; k.platform = "android"; k.bestWave = 3; });
		// Restart keeps only the settings file; the 2.1 s wait passes the loading scene, and the
		// saved sound setting pauses the listener.
		Restart();
		Do("wait 2.1");
		Assert.True(AudioListener.pause);
		KnightClass k2 = Saved();
		Assert.True(k2.name == "Knight" && k2.id == "knightid" && k2.platform == "android" && k2.bestWave == 3 && k2.gold == 650);
	}
}
