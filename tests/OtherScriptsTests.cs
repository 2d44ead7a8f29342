/*
 * Runs scripts that no scene of the start uses, each in a scene that the test builds and registers
 * as "other": the menu switcher, an enemy spawner, the experience bar, a camera-relative ball, the
 * Mecanim test controllers, a corpse's texture and the spell finder, and the plain stat class. The
 * tests drive them with the same commands and messages as the game scenes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The scripts that no scene of the start uses, each on objects set up as a scene would set them up.</summary>
public class OtherScriptsTests : BattleTest
{
	/// <summary>
	/// Registers the builder under index 20 and opens it, so the objects exist and have run their
	/// first frame before the test goes on.
	/// </summary>
	static void Scene(Action build)
	{
		Engine.RegisterScene(20, "other", build);
		Open("other");
	}

	/// <summary>
	/// A controller with one state, idle, is enough for the Mecanim tests to read and set
	/// parameters.
	/// </summary>
	static RuntimeAnimatorController IdleController()
	{
		RuntimeAnimatorController c = new RuntimeAnimatorController();
		c.State("idle", 1, true);
		return c;
	}

	[Fact]
	public void ManagerMenuSwitchesBetweenTheTwoMenus()
	{
		Profile();
		Scene(() =>
		{
			new GameObject("MainLight");
			GameObject menu = new GameObject("Menu");
			menu.AddComponent<AudioSource>();
			Scenes.ProfileMenu(menu);
			Scenes.StatMenu(menu);
			menu.AddComponent<ManagerMenu>();
		});
		Assert.True(Shows("[Knight]") && !Shows("[SKILLS]"));
		ManagerMenu.Manager("stats");
		Do("wait 0.1");
		Assert.True(Shows("[SKILLS]") && !Shows("[Knight]"));
		ManagerMenu.Manager("create");
		Do("wait 0.1");
		Assert.True(Shows("[Knight]") && !Shows("[SKILLS]"));
	}

	[Fact]
	public void InstEnemyFillsUpToMaxEnemyAtTheSpawnPoints()
	{
		// The count is a static field, so it is zeroed before the scene is built to keep an
		// earlier test's spawns out of the cap.
		InstEnemy.currentEnemy = 0;
		Transform[] points = null;
		Scene(() =>
		{
			InstEnemy inst = new GameObject("Spawner").AddComponent<InstEnemy>();
			inst.maxEnemy = 3;
			inst.enemy = Engine.Prefab(new GameObject("Goblin")).transform;
			points = inst.instObject = Enumerable.Range(0, 5).Select(i => { Transform t = new GameObject("Point").transform; t.position = new Vector3(i * 10, 0, 0); return t; }).ToArray();
		});
		// Five points but a cap of 3 must give exactly three goblins, each standing on one of the
		// points.
		Do("wait 0.5");
		Assert.Equal(3, Named("Goblin(Clone)").Count);
		Assert.All(Named("Goblin(Clone)"), g => Assert.Contains(points, p => Vector3.Distance(p.position, g.transform.position) < 0.01f));
	}

	[Fact]
	public void PlayerExpFillsItsBarAndLevelsUpAtTheMax()
	{
		Profile();
		// 500 of the 1000 required fills the bar to 50/100.
		PlayerEXP.currentEXP = 500;
		Scene(() =>
		{
			GameObject player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<PlayerInformation>();
			player.AddComponent<AudioSource>();
			PlayerEXP exp = player.AddComponent<PlayerEXP>();
			exp.requierEXP = 1000;
			exp.levelUpFx = Child(player, "LevelUp").AddComponent<ParticleSystem>();
			Child(player, "EXPBar").AddComponent<EnergyBar>();
		});
		Do("wait 0.1");
		Assert.True(Shows("EXPBar 50/100"));
		Knight.SendMessage("UpdateEXP", 5);
		Knight.SendMessage("UpdateEXP", 5);
		Knight.SendMessage("UpdateEXP", 300);
		Do("wait 0.1");
		// 500 + 5 + 5 + 300 = 810 of 1000 shows as 81/100.
		Assert.True(Shows("EXPBar 81/100"));
		PlayerInformation.player.gold = 123;
		Knight.SendMessage("UpdateEXP", 250);
		Do("wait 0.1");
		// 810 + 250 = 1060 passes 1000, so the level rises, 60 carries over and shows as 6/100,
		// the level-up effect plays and the profile is saved with the gold set just before.
		Assert.True(Shows("EXPBar 6/100") && PlayerEXP.currentEXP == 60 && GameObject.Find("LevelUp").GetComponent<ParticleSystem>().isPlaying && Saved().gold == 123);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	[Fact]
	public void BallRollsRelativeToTheCameraAndJumps()
	{
		Scene(() =>
		{
			GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
			camera.transform.position = new Vector3(5, 5, 0);
			// The camera looks down along −x, so forward input must roll the ball toward −x with
			// no z speed, and right input toward +z.
			camera.transform.rotation = Quaternion.LookRotation(new Vector3(-5, -5, 0));
			camera.AddComponent<Camera>();
			GameObject ball = new GameObject("Ball");
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<Ball>();
			ball.AddComponent<BallUserControl>();
		});
		Rigidbody body = GameObject.Find("Ball").rigidbody;
		Do("axis Vertical 1", "wait 0.5", "axis Vertical 0");
		Assert.True(body.velocity.x < -1 && Math.Abs(body.velocity.z) < 0.01f);
		Do("axis Horizontal 1", "wait 0.5", "axis Horizontal 0");
		Assert.True(body.velocity.z > 1);
		Do("press Jump", "wait 0.04", "release Jump");
		Assert.True(body.velocity.y > 1);
	}

	[Theory]
	[InlineData(typeof(PlayerMoveTestMecanim), "Attack", "attack")]
	[InlineData(typeof(testAnimation), "Attack", "attack")]
	[InlineData(typeof(testAnimation), "Spell", "spell")]
	public void MecanimTestControllersTurnSetSpeedAndAttackInIdle(Type script, string button, string parameter)
	{
		Scene(() =>
		{
			GameObject g = new GameObject("Hero");
			g.AddComponent<AudioSource>();
			g.AddComponent<Rigidbody>();
			g.AddComponent<Animator>().runtimeAnimatorController = IdleController();
			// AddComponent is generic, so the script type of each row is added through reflection.
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(g, null);
		});
		GameObject hero = GameObject.Find("Hero");
		Animator animator = hero.GetComponent<Animator>();
		Do("axis Horizontal 1", "wait 0.5");
		Assert.True(hero.transform.forward.x > 0.99f && animator.GetFloat("speed") == 1);
		Do("axis Horizontal 0", "press " + button, "wait 0.1");
		// Releasing the axis drops speed to 0, and the press sets the row's animator flag.
		Assert.True(animator.GetFloat("speed") == 0 && animator.GetBool(parameter));
	}

	[Fact]
	public void CorpseTakesATextureAndSpellsAttackFindsThePlayersAttack()
	{
		Texture tex = new Texture2D(4, 4) { name = "goblin" };
		Scene(() =>
		{
			new GameObject("Player").AddComponent<Attack>();
			new GameObject("Spells").AddComponent<SpellsAttack>();
			GameObject corpse = new GameObject("Corpse");
			corpse.AddComponent<AudioSource>();
			GameObject mesh = Child(corpse, "mesh");
			mesh.AddComponent<Renderer>();
			corpse.AddComponent<DestroyEnemyDead>().mesh = mesh.transform;
		});
		// The texture is checked by reference, as is the Attack that SpellsAttack finds on the
		// object named Player.
		GameObject.Find("Corpse").SendMessage("AssignMaterial", tex);
		Assert.Same(tex, GameObject.Find("mesh").renderer.material.mainTexture);
		Assert.Same(Knight.GetComponent<Attack>(), GameObject.Find("Spells").GetComponent<SpellsAttack>().scriptAttack);
	}

	[Fact]
	public void PlayerClassGrowsWithItsStatisticPoints()
	{
		// The stat class is built and checked without a scene; the expected figures come from
		// StatisticModification and RequierXP for these points at level 3.
		Player hero = new Player("Hero") { Endurance = 2, Mentality = 1, concentration = 3, Physique = 4, rage = 50, Power = 1, Resistance = 2, Agility = 100, Level = 3 };
		hero.StatisticModification();
		Assert.Equal(3000, hero.RequierXP());
		Assert.Equal(new[] { 410, 80, 13, 9, 1, 230, 3, 2 }, new[] { hero.Helth, hero.Mana, hero.Attack, hero.Armor, hero.Critical, hero.criticalDamage, hero.magicResistance, hero.Dodge });
	}
}
