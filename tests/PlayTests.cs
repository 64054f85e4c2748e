/*
 * Each test seeds saved prefs with Save, starts the game, then runs frames with Until, Frames or
 * Wait while tapping or feeding objects, and checks static Data fields, GuiResources numbers,
 * saved prefs and drawn textures. The Data and GuiResources fields are static and are read after
 * play, so each assertion depends on the frames that ran before it. Fallen seeds a level-10 save
 * where the goddess is enabled with zero HP, and the final-choice, chaos and ending tests all
 * start from it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// Jobs 3 to 10: feed, level up, gods, angels and the goddess, the final choice, the chaos stage, the ending.
public class PlayTests
{
	[Fact]
	public void FeedKnocksDownEatsRaisesTheGaugeAndTheFoodComesBackAfterItsCharge()
	{
		// The tests here start with --help; StartTests shows that such a start has the game
		// running, while a plain first Start opens the help pages and pauses play.
		var g = new Game().Save(Foods()).Start("--help");
		var food = g.am.foods[0];
		// RulesTests shows that Attack refuses a food that is DOWN or in DAMAGE, so waiting for
		// MOVE makes the tap start an attack.
		g.Until(() => food.state == Norvezo.STATE.MOVE);
		g.Tap(food);
		Assert.Equal(Norvezo.STATE.ATTACK, g.norvezo.state);
		float y = 0;
		// The height is recorded on every frame until the food is DOWN, so y holds the last height
		// before the drop, and the drop must measure 0.45 to 0.5.
		g.Until(() => { if (food.state == Norvezo.STATE.DOWN) return true; y = food.transform.position.y; return false; });
		Assert.InRange(y - food.transform.position.y, 0.45f, 0.5f);
		Assert.Equal(FOOD_STATE.DOWN, g.am.food_state[0]);
		g.Eat(food);
		g.Until(() => g.am.food_state[0] == FOOD_STATE.CHARGE);
		Assert.Equal(Data.NORVEZO_EXP, Data.exp);
		Assert.Equal(Data.NORVEZO_EXP, GuiResources.energy_num.next_number);
		Assert.Equal(FOOD_STATE.CHARGE, g.am.food_state[0]);
		// The charge time is saved as a string that must match the in-memory value exactly.
		Assert.Equal(g.am.food_time[0].ToString(), g.Pref(".FOOD_CHARGE_TIME_0"));
		Assert.False(food.renderer.enabled);

		// Moving the charge time back by its full limit makes the charge count as finished without
		// waiting. Two frames then let the food re-enable and run again.
		g.am.food_time[0] -= g.am.food_limit[0];
		g.Frames(2);
		Assert.Equal(FOOD_STATE.ENABLE, g.am.food_state[0]);
		Assert.True(food.renderer.enabled && food.running);
	}

	[Fact]
	public void LevelUpLoadsTheNewFormRestartsTheGaugeAndSavesTheLevel()
	{
		// Exp starts three short of LEVEL_EXP[6], so eating a single food crosses that threshold
		// and raises the level from 5 to 6.
		var g = new Game().Save(Foods()).Save((".NORVEZO_LEVEL", 5), (".NORVEZO_EXP", Data.LEVEL_EXP[6] - 3)).Start("--help");
		Assert.False(g.norvezo.speech.activeSelf);
		g.Eat(g.am.foods[0]);
		g.Until(() => g.norvezo.state == Norvezo.STATE.LEVEL_UP);
		g.Until(() => g.norvezo.state != Norvezo.STATE.LEVEL_UP);
		Assert.Equal(6, Data.level);
		Assert.Equal(6, g.norvezo.level);
		Assert.Equal("6", g.Pref(".NORVEZO_LEVEL"));
		// Texture folders sit one above the level: level 6 loads a_norvezo_7, and level 8 loads
		// a_norvezo_9 further down.
		Assert.StartsWith("img/a_norvezo_7/", g.norvezo.renderer.material.mainTexture.name);
		Assert.Equal(0, GuiResources.energy_num.next_number);
		Assert.Equal(Data.LEVEL_EXP[7], GuiResources.energy_num.MAX);
		Assert.True(g.norvezo.speech.activeSelf);
		g.Frames(1);
		// One frame after the level-up, the speech bubble sits one unit in front of the alpaca on
		// z.
		Assert.Equal(g.norvezo.GetZ() - 1, g.norvezo.speech.transform.position.z, 3);
		Assert.Equal(g.norvezo.GetZ(), g.norvezo.transform.position.z, 3);
	}

	[Fact]
	public void AtLevel7TheGodsAppearAndHitTheMainAlpacaUntilItBecomesLevel8()
	{
		// A separate level-7 game with no saved food checks which texture the stay animation shows
		// at stay count 41.
		var crab = new Game().Save((".NORVEZO_LEVEL", 7)).Start("--help");
		crab.Until(() => crab.norvezo.state == Norvezo.STATE.STAY && crab.norvezo.stay_count == 41);
		Assert.Same(Textures.norvezo_stay_1, crab.norvezo.renderer.material.mainTexture);

		var g = new Game().Save(Foods()).Save((".NORVEZO_LEVEL", 7), (".NORVEZO_EXP", 597)).Start("--help");
		g.Eat(g.am.foods[0]);
		// At level 7 a meal does not raise the level; it starts the level_8_plus count at 1
		// instead.
		g.Until(() => Data.level_8_plus == 1);
		Assert.Equal(7, Data.level);
		Assert.Equal(1, Data.level_8_plus);
		var gods = g.am.norvezo_god;
		g.Until(() => gods[0].touch_enable && gods[1].touch_enable && g.norvezo.gameObject.layer == 0);
		Assert.True(gods[0].chime);
		// Each tap on the main alpaca sends a god to attack and raises level_8_plus by one, up to
		// 5. Between hits the test waits for every god to stop and for the main alpaca to return
		// to NONE, so that the next tap counts. It skips that wait after the fifth hit, because
		// the level-up follows.
		for (int hit = 2; hit <= 5; hit++)
		{
			g.Tap(g.norvezo);
			Assert.Contains(gods, god => god.state == Norvezo.STATE.ATTACK);
			g.Until(() => Data.level_8_plus == hit);
			if (hit < 5) g.Until(() => gods.All(god => god.state != Norvezo.STATE.ATTACK) && g.norvezo.state == Norvezo.STATE.NONE);
		}
		g.Until(() => Data.level == 8 && g.norvezo.state == Norvezo.STATE.LEVEL_UP);
		g.Until(() => g.norvezo.state != Norvezo.STATE.LEVEL_UP);
		Assert.StartsWith("img/a_norvezo_9/", g.norvezo.renderer.material.mainTexture.name);
	}

	[Fact]
	public void AtLevel8TheGodsAreEatenAndRechargeAndAt9TheAngelsReplaceTheFood()
	{
		var g = new Game().Save(Foods()).Save(Ready("GOD", 2, 0, 1)).Save((".NORVEZO_LEVEL", 8), (".NORVEZO_EXP", 570), (".LEVEL_8_PLUS", 5)).Start("--help");
		var god = g.am.norvezo_god[0];
		g.Until(() => g.am.god_state[0] == FOOD_STATE.ENABLE && god.state == Norvezo.STATE.MOVE);
		g.Tap(god);
		g.Until(() => g.am.god_state[0] == FOOD_STATE.CHARGE);
		// Eating a god adds GOD_EXP to the seeded 570, and the god then hides while it charges.
		Assert.Equal(570 + Data.GOD_EXP, Data.exp);
		Assert.False(god.renderer.enabled);
		g.Until(() => g.norvezo.state == Norvezo.STATE.MOVE && g.am.foods[0].state == Norvezo.STATE.MOVE);
		g.Tap(g.am.foods[0]);
		g.Until(() => g.am.food_state[0] == FOOD_STATE.DOWN);
		// The god's charge is forced to end while food 0 is down; on that frame the god re-enables
		// and down_count[0] rises by one.
		g.am.god_time[0] -= g.am.god_limit[0];
		int down = g.am.down_count[0];
		g.Frames(1);
		Assert.Equal(FOOD_STATE.ENABLE, g.am.god_state[0]);
		Assert.Equal(down + 1, g.am.down_count[0]);

		g.Until(() => g.norvezo.state == Norvezo.STATE.MOVE && g.am.norvezo_god[1].state == Norvezo.STATE.MOVE);
		g.Tap(g.am.norvezo_god[1]);
		g.Until(() => Data.level == 9 && g.norvezo.state != Norvezo.STATE.LEVEL_UP);
		Assert.All(g.am.norvezo_angel, angel => Assert.True(angel.gameObject.activeSelf));
		// From level 9 on, the angels are active and the foods from index 2 onward stay hidden.
		Assert.All(g.am.foods.Skip(2), food => Assert.False(food.renderer.enabled));
	}

	[Fact]
	public void AtLevel10AngelsFillThePowerThatCallsTheGoddessWhosePowerBeamsBringHerDown()
	{
		var g = new Game().Save(Foods()).Save(Ready("ANGEL", 6, 0)).Save((".NORVEZO_LEVEL", 10), (".POWER", 55), (".GOD_HP", 30)).Start("--help");
		// Both gauges are scaled by the seeded values: power 55 of 60 gives 11/12 of LIMIT_WIDTH,
		// and god HP 30 of 300 gives 1/10.
		Assert.Equal(GuiResources.power_gauge.LIMIT_WIDTH * 55 / 60, GuiResources.power_gauge.rect_gauge.width, 2);
		Assert.Equal(GuiResources.god_gauge.LIMIT_WIDTH * 30 / 300, GuiResources.god_gauge.rect_gauge.width, 2);
		// A single angel lifts power from 55 to POWER_MAX, which enables the goddess and makes her
		// appear.
		g.Eat(g.am.norvezo_angel[0]);
		g.Until(() => Data.power == Data.POWER_MAX);
		Assert.Equal(Data.YES, Data.god_enable);
		Assert.True(g.am.godness.appear);
		g.Until(() => g.am.godness.state == Norvezo.STATE.MOVE);
		Assert.True(g.Drawn("img/a_gauge/god_gauge_front"));
		g.Until(() => g.norvezo.beam.isPlaying && g.am.godness.beam.isPlaying);
		// The test waits out the DAMAGE state before the tap on the goddess.
		g.Until(() => g.norvezo.state != Norvezo.STATE.DAMAGE);

		g.Tap(g.am.godness);
		// The tap on the goddess spends all the power on a power beam and drains her HP from 30 to
		// 0. She then goes DOWN, the humans appear and the angels leave.
		g.Until(() => Data.god_hp == 0);
		Assert.Equal(0, Data.power);
		Assert.True(g.norvezo.power_beam.isPlaying);
		g.Until(() => g.am.godness.state == Norvezo.STATE.DOWN);
		Assert.All(g.am.human, human => Assert.True(human.gameObject.activeSelf));
		Assert.All(g.am.norvezo_angel, angel => Assert.False(angel.gameObject.activeSelf));
	}

	static Game Fallen() => new Game().Save(Foods()).Save((".NORVEZO_LEVEL", 10), (".GOD_ENABLE", 1), (".GOD_HP", 0));

	[Fact]
	public void FinalChoiceAsksNoCancelsAndYesTwiceMakesTheLastForm()
	{
		var g = Fallen().Start("--help");
		g.Until(() => g.am.godness.state == Norvezo.STATE.DOWN && g.norvezo.state == Norvezo.STATE.MOVE);
		// A tap on the fallen goddess opens the LAST_GOD query. No resets last_query to 0, and the
		// first Yes only keeps the query open; the second Yes commits the level.
		g.Tap(g.am.godness);
		Assert.Equal(Data.LAST_GOD, g.norvezo.last_query);
		Assert.True(g.Drawn("img/a_query/query_last_god"));
		g.Tap(GuiResources.last_query_no);
		Assert.Equal(0, g.norvezo.last_query);
		g.Tap(g.am.godness);
		g.Tap(GuiResources.last_query_yes);
		Assert.Equal(Data.LAST_GOD, g.norvezo.last_query);
		g.Tap(GuiResources.last_query_yes);
		g.Until(() => Data.level == Data.LAST_GOD);
		Assert.Equal(Data.YES, Data.last_god);
		Assert.Equal(Data.LAST_GOD.ToString(), g.Pref(".NORVEZO_LEVEL"));
		Assert.Equal("1", g.Pref(".LAST_GOD"));
	}

	[Fact]
	public void ChoosingAHumanLeadsToTheChaosStage()
	{
		var g = Fallen().Start("--help");
		// The human's charge is cleared so that it can be eaten at once. Eating a human asks for
		// LAST_CHAOS rather than LAST_GOD.
		g.am.human_time[0] -= g.am.human_limit[0];
		g.Eat(g.am.human[0]);
		g.Until(() => g.norvezo.last_query != 0);
		Assert.Equal(Data.LAST_CHAOS, g.norvezo.last_query);
		g.Tap(GuiResources.last_query_yes);
		g.Tap(GuiResources.last_query_yes);
		g.Until(() => Data.level == Data.LAST_CHAOS);
		Assert.Equal(Data.YES, Data.last_chaos);
		g.Until(() => NorvezoMain.last_chaos_count == NorvezoMain.LAST_CHAOS_MAX);
		Assert.Equal(-33, g.am.area_top_l.position.x, 3);
		// Once the chaos count is full, the number of NorvezoMain copies marked chaos_sub equals
		// LAST_CHAOS_MAX.
		Assert.Equal(NorvezoMain.LAST_CHAOS_MAX, UnityStandIn.Player.Objects.Count(o => o.GetComponent<NorvezoMain>() is NorvezoMain copy && copy.chaos_sub));
	}

	[Fact]
	public void EndingShowsEveryFormWithItsMessageThenQuits()
	{
		var g = Fallen().Start("--help");
		// At the fallen stage, eating ordinary food asks for LAST_NORVEZO.
		g.Eat(g.am.foods[0]);
		g.Until(() => g.norvezo.last_query != 0);
		Assert.Equal(Data.LAST_NORVEZO, g.norvezo.last_query);
		g.Tap(GuiResources.last_query_yes);
		g.Tap(GuiResources.last_query_yes);
		g.Until(() => g.main.ending.running);
		Assert.Equal(Data.LAST_NORVEZO, PlayerPrefs.GetInt(".NORVEZO_LEVEL"));
		var messages = new System.Collections.Generic.HashSet<string>();
		var forms = new System.Collections.Generic.HashSet<int>();
		// On each frame until the quit, with 200 as Until's limit, this collects the ending
		// message that is shown and the alpaca's current level.
		g.Until(() =>
		{
			if (g.main.ending.ending_str) messages.Add(Textures.ending_str.name);
			forms.Add(g.norvezo.level);
			return UnityStandIn.Player.Quit;
		}, 200);
		// Sorting by length before text puts ending_2 ahead of ending_10, so the twelve names
		// compare in numeric order from 1 to 12.
		Assert.Equal(Enumerable.Range(1, 12).Select(n => "img/a_ending/ending_" + n), messages.OrderBy(m => m.Length).ThenBy(m => m));
		// The ending must show every level from 0 to 10 and then LAST_NORVEZO.
		Assert.Equal(Enumerable.Range(0, 11).Append(Data.LAST_NORVEZO), forms.OrderBy(f => f));
	}
}
