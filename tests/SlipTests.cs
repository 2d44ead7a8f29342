/*
 * Checks the attack combo, the legacy one-button attack, and the shrine's 450-gold health
 * purchase.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SlipTests : BattleTest
{
	[Fact]
	public void HoldingAttackSwingsTheWholeCombo()
	{
		Fight(k => k.armorMin = k.armorMax = 100);
		Animator animator = Knight.GetComponent<Animator>();
		HashSet<string> seen = new HashSet<string>();
		Do("press Attack");
		// Attack stays held for 200 frames while the base layer's state is sampled, and all three
		// combo states must appear.
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame();
			foreach (string s in new[] { "attack1", "attack2", "attack3" }) if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + s)) seen.Add(s);
		}
		Assert.Equal(3, seen.Count);
	}

	[Fact]
	public void SimpleAttackPlaysWhileHeldAndIdlesOnRelease()
	{
		// The legacy Animation knight is built in its own scene at index 10, outside the battle
		// scene.
		Engine.RegisterScene(10, "legacy", () => { GameObject g = new GameObject("Knight"); g.AddComponent<Animation>(); g.AddComponent<ButtonAttack>(); });
		Open("legacy");
		Animation animation = GameObject.Find("Knight").animation;
		Do("press SimpleAttack", "wait 0.1");
		Assert.Equal("attack1", animation.clip);
		Do("release SimpleAttack", "wait 0.1");
		Assert.Equal("idle", animation.clip);
	}

	[Theory]
	[InlineData(449, false)]
	[InlineData(450, true)]
	public void FourHundredFiftyGoldRestoresHealthAndResumes(int gold, bool bought)
	{
		// One gold short of the price leaves the offer open, time frozen, gold kept and the bar
		// down by the 50 damage; 450 empties the gold and fills the bar.
		Fight(k => { k.gold = gold; k.armorMin = k.armorMax = 0; k.dodge = 0; });
		Knight.BroadcastMessage("PlayerDamage", 50);
		Do("axis Vertical -1", "wait 3.5", "axis Vertical 0", "click 450 Gold", "wait 0.1");
		EnergyBar bar = GameObject.Find("HelthBar").GetComponent<EnergyBar>();
		Assert.Equal(bought, !Shows("Restore health?") && Time.timeScale == 1);
		Assert.Equal(bought ? 0 : gold, PlayerInformation.player.gold);
		Assert.Equal(bought, bar.valueCurrent == bar.valueMax);
	}
}
