/*
 * Checks the battle arithmetic in the seeded scene that Fight opens: critical and berserker
 * multipliers, enemy and knight armor, dodge and holy defense, wave growth and its rewards,
 * chasing after a hit, and each wave's spawn order. Each test reads damage labels, screen text,
 * bars or positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleRulesTests : BattleTest
{
	/// <summary>
	/// The rows fit each effect multiplying the hit by 2.5 and truncating: 10 becomes 25 under a
	/// certain critical or under berserker rage, and with both 25 × 2.5 = 62.5 shows as 62.
	/// </summary>
	[Theory]
	[InlineData(0, false, "10")]
	[InlineData(100, false, "25")]
	[InlineData(0, true, "25")]
	[InlineData(100, true, "62")]
	public void AttackAddsCriticalAndBerserkerDamage(int critical, bool berserker, string damage)
	{
		Fight(k => { k.attackMin = k.attackMax = 10; k.critical = critical; k.criticalDamage = 150; k.berserkerRageCrit = 0; k.armorMin = k.armorMax = 100; });
		Knight.GetComponent<Attack>().berserker = berserker;
		Do("wait 7");
		Knight.SendMessage("Damage");
		Do("wait 0.25");
		Assert.Equal(new[] { damage }, Labels(Color.white));
	}

	[Fact]
	public void EnemyArmorTakesOffDamageButAtLeastOneLands()
	{
		Fight(k => k.startWave = 2);
		Do("wait 5.5");
		// A wave-2 fighter turns 20 into 11, and the hit of 3 still lands as the floor of 1.
		GameObject fighter = Enemies().Single(e => e.name == "fighter(Clone)");
		fighter.SendMessage("Damage", 20);
		fighter.SendMessage("Damage", 3);
		Assert.Equal(new[] { "11", "1" }, Labels(Color.white));
	}

	[Fact]
	public void EnemiesGrowWithTheWaveAndPayGoldAndScore()
	{
		Fight(k => k.startWave = 3);
		Do("wait 2.4");
		GameObject ranger = Enemies().Single();
		// The ranger survives 47 and falls only to two more single points; gold rises from the
		// fresh profile's 650 by the shown 17 to 667.
		ranger.SendMessage("Damage", 47);
		Do("wait 0.1");
		Assert.True(ranger);
		ranger.SendMessage("Damage", 1);
		ranger.SendMessage("Damage", 1);
		Do("wait 0.1");
		Assert.False(ranger);
		Assert.True(Shows("Gold  667") && Shows("Score  276") && Shows("+gold 17"));
	}

	[Fact]
	public void AnEnemyHitAsTheKnightLeavesItsReachChasesHim()
	{
		Fight(k => k.armorMin = k.armorMax = 100);
		Do("wait 6.5");
		GameObject goblin = Enemies().OrderBy(e => e.transform.position.magnitude).First();
		goblin.SendMessage("Damage", 1);
		// Moving the knight to x = 10 takes him out of reach right after the hit; the goblin must
		// close to within 3 units in 4 s.
		Knight.transform.position = new Vector3(10, 0, 0);
		Do("wait 4");
		Assert.True(Vector3.Distance(goblin.transform.position, Knight.transform.position) < 3);
	}

	[Theory]
	[InlineData(0, false, 20, "12", 88)]
	[InlineData(0, false, 5, "1", 99)]
	[InlineData(100, false, 20, "Dodge", 100)]
	[InlineData(0, true, 20, "9", 91)]
	[InlineData(0, true, 5, "Dodge", 100)]
	public void KnightArmorDodgeAndHolyDefenseLessenHits(int dodge, bool defense, int damage, string label, int bar)
	{
		// Armor 8 turns 20 into 12 (bar 100 − 12 = 88) and 5 into the floor of 1 (bar 99); holy
		// defense turns 20 into 9 (bar 91) and dodges the hit of 5 even with both dodge fields at
		// zero.
		Fight(k => { k.armorMin = k.armorMax = 8; k.dodge = dodge; k.holyDefenseDodge = 0; });
		Knight.GetComponent<PlayerHelth>().defense = defense;
		Knight.BroadcastMessage("PlayerDamage", damage);
		Do("wait 0.1");
		Assert.Equal(label, Named("DamageLable(Clone)").Single().guiText.text);
		Assert.Equal(bar, GameObject.Find("HelthBar").GetComponent<EnergyBar>().valueCurrent);
	}

	[Theory]
	[InlineData(1, "ra ra ra ra ra ra ra ra ra ra ra")]
	[InlineData(2, "ra ra ra ra fi ra fi ra fi ra ra")]
	[InlineData(4, "ra ra ra ra fi ra fi ra fi ra ma")]
	[InlineData(5, "ra ra ra ra fi ra fi ma fi ra cl")]
	[InlineData(6, "ra ra ra ra fi ra fi cl fi ma co")]
	public void EachWaveSpawnsItsPatternOfGoblins(int wave, string pattern)
	{
		Fight(k => k.startWave = wave);
		// Only the two-letter prefixes of the first 11 spawned names are compared, so each row
		// fixes the order of the kinds at that wave.
		Assert.Equal(pattern, string.Join(" ", KillSpawns(11).Select(n => n.Substring(0, 2))));
	}
}
