/*
 * Runs the web and iPhone builds against outside services. Three tests start GameServer.dll over a
 * temporary JSON store, send the game's HTTPS traffic to it through environment variables, and
 * check both the player's output and the store afterwards. The last test checks Game Center output
 * for an iPhone round. Server must be called before Proxy, which reads the server's first output
 * line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

public class WebTests
{
	const string ToShop = PlayerRun.ToShop;

	// The game server stand-in on a free loopback port, its store holding user 7's profile: level 4,
	// Wooden Mace and Mace owned, Mace equipped, 12345 money.
	static Process Server(string store)
	{
		File.WriteAllText(store, "{\"7\":{\"kongregate_level\":\"4\",\"kongregate_exp\":\"10\",\"kongregate_inven\":\"1,2\","
			+ "\"kongregate_pow\":\"3\",\"kongregate_con\":\"2\",\"kongregate_rag\":\"1\",\"kongregate_stat\":\"0\","
			+ "\"kongregate_coin\":\"12345\",\"kongregate_jewel\":\"5\",\"kongregate_equip\":\"2\",\"kongregate_score\":\"150\"}}");
		// When DOTNET_HOST_PATH is set it names the dotnet host running the tests; otherwise
		// dotnet is looked up on the path.
		var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet") { RedirectStandardOutput = true };
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "GameServer.dll"));
		info.ArgumentList.Add("0");
		info.ArgumentList.Add(store);
		return Process.Start(info);
	}

	// The game's address stays as written; https_proxy sends it to the stand-in server, whose
	// certificate the player trusts through SSL_CERT_FILE.
	static Dictionary<string, string> Proxy(Process server)
	{
		// Takes the third and seventh space-separated words of the server's first line as the
		// proxy address and certificate file, blocking until that line is written.
		string[] line = server.StandardOutput.ReadLine().Split(' ');
		// An empty no_proxy lets no host bypass the proxy.
		return new Dictionary<string, string> { { "https_proxy", line[2] }, { "no_proxy", "" }, { "SSL_CERT_FILE", line[6] } };
	}

	[Fact]
	public void WebPlayer_SignedIn_LoadsProfileAndSavesPurchase()
	{
		string store = Path.Combine(Directory.CreateTempSubdirectory().FullName, "store.json");
		using (Process server = Server(store))
		{
			try
			{
				// The first drag moves the cursor to the Mace for the middle dump; the second
				// reaches the item GUI_Shop_Button buys.
				string output = PlayerRun.Run(Proxy(server), ToShop + "screen\nclick GUI_Shop_Weapon\ndrag GUI_Shop_Cursor -120\nwait 0.5\nscreen\ndrag GUI_Shop_Cursor -120\nwait 0.5\nclick GUI_Shop_Button\nwait 0.5",
					"--platform", "WindowsWebPlayer", "--kongregate-user", "7|alice|tok");
				Assert.Contains("page: initAPI Kongregate -> 7|alice|tok", output);
				Assert.Contains("screen: Shop\n  GUI_Shop_Level 4 bar=11%\n  GUI_Shop_Coin 12345\n  GUI_Shop_Jewel 5", output);
				Assert.Contains("[icon1 sold1 icon2 equiped2 icon3 icon4]", output);
				Assert.Contains("gui: Mace |", output);
				// The Enhanced Mace (8000) bought: the game posted the new money and inventory.
				string saved = File.ReadAllText(store);
				// 12345 money minus the 8000 price leaves 4345, and item 3 is appended to the
				// inventory 1,2.
				Assert.Contains("\"kongregate_coin\": \"4345\"", saved);
				Assert.Contains("\"kongregate_inven\": \"1,2,3\"", saved);
			}
			finally
			{
				// Disposing the Process does not end the server, so it is killed here even when an
				// assertion fails.
				server.Kill();
			}
		}
	}

	// A stored profile whose POW is empty is not loaded; the purchase then posts nothing over it.
	[Fact]
	public void WebPlayer_ProfileWithEmptyNumber_IsNotOverwritten()
	{
		string store = Path.Combine(Directory.CreateTempSubdirectory().FullName, "store.json");
		using (Process server = Server(store))
		{
			try
			{
				// stored keeps the edited text, so the final Equal proves the run left the store
				// byte for byte unchanged.
				File.WriteAllText(store, File.ReadAllText(store).Replace("\"kongregate_pow\":\"3\"", "\"kongregate_pow\":\"\""));
				string stored = File.ReadAllText(store);
				string output = PlayerRun.Run(Proxy(server), ToShop + "click GUI_Shop_Weapon\nclick GUI_Shop_Button\nwait 0.5", "--platform", "WindowsWebPlayer", "--kongregate-user", "7|alice|tok");
				Assert.DoesNotContain("error:", output);
				Assert.Equal(stored, File.ReadAllText(store));
			}
			finally
			{
				server.Kill();
			}
		}
	}

	[Fact]
	public void WebPlayer_GuestSignsInLater_GetsProfile()
	{
		string store = Path.Combine(Directory.CreateTempSubdirectory().FullName, "store.json");
		using (Process server = Server(store))
		{
			try
			{
				// Without --kongregate-user the page starts as a guest, and the login command
				// signs in later.
				string output = PlayerRun.Run(Proxy(server), ToShop + "login 7|alice|tok\nwait 0.2\nscreen", "--platform", "WindowsWebPlayer");
				Assert.Contains("page: initAPI Kongregate -> 0|Guest|", output);
				// Only the text from the last screen dump is searched, so the coin count must
				// appear after the login.
				Assert.Contains("GUI_Shop_Coin 12345", output.Substring(output.LastIndexOf("screen:")));
			}
			finally
			{
				server.Kill();
			}
		}
	}

	[Fact]
	public void IPhone_NewBestReachesTheLeaderboard()
	{
		string data = Path.Combine(Directory.CreateTempSubdirectory().FullName, "app");
		// GameCenter is opened before the round, showing an empty leaderboard, and again back in
		// the shop, showing the submitted distance.
		string output = PlayerRun.Run(ToShop + "click GUI_Shop_GameCenter\nclick GUI_Shop_Weapon\nclick GUI_Shop_Button\nclick GUI_Shop_Button\nwait 0.5\nclick GUI_Shop_Retry\nwait 2\n"
			+ "click GUI_Game_Start\nwait 0.0667\nclick GUI_Game_GaugeAngle\nwait 1\nclick GUI_Game_GaugePower\nwait 20\nclick GUI_Rank_New_Confirm\nwait 5\nclick GUI_Result_Shop\nwait 1\nclick GUI_Shop_GameCenter",
			"--platform", "IPhonePlayer", "--data", data, "--seed", "1");
		Assert.Contains("gamecenter: signed in as Player", output);
		Assert.Contains("gamecenter: leaderboard Distance: (empty)", output);
		Assert.Contains("gamecenter: submitted distance 425", output);
		Assert.Contains("gamecenter: leaderboard Distance: 425", output);
	}
}
