using Xunit;

public class RoundTests
{
	// Title -> Shop, equip the Wooden Mace, Play -> Game with the start screen shown.
	const string ToGame = "wait 4\nclick GUI_Intro_Start\nwait 0.5\nclick GUI_Shop_Weapon\nclick GUI_Shop_Button\nclick GUI_Shop_Button\nwait 0.5\nclick GUI_Shop_Retry\nwait 2\n";
	// Start, then tap the angle gauge at about 42 degrees and the power gauge at full power.
	const string Launch = "click GUI_Game_Start\nwait 0.0667\nclick GUI_Game_GaugeAngle\nwait 1\nclick GUI_Game_GaugePower\n";
	// The first round with seed 1 ends at 425 m, a new record: the rank popup comes first.
	const string Round = ToGame + Launch + "wait 20\nscreen\nclick GUI_Rank_New_Confirm\n";

	static string Last(string output)
	{
		return output.Substring(output.LastIndexOf("screen:"));
	}

	[Fact]
	public void Round_FliesUntilTheZombieStops()
	{
		string output = PlayerRun.Run(ToGame + Launch + "wait 7.3\nscreen\nclick GUI_Game_Rage\nscreen\nwait 8.6\nclick GUI_Game_WormAngle\nwait 30\nscreen", "--seed", "2");
		Assert.Contains("sound: snd_hero_swing (volume 1)\nsound: snd_zombie_damage (volume 1)\nsound: snd_zombie_fly (volume 1)", output);
		Assert.Contains("GUI_Game_Rage [rect1 light text_touch]", output);
		// A pickup sound may fall between: ObjectZoneAir spaces those by wall clock.
		Assert.Matches(@"sound: snd_zombie_rage \(volume 1\)\n(sound: .*\n)*screen: Game\n  GUI_Game_Rage \[rect1 rect2 clip1 text_rage\]", output);
		Assert.Contains("sound: snd_zombie_bounce", output);
		Assert.Contains("sound: snd_zombie_eaten", output);
		Assert.Contains("GUI_Game_Distance 1965m", Last(output));
		Assert.Contains("GUI_Game_Money 75\n", Last(output));
		Assert.Contains("GUI_Result_Distance 1965\n  GUI_Result_Exp 196\n  GUI_Result_Money 75\n", Last(output));
	}

	[Fact]
	public void StartScreenShopButton_ReturnsToShop()
	{
		string output = PlayerRun.Run(ToGame + "screen\nclick GUI_Game_Shop\nwait 1\nscreen");
		Assert.Contains("screen: Game\n  GUI_Game_Shop\n  GUI_Game_Start\n  GUI_Guide_Game\n  GUI_Game_Distance 0m", output);
		Assert.Contains("music: stop\nscene: Shop", output);
		Assert.StartsWith("screen: Shop\n  GUI_Shop_Level 1", Last(output));
	}

	[Fact]
	public void Result_CountsUp_RetryPlaysAgain_ShopOpensShop()
	{
		string output = PlayerRun.Run(Round + "screen\ndrag GUI_Result_Retry 200\nwait 0.5\nscreen\nclick GUI_Result_Retry\nwait 0.7\nscreen\nclick GUI_Game_GaugeAngle\nwait 1\nclick GUI_Game_GaugePower\nwait 20\nscreen\nclick GUI_Result_Shop\nwait 1\nscreen", "--seed", "1");
		Assert.Contains("GUI_Result_Distance 425\n  GUI_Result_Exp 42\n  GUI_Result_Money 19\n  GUI_Result_Jewel 0\n", output);
		Assert.Contains("GUI_Rank_New_Frame Number=425m\n  GUI_Rank_New_Confirm", output);
		Assert.Contains("GUI_Result_Shop\n  GUI_Result_Retry\n  GUI_Guide_Shop", output);
		// A press on Retry dragged off before release cancels: the finished round stays.
		Assert.Contains("GUI_Guide_Shop\n  audio: music 1 sound 1\nsound: snd_ui_click_down (volume 1)\nsound: snd_ui_click_up (volume 1)\nscreen: Game\n  GUI_Game_Distance 425m", output);
		Assert.Contains("screen: Game\n  GUI_Game_GaugeAngle [needle indicator]\n  GUI_Game_Distance 0m", output);
		// The second round beats no record: Shop and Retry come straight after the counters.
		Assert.Contains("GUI_Result_Distance 126\n  GUI_Result_Exp 12\n  GUI_Result_Money 4\n  GUI_Result_Jewel 0\n  GUI_Result_Progress 26 bar=48%\n  GUI_Result_Shop", output);
		Assert.StartsWith("screen: Shop\n  GUI_Shop_Level 2 bar=48%\n  GUI_Shop_Coin 1023", Last(output));
		Assert.Contains("You have 3 stat points", Last(output));
	}

	[Fact]
	public void Result_ExpPastNextExpCarriesIntoTheNextLevel()
	{
		// Level 1 needs 30; the run gives 42: one level-up, 12 carried into level 2 (needs 50).
		string output = PlayerRun.Run(Round, "--seed", "1");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "snd_level_up"));
		Assert.Contains("GUI_Result_Exp 42\n", output);
		Assert.Contains("GUI_Result_Progress 38 ", output);
	}
}
