/*
 * Builds the battle scene "test" in code, first the prefabs that other scripts copy at run time,
 * then the live objects. The small helpers make tagged child objects, centred colliders, particle
 * children and numbered clip arrays. Two animator controllers are built as state graphs: one for
 * the knight and one for the goblins. Enemy turns each goblin into a prefab that holds the shared
 * blood, corpse and label prefabs. Battle then wires these prefabs, clips, textures and the shared
 * skin into the player, the HUD and the wave spawner.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>The battle scene "test": the knight, the camera, the HUD, the wave spawner with its goblin prefabs, the health shrine and a flag.</summary>
public static partial class Scenes
{
	/// <summary>
	/// The parent is set before localPosition, so the offset is measured from the parent.
	/// </summary>
	static GameObject Child(string name, Transform parent, Vector3 localPosition, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.transform.localPosition = localPosition;
		return g;
	}

	/// <summary>
	/// Only SphereCollider or CapsuleCollider fit here, because any other collider type falls into
	/// the CapsuleCollider cast. The centre at height 1 puts the shape at body middle for objects
	/// whose origin is at the feet.
	/// </summary>
	static T Collider<T>(GameObject g, float radius, bool trigger) where T : Collider, new()
	{
		T c = g.AddComponent<T>();
		c.isTrigger = trigger;
		c.center = new Vector3(0, 1, 0);
		if (c is SphereCollider s) s.radius = radius; else ((CapsuleCollider)(Collider)c).radius = radius;
		return c;
	}

	static ParticleSystem Effect(string name, Transform parent) { return Child(name, parent, Vector3.zero).AddComponent<ParticleSystem>(); }

	/// <summary>
	/// Names are numbered from 1, so Clips("soundHit", 6) gives soundHit1 through soundHit6.
	/// </summary>
	static AudioClip[] Clips(string name, int count) { return Enumerable.Range(1, count).Select(i => Clip(name + i)).ToArray(); }

	/// <summary>The knight's controller: idle, walk with root motion, a three-swing combo, hit and dead.</summary>
	static RuntimeAnimatorController KnightController()
	{
		// The first state added, idle, is the one the Animator starts in, because it takes
		// states[0].
		RuntimeAnimatorController c = new RuntimeAnimatorController();
		c.State("idle", 1, true);
		c.State("walk", 1, true, 3);
		string[] attacks = { "attack1", "attack2", "attack3" };
		// Each swing lasts 0.8 s, sends Swoosh with 1 at 0.3 s and Damage at 0.4 s.
		foreach (string a in attacks) c.State(a, 0.8f).Event(0.3f, "Swoosh", 1).Event(0.4f, "Damage");
		c.State("hit", 0.5f).Event(0.5f, "Hit", 0);
		c.State("dead", 2);
		// Transitions are tried in the order they were added and the first that holds wins, so
		// "dead" comes first and beats every other condition; "*" skips dead itself, so the clip
		// does not restart.
		c.Transition("*", "dead", "dead");
		// At a speed of exactly 0.1 neither condition holds, so the current state stays.
		c.Transition("idle", "walk", "speed>0.1").Transition("walk", "idle", "speed<0.1");
		foreach (string a in attacks) c.Transition("idle", a, a).Transition("walk", a, a);
		// Hit is added before the attacks' end-of-clip returns, so a hit during a swing takes
		// priority over going back to idle.
		foreach (string s in new[] { "idle", "walk" }.Concat(attacks)) c.Transition(s, "hit", "hit");
		// A null condition means the end of the clip, so each swing returns to idle after 0.8 s.
		foreach (string a in attacks) c.Transition(a, "idle", null);
		c.Transition("hit", "idle", null);
		return c;
	}

	/// <summary>The goblins' controller: idle, run, attack, hit, fall and idle1.</summary>
	static RuntimeAnimatorController EnemyController()
	{
		// The fall clip sends EndFall at 1 s. Transitions are checked before time advances, so
		// EndFall fires on the tick that reaches 1 s, and the return to idle happens on the tick
		// after.
		RuntimeAnimatorController c = new RuntimeAnimatorController();
		c.State("idle", 1, true);
		c.State("run", 1, true);
		c.State("attack", 1).Event(0.5f, "DamageToPlayer");
		c.State("hit", 0.4f);
		c.State("fall", 1).Event(1, "EndFall");
		c.State("idle1", 1, true);
		// These idle1 transitions come before fall and hit, so an idle1 request wins when they
		// hold together.
		foreach (string s in new[] { "idle", "run", "attack" }) c.Transition(s, "idle1", "idle1");
		foreach (string s in new[] { "idle", "run", "attack" }) c.Transition(s, "fall", "fall").Transition(s, "hit", "hit");
		c.Transition("idle", "run", "run").Transition("run", "idle", "!run");
		c.Transition("idle", "attack", "attack").Transition("attack", "idle", null);
		c.Transition("hit", "idle", null).Transition("fall", "idle", null);
		return c;
	}

	/// <summary>
	/// All five goblins get the same agent speed of 3, the same capsule radius of 0.5 and a drag of
	/// 5. They differ only in class and atlas model.
	/// </summary>
	static Transform Enemy(string name, EnemyScript.ClassOfEnemy type, TextureAtlas.Models model, Transform blood, Transform corpse, Transform label)
	{
		GameObject g = new GameObject(name) { tag = "enemy" };
		g.AddComponent<AudioSource>();
		EnemyScript e = g.AddComponent<EnemyScript>();
		e.classOfEnemy = type;
		e.hitSound = Clip("hit");
		// Four slots all hold the same blood prefab.
		e.blood = new[] { blood, blood, blood, blood };
		e.dead = corpse;
		e.damageLable = label;
		g.AddComponent<NavMeshAgent>().speed = 3;
		Collider<CapsuleCollider>(g, 0.5f, false);
		g.AddComponent<Rigidbody>().drag = 5;
		g.AddComponent<Animator>().runtimeAnimatorController = EnemyController();
		Child("bloodObject", g.transform, new Vector3(0, 1, 0));
		GameObject mesh = Child("mesh", g.transform, Vector3.zero);
		mesh.AddComponent<Renderer>().material.mainTexture = Tex("atlas", 512, 512);
		mesh.AddComponent<TextureAtlas>().models = model;
		// Prefab marks the goblin and its children as prefabs. EnemyInformation gets them through
		// goblins, and Instantiate copies them into the scene.
		return Engine.Prefab(g).transform;
	}

	/// <summary>
	/// A 60 by 60 pixel square button, which ActiveSkills and TestAnim get as GameObjects.
	/// </summary>
	static GameObject HudButton(string name, string texture)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<GUIText>();
		GUITexture t = g.AddComponent<GUITexture>();
		t.texture = Tex(texture);
		t.pixelInset = new Rect(0, 0, 60, 60);
		g.AddComponent<Button>();
		g.AddComponent<GuiElement>().type = GuiElement.TypeOfElement.squareTex;
		return g;
	}

	static void Battle()
	{
		// One skin with the "hud" and "gold" styles is shared by ActiveSkills, GameState and
		// EnemyInformation.
		GUISkin skin = Skin("battle", "hud", "gold");

		// Prefabs: made outside the scene, copied into it by Instantiate.
		GameObject labelObject = new GameObject("DamageLable");
		labelObject.AddComponent<GUIText>();
		labelObject.AddComponent<EnemyLable>();
		Transform label = Engine.Prefab(labelObject).transform;
		GameObject bloodObject = new GameObject("Blood");
		bloodObject.AddComponent<ParticleSystem>();
		Transform blood = Engine.Prefab(bloodObject).transform;
		GameObject corpseObject = new GameObject("EnemyDead");
		corpseObject.AddComponent<AudioSource>();
		DestroyEnemyDead corpse = corpseObject.AddComponent<DestroyEnemyDead>();
		corpse.qwe = Clip("fall");
		corpse.qwe1 = Clip("death");
		GameObject corpseMesh = Child("mesh", corpseObject.transform, Vector3.zero);
		corpseMesh.AddComponent<Renderer>();
		// When Instantiate copies the corpse, Repoint redirects this field to the copy's own mesh
		// child.
		corpse.mesh = corpseMesh.transform;
		Engine.Prefab(corpseObject);
		GameObject arrows = new GameObject("Arrows");
		// The arrow starts 8 units above the group's origin with a first force of 5. The whole
		// Arrows group becomes the prefab given to arrowInstant.
		GameObject arrow = Child("Arrow", arrows.transform, new Vector3(0, 8, 0));
		arrow.AddComponent<Rigidbody>();
		arrow.AddComponent<AddForce>().firstForce = 5;
		Engine.Prefab(arrows);
		Transform[] goblins = {
			Enemy("ranger", EnemyScript.ClassOfEnemy.RANGER, TextureAtlas.Models.ranger, blood, corpse.transform, label),
			Enemy("fighter", EnemyScript.ClassOfEnemy.FIGHTER, TextureAtlas.Models.fighter, blood, corpse.transform, label),
			Enemy("mage", EnemyScript.ClassOfEnemy.MAGE, TextureAtlas.Models.mage, blood, corpse.transform, label),
			Enemy("cleric", EnemyScript.ClassOfEnemy.CLERIC, TextureAtlas.Models.cleric, blood, corpse.transform, label),
			Enemy("commander", EnemyScript.ClassOfEnemy.COMMANDER, TextureAtlas.Models.commander, blood, corpse.transform, label)
		};

		// The knight: PlayerInformation first, since the others read the profile it loads in Awake.
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<PlayerInformation>();
		TestAnim anim = player.AddComponent<TestAnim>();
		player.AddComponent<Attack>().distanceAttack = 1;
		PlayerHelth helth = player.AddComponent<PlayerHelth>();
		ActiveSkills skills = player.AddComponent<ActiveSkills>();
		EventAnimation events = player.AddComponent<EventAnimation>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Rigidbody>().drag = 5;
		Collider<CapsuleCollider>(player, 0.5f, false);
		// A solid capsule of radius 0.5 and a trigger sphere of radius 1, both centred at height
		// 1.
		Collider<SphereCollider>(player, 1, true);
		player.AddComponent<Animator>().runtimeAnimatorController = KnightController();
		Child("HelthBar", player.transform, new Vector3(0, 2.5f, 0)).AddComponent<EnergyBar>();
		Child("Berserker", player.transform, Vector3.zero);
		Child("HolyDefense", player.transform, Vector3.zero);
		// The MageTrigger child is tagged and carries a trigger sphere of radius 6 around the
		// player.
		Collider<SphereCollider>(Child("MageTrigger", player.transform, Vector3.zero, "MageTrigger"), 6, true);
		Child("target", player.transform, new Vector3(0, 2, 0), "target");
		anim.swordSwoosh = Clip("swoosh");
		helth.damageLable = label;
		helth.hitSound = Clip("hit");
		helth.soundHit = Clips("soundHit", 6);
		helth.soundDodge = Clips("soundDodge", 6);
		helth.soundDead = Clip("dead");
		helth.damageMage = Effect("DamageMage", player.transform);
		helth.mageDamageSound = Clip("mageDamage");
		skills.guiSkin = skin;
		skills.arrowInstant = arrows.transform;
		skills.darkFX = Effect("DarkFX", player.transform);
		skills.goodFX = Effect("GoodFX", player.transform);
		skills.darkSound = Clip("dark");
		events.swoosh = Clip("swoosh");
		events.attack = Clip("attack");

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 6, -7);
		camera.AddComponent<Camera>();
		camera.AddComponent<CharacterCamera>();
		GameObject mainLight = new GameObject("MainLight");

		GameObject pause = new GameObject("PauseButton");
		pause.AddComponent<GUITexture>();
		GameState state = new GameObject("GameState").AddComponent<GameState>();
		state.separator = Tex("separator", 224, 24);
		state.tex = Tex("window", 250, 300);
		state.mainlight = mainLight;
		state.pauseButton = pause.AddComponent<Button>();
		state.pauseTex = new[] { Tex("pause"), Tex("paused") };
		state.guiSkin = skin;
		// The order is arrow, berserker, defense.
		skills.skills = new[] { HudButton("ArrowButton", "arrow"), HudButton("BerserkerButton", "berserker"), HudButton("DefenseButton", "defense") };
		anim.button = HudButton("AttackButton", "attack");

		EnemyInformation waves = new GameObject("EnemyInformation").AddComponent<EnemyInformation>();
		waves.instantiateEnemyObject = Enumerable.Range(0, 5).Select(i =>
		{
			Transform point = new GameObject("SpawnPoint" + i).transform;
			// 1.2566 radians is about a fifth of a turn, so the five points lie 72 degrees apart
			// on a circle of radius 14. For example, i = 0 gives (0, 0, 14) and i = 1 gives about
			// (13.3, 0, 4.3).
			point.position = new Vector3(14 * (float)Math.Sin(i * 1.2566), 0, 14 * (float)Math.Cos(i * 1.2566));
			return point;
		}).ToArray();
		waves.goblins = goblins;
		waves.guiSkin = skin;
		waves.dec = Tex("dec", 293, 123);

		// A tagged trigger sphere of radius 1 at (0, 0, -9).
		GameObject shrine = new GameObject("HelthTrigger") { tag = "HelthTrigger" };
		shrine.transform.position = new Vector3(0, 0, -9);
		Collider<SphereCollider>(shrine, 1, true);

		GameObject flag = new GameObject("Flag");
		flag.transform.position = new Vector3(-6, 0, 6);
		flag.AddComponent<InteractiveCloth>();
		flag.AddComponent<Flag>();
	}
}
