/*
 * Plays the example host end to end, one fresh child process per PlayerRun.Run, with scripted
 * wait, click, drag and screen commands. The tests check the scene, screen, sound and audio lines
 * the host prints, and for saves the iPhone data.xml. Runs that need saved stats or an equipped
 * weapon start from PlayerRun.IPhone, which buys and equips the Wooden Mace and then rewrites
 * parts of the save text. Expected blocks are joined with newlines, so they also check the order
 * of elements and events.
 */
using System.IO;
using Xunit;

public class PlayerTests
{
	const string ToShop = PlayerRun.ToShop;
	/// <summary>
	/// Opens the weapon tab and presses the shop button twice, first to buy and then to equip, as
	/// Weapons_BuyAndEquipWoodenMace shows.
	/// </summary>
	const string Equip = "click GUI_Shop_Weapon\nclick GUI_Shop_Button\nclick GUI_Shop_Button\nwait 0.5\n";
	/// <summary>
	/// The stats text in the fresh save; the tests swap it to set saved stats and unspent points
	/// (Stat).
	/// </summary>
	const string Stats0 = "Pow=\"0\" Con=\"0\" Rag=\"0\" Stat=\"0\"";

	[Fact]
	public void Boot_ShowsLogoThenTitle()
	{
		string output = PlayerRun.Run("wait 0.5\nscreen\nwait 3.5\nscreen");
		Assert.Contains("scene: Intro\nscene: Root (additive)\nscreen: Intro\n  GUI_Intro_Logo (fade_in)", output);
		Assert.Contains("scene: Title", output);
		Assert.Contains("screen: Title\n  GUI_Intro_Start\n  GUI_Intro_Rank\n  GUI_Intro_Option", output);
	}

	[Fact]
	public void TitleStart_OpensShop()
	{
		string output = PlayerRun.Run(ToShop + "screen");
		Assert.Contains("screen: Shop\n  GUI_Shop_Level 1 bar=0%\n  GUI_Shop_Coin 1000", output);
		Assert.Contains("GUI_Shop_Stat [selected]", output);
	}

	[Fact]
	public void Stats_PlusMinusConfirm_SavesHero()
	{
		string[] args = PlayerRun.IPhone(Stats0, "Pow=\"0\" Con=\"0\" Rag=\"0\" Stat=\"2\"");
		// With two points, POW+1, CON+1 then CON-1 and RAG+1 spend both, so the confirmed save
		// holds Pow 1, Rag 1, Stat 0.
		string output = PlayerRun.Run(ToShop + "click GUI_Stat_POW_Plus\nclick GUI_Stat_CON_Plus\nclick GUI_Stat_CON_Minus\nclick GUI_Stat_RAG_Plus\nscreen\nclick GUI_Stat_Button\nwait 0.5", args);
		Assert.Contains("GUI_Stat_POW value=1", output);
		Assert.Contains("GUI_Stat_CON value=0", output);
		Assert.Contains("You have 0 stat points", output);
		Assert.Contains("Pow=\"1\" Con=\"0\" Rag=\"1\" Stat=\"0\"", File.ReadAllText(PlayerRun.SaveFile(args)));
	}

	[Fact]
	public void Stats_StayBetweenSavedValueAndUnspentPoints()
	{
		string[] args = PlayerRun.IPhone(Stats0, "Pow=\"2\" Con=\"0\" Rag=\"0\" Stat=\"1\"");
		// Saved POW 2 and one point: minus cannot go below the saved 2, two pluses stop at 3 once
		// the point is spent, and CON+ then does nothing. The trailing space keeps "value=2" from
		// also matching a longer number.
		string output = PlayerRun.Run(ToShop + "click GUI_Stat_POW_Minus\nscreen\nclick GUI_Stat_POW_Plus\nclick GUI_Stat_POW_Plus\nclick GUI_Stat_CON_Plus\nscreen", args);
		Assert.Contains("GUI_Stat_POW value=2 ", output);
		Assert.Contains("You have 1 stat points", output);
		Assert.Contains("GUI_Stat_POW value=3 ", output);
		Assert.Contains("GUI_Stat_CON value=0 ", output);
		Assert.Contains("You have 0 stat points", output);
	}

