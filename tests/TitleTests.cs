using System.IO;
using UnityEngine;
using Xunit;

// The title, its links, the weapon screen, and the back key.
public class TitleTests
{
	[Fact]
	public void TitleShowsArtButtonsBannerAndTheSavedBestTime()
	{
		Play.Start(".CLEARED_RECORD\t42.195\n");
		// The promoted icon may be any of three; the saved 42.195 is drawn digit by digit after
		// the buttons.
		Assert.Matches("^title title_record title_start prom_icon_[0-2] title_weapon title_appc title_self num_4 num_2 num_dot num_1 num_9 num_5$", Play.Drawn());
		Assert.Contains("WebMediator.Show", Play.console.ToString());

		Play.Start();
		// With no saved record no digits are drawn.
		Assert.DoesNotContain("num_", Play.Drawn());
	}

	[Fact]
	public void TitleLinksOpenThePromotedAppTheAdWallAndTheMakersApps()
	{
		Play.Start();
		Play.Tap("prom_icon_" + Data.prom_icon);
		Assert.EndsWith("OpenURL: " + Data.GetPromLink(Data.prom_icon) + "\n", Play.console.ToString());
		Play.Tap("title_appc");
		Assert.EndsWith("WebMediator.ShowAppC\n", Play.console.ToString());
		Play.Tap("title_self");
		Assert.EndsWith("OpenURL: market://search?q=pub:MIVERA\n", Play.console.ToString());
		string before = Play.console.ToString();
		// A tap on no button must print nothing at all.
		Play.Run("tap 600 150");
		Assert.Equal(before, Play.console.ToString());
	}

	[Fact]
	public void WeaponScreenShowsLevelRemainderAndPagesUpToTheLevel()
	{
		Play.Start(".TOTAL_ALIEN\t4500\n");
		Play.Tap("title_weapon");
		// The remainder's digits are drawn from the right.
		Assert.Equal("weapon_title weapon_desc_0 b_next b_back weapon_level_back num_3 weapon_nlevel_back num_0 num_0 num_5 num_4", Play.Drawn());
		// Three taps reach page 3, the last one level 3 opens, so there is no b_next.
		for (int page = 1; page <= 3; page++) Play.Tap("b_next");
		Assert.StartsWith("weapon_title weapon_desc_3 b_prev b_back", Play.Drawn());
		Play.Tap("b_prev");
		Assert.StartsWith("weapon_title weapon_desc_2 b_prev b_next", Play.Drawn());
		Play.Tap("b_back");
		Assert.StartsWith("title ", Play.Drawn());
		Assert.EndsWith("WebMediator.Show\n", Play.console.ToString());

		Play.Start();
		Play.Tap("title_weapon");
		// At 0 the level is 1 with 1000 to go, drawn from the right as 0 0 0 1.
		Assert.EndsWith("num_1 weapon_nlevel_back num_0 num_0 num_0 num_1", Play.Drawn());
		Play.Tap("b_next");
		Assert.StartsWith("weapon_title weapon_desc_1 b_prev b_back", Play.Drawn());
	}

	[Fact]
	public void BackKeyLeavesRoundAndWeaponScreenForTheTitleAndQuitsFromIt()
	{
		Play.Start();
		Play.Tap("title_start");
		Play.Run("tap 300 300", "back");
		Assert.StartsWith("title ", Play.Drawn());
		Play.Tap("title_weapon");
		Play.Run("back");
		Assert.StartsWith("title ", Play.Drawn());
		Assert.False(Player.quit);
		Play.Run("back");
		Assert.True(Player.quit);
		// Reading the help page once is kept in the prefs file.
		Assert.Contains(".HELP_READ\t1", File.ReadAllText(Play.prefs_path));
	}
}
