/*
 * Drives the game through PlayerRun scripts of click, wait and screen commands and checks the
 * printed text: the title rank list and options, leaving the shop, and the music and sounds across
 * a round. Round reaches the shop, retries and plays one round to its result screen.
 */
using Xunit;

public class TitleTests
{
	const string ToShop = PlayerRun.ToShop;
	// Seed 1, the Wooden Mace equipped: a round of 339m (33 exp) to its result.
	const string Round = ToShop + "click GUI_Shop_Retry\nwait 1\nclick GUI_Game_Start\nwait 1\nclick GUI_Game_GaugeAngle\nwait 1.5\nclick GUI_Game_GaugePower\nwait 30\nscreen\n";

	[Fact]
	public void NewBest_IsSavedToTitleRankList()
	{
		// The same args go to both runs, so the second run's rank list shows what the first run's
		// confirm saved.
		string[] args = PlayerRun.IPhone("Score=\"0\"", "Score=\"300\"");
		string output = PlayerRun.Run(Round + "click GUI_Rank_New_Confirm\nwait 0.5\nscreen", args);
		Assert.Contains("GUI_Rank_New_Frame Number=339m\n  GUI_Rank_New_Confirm\n  audio: music 1 sound 1\n  gui: Guest", output);
		Assert.Contains("GUI_Result_Shop\n  GUI_Result_Retry", output);
		output = PlayerRun.Run("wait 4\nclick GUI_Intro_Rank\nwait 1\nscreen\nclick GUI_Rank_List_Back\nwait 1\nscreen", args);
		Assert.Contains("screen: Title\n  GUI_Rank_List_Frame Score0=339m\n  GUI_Rank_List_Back\n  text: 1. Guest", output);
		// Back from the rank list restores the three title buttons, and because the script ends on
		// screen, that dump is the end of the output.
		Assert.EndsWith("screen: Title\n  GUI_Intro_Start\n  GUI_Intro_Rank\n  GUI_Intro_Option\n  audio: music 1 sound 1\n", output);
	}

	[Fact]
	public void Option_OpensFromTitle_BackReturnsToMenu()
	{
		string output = PlayerRun.Run("wait 4\nclick GUI_Intro_Option\nwait 1\nscreen\nclick GUI_Option_Back\nwait 1\nscreen");
		Assert.Contains("screen: Title\n  GUI_Option_Frame\n  GUI_Option_Back\n  GUI_Option_Music volumn=100%\n  GUI_Option_Sound volumn=100%\n", output);
		Assert.EndsWith("screen: Title\n  GUI_Intro_Start\n  GUI_Intro_Rank\n  GUI_Intro_Option\n  audio: music 1 sound 1\n", output);
	}

	[Fact]
	public void ShopBack_ReturnsToTitle()
	{
		string output = PlayerRun.Run(ToShop + "click GUI_Shop_Back\nwait 1\nscreen");
		Assert.Contains("scene: Shop\nsound: snd_ui_click_down (volume 1)\nsound: snd_ui_click_up (volume 1)\nscene: Title\nscreen: Title\n  GUI_Intro_Start", output);
	}

	[Fact]
	public void Music_FollowsScenes_ResultLevelsUpWithoutNewBest()
	{
		// The given score of 400 is above the round's 339m, so the result has no new-rank frame,
		// while the assertions still expect snd_level_up right after snd_game_end.
		string output = PlayerRun.Run(Round, PlayerRun.IPhone("Exp=\"0\"", "Exp=\"20\"", "Score=\"0\"", "Score=\"400\""));
		Assert.Contains("scene: Title\nmusic: play bgm_shop (volume 1)", output);
		Assert.Contains("music: stop\nscene: Game\nmusic: play bgm_game (volume 1)", output);
		Assert.Contains("music: stop\nsound: snd_game_end (volume 1)\nmusic: play bgm_game (volume 1)\nsound: snd_level_up (volume 1)", output);
		Assert.Contains("GUI_Result_Shop\n  GUI_Result_Retry", output);
		Assert.DoesNotContain("GUI_Rank_New_Frame", output);
	}
}
