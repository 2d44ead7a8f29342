using UnityEngine;
using System.Runtime.Serialization;
using System.Xml.Serialization;
 
/// <summary>
/// Saved hero state written with DataContract serialization. On load the serializer builds the
/// object without running the constructor or field initializers, so a member missing from old data
/// comes back as 0, false or null rather than the starting values shown here.
/// </summary>
[DataContract]
public class KnightClass
{
	/// <summary>
	/// Only members marked DataMember are written out. Renaming one changes its stored key, and
	/// saves made before the rename lose that value.
	/// </summary>
	[DataMember] public string name;
	[DataMember] public string id;

	// Settings section
	[DataMember] public bool sound;
	[DataMember] public bool vibration;
	[DataMember] public string platform = string.Empty; //	string.Empty = Facebook	|	"android = Google play (Android)	|	iphone = Game Center		| invalide
	[DataMember] public int rekord;
	[DataMember] public int startWave; // Скип уровней на старте
	[DataMember] public int bestWave;
	[DataMember] public int score; //	Очки
	// Spells section
	[DataMember] public int priceSpell = 1000; // Цена хит спеллов

	// status sections
	[DataMember] public bool hit;
	[DataMember] public bool fall;
	[DataMember] public bool stunning;
	[DataMember] public bool berserker;
	[DataMember] public bool archerHelpAvailable;
	[DataMember] public bool berserkerRageAvailable;
	[DataMember] public bool holyDefenseAvailable;
		
	// Upgrade section
	// Здоровье
	[DataMember] public int gold = 650; // Деньги
	/// <summary>
	/// A new hero starts with 100 helth, 650 gold and an upgrade cost of 70.
	/// </summary>
	[DataMember] public int helth = 100; 
	[DataMember] public int requierGoldToUpgradeHelth = 70; 
	// Живой или мертвый
	[DataMember] public bool alive = true;
	// Атака
	[DataMember] public int attackMin = 12; 
	[DataMember] public int attackMax = 15; 
	[DataMember] public int requierGoldToUpgradeAttack = 100; 
	// Броня
	[DataMember] public int armorMin = 8; 
	[DataMember] public int armorMax = 10; 
	[DataMember] public int requierGoldToUpgradeArmor = 80;
	// Критический шанс
	[DataMember] public int critical = 1; 
	[DataMember] public int requierGoldToUpgradeCritical = 150;
	// Критический урон
	[DataMember] public int criticalDamage = 150; 
	[DataMember] public int requierGoldToUpgradeCriticalDamage = 150; 
	// Шанс увернуться
	[DataMember] public int dodge = 1; 
	[DataMember] public int requierGoldToUpgradeDodge = 150; 
	
	// Archer help section
	[DataMember] public int archerHelpRequierLevel = 20; // Требуемый уровень для получения заклинания
	/// <summary>
	/// Each of the three abilities starts at level 1 and needs the character level in the line
	/// above to unlock: 20 for archer help, 40 for berserker rage and 30 for holy defense.
	/// </summary>
	[DataMember] public int archerHelpLevel = 1; // Текущий уровень заклинания
	[DataMember] public int archerHelpDamage = 40; // Урон
	[DataMember] public int archerHelpCrit = 20; // Крит для стрелы
	[DataMember] public float archerHelpRadius = 2f; // Радиус поражения
	[DataMember] public int archerHelpCooldown = 20; // Время ожидания между использованиями
	[DataMember] public int requierGoldArcherHelp = 500; // Деньги для покупки
	[DataMember] public int priceArcher = 1000;  // Деньги для покупки

	// Berserker rage section
	[DataMember] public int berserkerRageRequierLevel = 40; // Требуемый уровень для получения заклинания
	[DataMember] public int berserkerRageLevel = 1; // Текущий уровень заклинания
	[DataMember] public int berserkerRageDamage = 25; // Урон
	[DataMember] public int berserkerRageCrit = 25; // Критический шанс
	[DataMember] public int berserkerRageGore = 45; // Нанесение дополнительного урона по крупным мобам
	[DataMember] public int berserkerRageTime = 20; // Время действия
	[DataMember] public int berserkerRageCooldown = 50; // Время ожидания между использованиями
	[DataMember] public int requierGoldToBerserkerRage = 600; // Деньги для покупки
	[DataMember] public int priceBerserker = 2500;  // Деньги для покупки
	
	// Holy defense section
	[DataMember] public int holyDefenseRequierLevel = 30; // Требуемый уровень для получения заклинания
	[DataMember] public int holyDefenseLevel = 1; // Текущий уровень заклинания
	[DataMember] public int holyDefenseArmor = 45; // Броня
	[DataMember] public int holyDefenseDodge = 30; // Шанс увернуться от удара
	[DataMember] public int holyDefenseTime = 25; // Время действия
	[DataMember] public int holyDefenseCooldown = 50; // Время ожидания между использованиями
	[DataMember] public int requierGoldToHolyDefense = 700; // Деньги для покупки
	[DataMember] public int priceDefense = 3000;  // Деньги для покупки
	
	
	/// <summary>
	/// Every other member keeps the starting value from its initializer. Only the name, sound and
	/// vibration are set here, with sound and vibration on. A null n is stored as given.
	/// </summary>
	public KnightClass (string n)
	{
		name = n;
		sound = true;
		vibration = true;
	}
}
