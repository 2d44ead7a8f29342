/*
 * Drives whole battles through the input commands of Do: the wave banner and spawning, axis
 * movement, holding attack, the three skill buttons and their cooldowns, death and the death menu,
 * pause, the shrine offer, and the turn from one wave to the next. Every test starts from Fight's
 * seeded scene, so times and counts repeat from run to run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : BattleTest
{
	[Fact]
	public void WaveStartsAndAtMostFiveEnemiesSpawnAndChaseTheKnight()
	{
		Fight();
		Assert.True(Shows("Start  1  wave"));
		Do("wait 1.6");
		Assert.Empty(Enemies());
		Do("wait 0.75");
		Vector3 spawned = Enemies().Single().transform.position;
		// The first enemy appears on the z axis more than 13 units from the knight at the origin.
		Assert.True(System.Math.Abs(spawned.x) < 0.01f && spawned.z > 13);
		// The cap is checked every half second for 5 s, then must be exactly reached, with all
		// five within 12 units of the origin.
		for (int i = 0; i < 10; i++) { Do("wait 0.5"); Assert.True(Enemies().Count <= 5); }
		Assert.Equal(5, Enemies().Count);
		Assert.All(Enemies(), e => Assert.True(e.transform.position.magnitude < 12));
	}

	[Fact]
	public void AxesTurnAndWalkTheKnight()
	{
		Fight();
		Do("axis Vertical -1", "wait 1");
		Assert.True(Knight.transform.forward.z < -0.99f && Knight.transform.position.z < -2);
		Do("axis Vertical 0", "axis Horizontal 1", "wait 1", "axis Horizontal 0");
		Assert.True(Knight.transform.forward.x > 0.99f && Knight.transform.position.x > 1.5f);
	}

	[Fact]
	public void HoldingAttackHitsTheEnemyInFrontForGoldAndScore()
	{
		Fight();
		Do("wait 6.5", "press Attack");
		// Polls in quarter seconds for up to 5 s, since the kill time depends on the swing; the
		// fresh 650 gold gains 10 and the score reaches 100.
		for (int i = 0; i < 20 && !Shows("Score  100"); i++) Do("wait 0.25");
		Assert.True(Shows("Gold  660") && Shows("Score  100") && Shows("+gold 10"));
		Assert.Single(Named("EnemyDead(Clone)"));
		Do("release Attack", "wait 2.1");
		Assert.Empty(Named("EnemyDead(Clone)"));
	}

	[Fact]
	public void SkillsWorkOnlyWhenAvailableAndShowTheirCooldown()
	{
		// Defense is left unavailable in the profile, so its press must do nothing while the other
		// two skills fire.
		Fight(k => { k.archerHelpAvailable = k.berserkerRageAvailable = true; k.armorMin = k.armorMax = 100; });
		GameObject[] buttons = { GameObject.Find("ArrowButton"), GameObject.Find("BerserkerButton"), GameObject.Find("DefenseButton") };
		Do("press Arrow", "wait 0.1", "press Berserker", "wait 0.1", "press Defense", "wait 0.1");
		Assert.Single(Named("Arrows(Clone)"));
		Assert.True(Knight.GetComponent<Attack>().berserker && Knight.transform.Find("Berserker").gameObject.activeSelf);
		Assert.False(Knight.GetComponent<PlayerHelth>().defense);
		// A translucent red button marks a skill that cannot be used now, whether it is cooling
		// down or unavailable.
		Assert.Equal(new Color(1, 0, 0, 0.25f), buttons[2].guiTexture.color);
		Assert.True(Shows("20") && Shows("50"));
		Assert.True(buttons.Take(2).All(b => b.guiTexture.color.Equals(new Color(1, 0, 0, 0.25f))));
		Do("wait 5");
		// The two cooldown counters, 20 and 50, drop by the 5 s waited to 15 and 45.
		Assert.True(Shows("15") && Shows("45"));
		// After 20 s in all, the arrow skill fires again while berserker rage has run out.
		Do("release Arrow", "wait 15", "press Arrow", "wait 0.1");
		Assert.Equal(2, Named("Arrows(Clone)").Count);
		Assert.False(Knight.GetComponent<Attack>().berserker);
	}

	[Fact]
	public void EnemiesHitTheKnightUntilHeDiesThenTheDeathMenuLeads()
	{
		// One health, no armor and no dodge let the first hits kill; starting at wave 2 puts that
		// wave into the saved profile.
		Fight(k => { k.helth = 1; k.armorMin = k.armorMax = 0; k.dodge = 0; k.startWave = 2; });
		for (int i = 0; i < 100 && !Shows("[REPLAY]"); i++) Do("wait 0.5");
		Assert.True(Shows("[REPLAY]") && Shows("[MENU]") && Shows("[QUIT]"));
		Assert.True(Knight.GetComponent<TestAnim>().dead && !GameObject.Find("AttackButton"));
		Do("click REPLAY", "wait 0.1");
		// REPLAY reloads scene 3 at the same start wave, and MENU then records 2 as the best wave
		// and opens scene 2.
		Assert.True(Application.loadedLevel == 3 && Shows("Start  2  wave") && Saved().startWave == 2);
		for (int i = 0; i < 100 && !Shows("[MENU]"); i++) Do("wait 0.5");
		Do("click MENU");
		Assert.True(Application.loadedLevel == 2 && Saved().bestWave == 2);
		Do("click BATTLE", "click 2 wave", "wait 0.1");
		for (int i = 0; i < 100 && !Shows("[QUIT]"); i++) Do("wait 0.5");
		Do("click QUIT");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void PauseOpensAndClosesThePauseMenu()
	{
		Fight();
		Do("press Pause", "wait 0.1");
		Assert.True(Shows("[REPLAY]") && Time.timeScale == 0);
		Do("release Pause", "press Pause", "wait 0.1");
		Assert.True(!Shows("[REPLAY]") && Time.timeScale == 1);
	}

	[Fact]
	public void WalkingIntoTheShrineOffersHealthAndNoResumes()
	{
		Fight();
		// Walking backward for 3.5 s reaches the shrine, whose question freezes time until
		// answered.
		Do("axis Vertical -1", "wait 3.5", "axis Vertical 0");
		Assert.True(Shows("Restore health?") && Time.timeScale == 0);
		Do("click No", "wait 0.1");
		Assert.True(!Shows("Restore health?") && Time.timeScale == 1);
	}

	[Fact]
	public void AfterFortyNineEnemiesTheWaveFinishesAndTheNextBegins()
	{
		Fight();
		// Killing 49 spawns ends wave 1; the finish banner, the next wave's banner and its first
		// enemy follow at the waited times.
		Assert.Equal(49, KillSpawns(49).Count);
		Do("wait 0.5");
		Assert.True(Shows("Wave  1  finish"));
		Do("wait 1.5");
		Assert.True(Shows("Start  2  wave"));
		Do("wait 2.3");
		Assert.Single(Enemies());
	}
}
