using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code as the editor's scene files would hold them: the real scripts
/// with their inspector fields set, blank placeholder textures named for what they show, and
/// silent audio clips.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, "loading", Loading);
		Engine.RegisterScene(1, "create", CreatePlayer);
		Engine.RegisterScene(2, "menu", Menu);
		Engine.RegisterScene(3, "test", Battle);
	}

	static Texture Tex(string name, int width = 64, int height = 64) { return new Texture2D(width, height) { name = name }; }
	static Texture[] Texs(params string[] names) { return names.Select(n => Tex(n)).ToArray(); }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GUISkin Skin(string name, params string[] customStyles)
	{
		return new GUISkin { name = name, customStyles = customStyles.Select(s => new GUIStyle(s)).ToArray() };
	}

	/// <summary>The menus' skin: customStyles[5] is "name" and [6] is "gold", as NewStat reads them.</summary>
	static GUISkin MenuSkin() { return Skin("menu", "sideButton", "buttonSkillTex", "buttonUpgrade", "set", "window", "name", "gold"); }

	static void Loading()
	{
		new GameObject("Loading").AddComponent<FirstScript>().guiSkin = Skin("loading");
	}

	static void CreatePlayer()
	{
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>();
		ProfileMenu(menu);
	}

	static void Menu()
	{
		new GameObject("MainLight");
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>();
		StatMenu(menu);
	}

	/// <summary>Adds the profile menu as its scene sets it up.</summary>
	public static CreateNewPlayer ProfileMenu(GameObject menu)
	{
		CreateNewPlayer create = menu.AddComponent<CreateNewPlayer>();
		create.guiSkin = MenuSkin();
		create.buttonDecor = Tex("buttonDecor", 262, 110);
		create.zvon = Clip("zvon");
		return create;
	}

	/// <summary>Adds the stats menu as its scene sets it up.</summary>
	public static NewStat StatMenu(GameObject menu)
	{
		NewStat stat = menu.AddComponent<NewStat>();
		stat.audioUI = new[] { Clip("click"), Clip("upgrade") };
		stat.separator = Tex("separator", 224, 24);
		stat.enable = Tex("enable");
		stat.disable = Tex("disable");
		stat.passiveSkill = Texs("HELTH", "ATTACK", "ARMOR", "CRITICAL", "CRITICAL DMG", "DODGE");
		stat.activeSkill = Texs("ARCHERS HELP", "BERSERKER RAGE", "HOLY DEFENSE");
		stat.menuTextures = Texs("SKILLS", "SETTINGS", "TOP", "BATTLE", "QUIT");
		stat.textWin = Tex("textWin", 300, 100);
		stat.tex = Tex("window", 351, 435);
		stat.sideButton = Tex("sideButton");
		stat.guiSkin = MenuSkin();
		return stat;
	}
}
