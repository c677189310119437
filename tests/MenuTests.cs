/*
 * Checks the menu scene, its saved values in PlayerPrefs and the loading scene, through Play
 * commands and direct calls on MainMenu_script. Saves are written before the Menu level is
 * reloaded, so the scene reads them as it starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void menu_opens_with_the_saved_money_and_its_buttons_switch_screens()
	{
		start("Menu");
		PlayerPrefs.SetInt("money", 120);
		Application.LoadLevel("Menu");
		// The wait lets the reloaded scene start before its money text is read.
		run("wait 0.1");
		Assert.Equal("120", get<Text>("money_txt").text);
		Assert.True(find("play_menu").activeSelf);
		run("tap MainMenu start_btn");
		Assert.True(find("menu_off").activeSelf);
		run("tap MainMenu setting_btn");
		Assert.True(find("setting_menu").activeSelf);
		// setting_btn toggles, so a second press returns to menu_off.
		run("tap MainMenu setting_btn");
		Assert.True(find("menu_off").activeSelf);
		run("tap MainMenu shop_btn");
		Assert.True(find("shop_menu").activeSelf);
		run("tap MainMenu back_btn");
		Assert.False(find("shop_menu").activeSelf);
		Assert.True(find("menu_off").activeSelf);
	}

	[Fact]
	public void new_game_wipes_the_saves_and_shows_one_interstitial_per_visit_to_the_menu()
	{
		start("Menu");
		PlayerPrefs.SetInt("money", 500);
		PlayerPrefs.SetInt("car3", 1);
		Application.LoadLevel("Menu");
		run("wait 0.1");
		MainMenu_script menu = get<MainMenu_script>("MainMenu");
		// Two new_game calls and a save_game in one visit still give exactly one interstitial, and
		// the saves stay wiped.
		menu.new_game();
		menu.new_game();
		menu.DS.save_game();
		Assert.Equal(1, count(run("wait 0.1"), "[ads] interstitial shown"));
		Assert.Equal("loadlvls", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		// Reloading the menu starts a new visit, so the next new_game shows an interstitial again.
		Application.LoadLevel("Menu");
		Assert.Equal(1, count(run("wait 0.1", "tap MainMenu new_game"), "[ads] interstitial shown"));
	}

	[Fact]
	public void continue_keeps_the_saves()
	{
		start("Menu");
		PlayerPrefs.SetInt("money", 300);
		run("tap MainMenu continue_game");
		Assert.Equal("loadlvls", Application.loadedLevelName);
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void more_games_opens_the_link()
	{
		// The log records the opened more-games address as a [url] line.
		Assert.Contains("[url] https://example.com/more-games", start("Menu", "tap MainMenu more_btn"));
	}

	[Fact]
	public void the_loading_bar_runs_down_then_gameplay_loads()
	{
		start("loadlvls", "wait 5");
		// After five seconds the bar sits between 140 and 150 on x; after fifteen seconds in all,
		// Gameplay has loaded.
		Assert.InRange(at("loading_bar").x, 140, 150);
		run("wait 10");
		Assert.Equal("Gameplay", Application.loadedLevelName);
	}
}
