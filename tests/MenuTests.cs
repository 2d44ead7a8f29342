/*
 * Walks the menus from the loading scene onward: creating a profile, passive and active upgrades
 * that persist through Main and a restart, the quality and sound settings, the start-wave list,
 * leaving through Main and Quit, resuming a profile, and the space-key screenshot. Each test
 * checks text on the screen, the loaded scene or the saved profile.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LoadingLeadsToTheProfileMenu()
	{
		Open(0);
		Assert.True(Shows("Loading..."));
		Do("wait 2.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shows("{EnterName}") && Shows("[Create]"));
	}

	[Fact]
	public void CreateSavesTheProfileAndOpensTheStats()
	{
		Open(1);
		Do("type Sir Lancelot", "click Create");
		Assert.Equal(2, Application.loadedLevel);
		// The typed name is stored with its space made an underscore and cut to ten characters,
		// with a twenty-character id and 650 gold.
		Assert.True(Shows("Sir_Lancel") && Shows("650 Gold"));
		Assert.Equal("Sir_Lancel", Saved().name);
		Assert.Equal(20, Saved().id.Length);
	}

	[Fact]
	public void PassiveUpgradeSpendsGoldAndLastsAfterMainAndANewStart()
	{
		Profile();
		Open(2);
		Do("click HELTH", "click buttonUpgrade");
		// The first health upgrade spends 70 of 650, raises health from 100 to 120 and asks 140
		// next; the same figures must return after Main and after Restart.
		Assert.True(Shows("580 Gold") && Shows("120") && Shows("REQUIER 140GOLD FOR UPGRADE"));
		Do("click QUIT", "click Main", "click Knight", "click HELTH");
		Assert.True(Shows("580 Gold") && Shows("120"));
		Restart();
		Do("wait 2.1", "click Knight", "click HELTH");
		Assert.True(Shows("580 Gold") && Shows("120"));
	}

	[Fact]
	public void ActiveUpgradeSpendsGoldOnceAttackIsHighEnough()
	{
		Profile(k => { k.attackMax = 20; k.gold = 1000; });
		Open(2);
		Do("click ARCHERS HELP", "click buttonUpgrade");
		// The first archers' upgrade costs 500 of the 1000 gold, and the restart shows the next
		// costs 1250.
		Assert.True(Shows("500 Gold") && Shows("DAMAGE 52, CRIT 24 %, COOLDOWN 20 s."));
		Restart();
		Do("wait 2.1", "click Knight", "click ARCHERS HELP");
		Assert.True(Shows("500 Gold") && Shows("REQUIER 1250GOLD FOR UPGRADE"));
	}

	[Fact]
	public void ChangeCyclesTheFourQualityLevelsAndTheLight()
	{
		Profile();
		Open(2);
		Do("click SETTINGS");
		Assert.True(Shows("HIGH"));
		// Each click moves one quality step, HIGH to ULTRA to LOW to NORMAL and back; LOW also
		// removes the main light and sets white ambient light.
		Do("click Сhange");
		Assert.True(Shows("ULTRA"));
		Do("click Сhange");
		Assert.True(Shows("LOW") && GameObject.Find("MainLight") == null);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Do("click Сhange");
		Assert.True(Shows("NORMAL") && GameObject.Find("MainLight") != null);
		Do("click Сhange");
		Assert.True(Shows("HIGH"));
	}

	[Fact]
	public void SoundButtonFlips()
	{
		Profile();
		Open(2);
		Do("click SETTINGS", "click enable");
		Assert.True(Shows("[disable]") && AudioListener.pause);
		Do("click disable");
		Assert.True(Shows("[enable]") && !AudioListener.pause);
	}

	[Fact]
	public void BattleOffersTheStartWaves()
	{
		Profile(k => k.bestWave = 7);
		Open(2);
		Do("click BATTLE");
		Assert.True(Shows("[7 wave]") && Shows("[Select]"));
		Do("click Select");
		// Select lists the start waves in steps of 20 from 1 up to 121.
		foreach (int wave in new[] { 1, 21, 41, 61, 81, 101, 121 }) Assert.True(Shows("[" + wave + " wave]"));
	}

	[Fact]
	public void MainReturnsToTheProfileMenuAndQuitEnds()
	{
		Profile();
		Open(2);
		Do("click QUIT", "click Main");
		Assert.Equal(1, Application.loadedLevel);
		Do("click Knight", "click QUIT", "click Quit");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void NameResumesTheProfileAndCreateNewOffersTheField()
	{
		Profile(k => k.gold = 999);
		Open(1);
		Do("click Knight");
		Assert.True(Shows("999 Gold"));
		Do("click QUIT", "click Main", "click Create New");
		Assert.True(Shows("{EnterName}"));
	}

	[Fact]
	public void SpaceWritesTheScreenToScreenPng()
	{
		Profile();
		Open(2);
		File.Delete("screen.png");
		Do("key space");
		// The screenshot is read as text lines, so the check is that one line holds the shown
		// gold.
		Assert.Contains("650 Gold", File.ReadAllLines("screen.png"));
		File.Delete("screen.png");
	}
}
