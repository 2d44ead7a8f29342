using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

public class ServerTests : BattleTest
{
	static string Recorded(string hash)
	{
		// Posts are asynchronous, so this polls every 50 ms for up to 5 s and returns null if
		// nothing arrives.
		for (int i = 0; i < 100 && Server.Record(hash) == null; i++) Thread.Sleep(50);
		return Server.Record(hash);
	}

	[Fact]
	public void CreatePostsTheNewProfile()
	{
		Open(1);
		Do("type Percival", "click Create");
		Assert.Equal("Percival  0", Recorded(Saved().id));
	}

	[Fact]
	public void DeathPostsTheScore()
	{
		Fight(k => { k.id = "deathpost"; k.helth = 1; k.armorMin = k.armorMax = 0; k.dodge = 0; });
		KillSpawns(1);
		// After the one kill gives 100 points, the wait lasts until the fragile knight dies, for
		// up to 30 s.
		for (int i = 0; i < 60 && PlayerInformation.player.alive; i++) Do("wait 0.5");
		Do("wait 0.1");
		Assert.Equal("Knight  100", Recorded("deathpost"));
	}

	[Fact]
	public void TopListsTheBestTenThenTheAskingPlayer()
	{
		// Eleven players score 100000 to 100010 and the asking player, hash top11, scores 1; this
		// profile takes that id.
		using (HttpClient client = new HttpClient())
			for (int i = 0; i <= 11; i++)
				client.PostAsync("http://127.0.0.1:" + Server.Port + "/request.php", new FormUrlEncodedContent(new Dictionary<string, string> {
					{ "name", i < 11 ? "p" + i : "Knight" }, { "score", (i < 11 ? 100000 + i : 1).ToString() }, { "hash", "top" + i } })).Wait();
		Profile(k => k.id = "top11");
		Open(2);
		Do("click TOP", "wait 0.1");
		Assert.True(Shows("p10") && Shows("100010") && Shows("10.") && !Shows("p0") && Shows("...") && Shows("Knight"));
		// The list runs from the best down, so p0 falls off the ten, and the player's own row
		// comes right after the ellipsis.
		Assert.True(Engine.Screen.IndexOf("p10") < Engine.Screen.IndexOf("p1") && Engine.Screen.IndexOf("p1") < Engine.Screen.IndexOf("...") && Engine.Screen[Engine.Screen.IndexOf("...") + 1] == "Knight");
	}
}
