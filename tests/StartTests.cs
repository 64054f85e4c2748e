/*
 * Covers the start, the help pages, a change of screen size and the console program. Each test
 * starts a game and checks the drawn HUD, the alpaca's movement and the saved prefs. A second
 * Start on the same Game resumes from what the first one saved. The last test redirects the
 * console streams, feeds text commands to Program.Main and reads the screen it prints.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1, 2 and 21: the start, the help pages, a change of screen size; and the example's commands.
public class StartTests
{
	[Fact]
	public void StartDrawsTheHudAndTheDescriptionAndTheAlpacaWalks_ASecondStartGoesOnFromTheSave()
	{
		var g = new Game().Start("--help");
		var from = g.norvezo.transform.position;
		g.Wait(2);
		foreach (var hud in new[] { "img/a_gauge/energy_str", "img/a_gauge/any_gauge_front", "img/a_number/slash", "img/a_number/num_3", "img/icon_status", "img/icon_vol_on", "img/twitter", "img/icon_giraffe", "img/game_desc" })
			Assert.True(g.Drawn(hud), hud);
		Assert.Equal(Norvezo.STATE.MOVE, g.norvezo.state);
		Assert.True(Vector3.Distance(from, g.norvezo.transform.position) > 0.5f);
		Assert.True(g.norvezo.renderer.enabled);
		Assert.True(g.main.bgm.audio.isPlaying);
		string charged = g.Pref(".FOOD_CHARGE_TIME_0");

		// The second start resumes from the save: exp 15 fills half of the energy gauge, and food
		// 0's charge time and CHARGE state are restored.
		g.Save((".NORVEZO_EXP", 15)).Start("--help");
		Assert.Equal(GuiResources.energy_gauge.LIMIT_WIDTH / 2, GuiResources.energy_gauge.rect_gauge.width, 2);
		g.Wait(1);
		// The game description is drawn only on the first start.
		Assert.False(g.Drawn("img/game_desc"));
		Assert.Equal(charged, g.am.food_time[0].ToString());
		Assert.Equal(FOOD_STATE.CHARGE, g.am.food_state[0]);
	}

	[Fact]
	public void HelpOpensOnTheFirstStartTurnsSevenPagesThenTheGameRuns()
	{
		var g = new Game().Start();
		Assert.True(g.Drawn("img/a_help/help_1"));
		Assert.False(g.main.running);
		// The test waits until the next button's count passes 1.8, at which point its alpha is
		// between 0 and 0.45.
		g.Until(() => GuiResources.help_next.count > 1.8f);
		Assert.InRange(UnityStandIn.Player.Draws.Single(d => d.texture == Textures.next).color.a, 0, 0.45f);
		for (int page = 2; page <= 7; page++)
		{
			g.Tap(GuiResources.help_next);
			Assert.True(g.Drawn("img/a_help/help_" + page));
		}
		// An eighth tap closes the help, saves HELP_ENABLED and lets the game run, so the second
		// start skips the help.
		g.Tap(GuiResources.help_next);
		Assert.False(g.Drawn("img/a_help/help_7"));
		Assert.True(g.main.running);
		Assert.Equal(GameHelp.HELP_ENABLED.ToString(), g.Pref(".HELP"));

		g.Start();
		Assert.DoesNotContain(UnityStandIn.Player.Draws, d => d.texture.name.StartsWith("img/a_help"));
		Assert.True(g.main.running);
	}

	[Fact]
	public void ResizeLaysTheGuiOutAgainAndClosesTheBook()
	{
		var g = new Game().Start("--help");
		g.Tap(GuiResources.icon_status);
		Assert.NotNull(g.main.book);
		UnityStandIn.Player.SetScreen(480, 720);
		g.Frames(2);
		Assert.Null(g.main.book);
		Assert.True(g.main.running);
		// At 480x720 the GUI scales by 0.75: the 90-wide icon becomes 67.5, so its left edge is at
		// 412.5, and the gauge becomes 133.5 wide.
		Assert.Equal(480 - 90 * 0.75f, GuiResources.icon_status.rect.xMin, 3);
		Assert.Equal(178 * 0.75f, GuiResources.energy_gauge.rect.width, 3);
		Assert.True(g.Drawn("img/icon_status"));
	}

	[Fact]
	public void TheExampleTakesCommandsAndPrintsTheScreen()
	{
		var g = new Game();
		var output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader("wait 0.5\nscreen\nquit\n"));
		Program.Main(new[] { "--data", g.data, "--size", "320x480" });
		string screen = output.ToString();
		Assert.Contains("gui img/a_help/help_1 ", screen);
		// At 320x480 the scale is 0.5: the icon is 45 wide and its left edge is at 320 - 45 = 275.
		Assert.Contains("gui img/icon_status 275 385 45 45", screen);
		Assert.Matches(@"object norvezo_main img/a_norvezo_1/norvezo_1_\w+ \d+ \d+ 58 58", screen);
	}
}