	[Fact]
	public void Weapons_BuyAndEquipWoodenMace()
	{
		string output = PlayerRun.Run(ToShop + "click GUI_Shop_Weapon\ndrag GUI_Shop_Cursor -120\nwait 0.5\nscreen\ndrag GUI_Shop_Cursor 120\nwait 0.5\nclick GUI_Shop_Button\nscreen\nclick GUI_Shop_Button\nwait 0.5\nscreen");
		Assert.Contains("gui: Mace | POW(+10)", output);
		// After the first button press the second weapon shows sold and the button offers equip;
		// the second press marks it equiped.
		Assert.Contains("GUI_Shop_Cursor red_price3=2000 red_price4=8000 [icon2 sold2 icon3 icon4]\n  GUI_Shop_Button [frame equip]", output);
		Assert.Contains("[icon2 equiped2 icon3 icon4]", output);
		Assert.Contains("GUI_Shop_Retry", output);
	}

	[Fact]
	public void Weapons_BuyWithTooLittleMoneyIsRefused()
	{
		// The price shown is 2000 against 1000 coins: it is marked red, the coins are unchanged
		// and the button still offers buy.
		string output = PlayerRun.Run(ToShop + "click GUI_Shop_Weapon\ndrag GUI_Shop_Cursor -120\nwait 0.5\nclick GUI_Shop_Button\nwait 0.5\nscreen");
		Assert.Contains("GUI_Shop_Coin 1000", output);
		Assert.Contains("red_price2=2000", output);
		Assert.Contains("GUI_Shop_Button [frame buy]", output);
	}

	[Fact]
	public void ItemsTab_IsSelected()
	{
		string output = PlayerRun.Run(ToShop + "click GUI_Shop_Item\nwait 1\nscreen");
		Assert.Contains("GUI_Shop_Stat [normal]\n  GUI_Shop_Weapon [normal]\n  GUI_Shop_Item [selected]\n  GUI_Shop_Back", output);
	}

	[Fact]
	public void Options_SlidersSetVolumes_BackReturnsToTab()
	{
		// From full volume, dragging music by -70 gives 50% and sound by -35 gives 75%, the same
		// 1.4 units per percent.
		string output = PlayerRun.Run(ToShop + "click GUI_Shop_Weapon\nclick GUI_Shop_Option\ndrag GUI_Option_Music -70\ndrag GUI_Option_Sound -35\nscreen\nclick GUI_Option_Back\nwait 1\nscreen");
		Assert.Contains("GUI_Option_Music volumn=50%\n  GUI_Option_Sound volumn=75%\n  audio: music 0.5 sound 0.75", output);
		Assert.Contains("sound: snd_ui_click_up (volume 0.75)", output);
		// Only the last screen dump is searched, so the Weapon tab must be selected again after
		// Back.
		Assert.Contains("GUI_Shop_Weapon [selected]", output.Substring(output.LastIndexOf("screen:")));
	}

	[Fact]
	public void GetMore_GivesPressFeedbackOnly()
	{
		string output = PlayerRun.Run(ToShop + "click GUI_Shop_GetMore\nscreen");
		// Nothing but the two click sounds comes between the scene line and the next screen.
		Assert.Contains("scene: Shop\nsound: snd_ui_click_down (volume 1)\nsound: snd_ui_click_up (volume 1)\nscreen: Shop\n  GUI_Shop_Level", output);
	}

	[Fact]
	public void Retry_LoadsGame()
	{
		string output = PlayerRun.Run(ToShop + Equip + "click GUI_Shop_Retry\nwait 1\nscreen");
		Assert.Contains("music: stop\nscene: Game", output);
		Assert.Contains("screen: Game", output);
	}

	[Fact]
	public void IPhone_SaveIsReadAtNextStart()
	{
		// No replacement pairs, so the save stays as the first run wrote it; Equiped="1" shows the
		// equip was saved, and the second run with the same folder reads it back.
		string[] args = PlayerRun.IPhone();
		Assert.Contains("Equiped=\"1\"", File.ReadAllText(PlayerRun.SaveFile(args)));
		string output = PlayerRun.Run(ToShop + "screen\nclick GUI_Shop_Weapon\nscreen", args);
		Assert.Contains("GUI_Shop_Retry", output);
		Assert.Contains("[icon2 equiped2 icon3 icon4]", output);
	}
}
