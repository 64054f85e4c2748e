/*
 * Sets states and levels by hand on a started game, then calls game methods directly to pin down
 * each rule. The rules covered are when Attack and Mix accept a target, how SetNextAttackFood
 * advances the food queue, when ShowVideoReward sets its flag, how Book steps past last-form pages
 * not yet reached, and which digit texture GuiUtilsNum returns for each place.
 */
using UnityEngine;
using Xunit;
using static Game;
using S = Norvezo.STATE;

// The rules that the jobs rest on: NorvezoMain's attack, meal and food queue, the reward video's conditions,
// the book's pages around the last forms, GuiUtilsNum's digits.
public class RulesTests
{
	[Fact]
	public void AttackTakesAStandingFoodWhenFreeAndQueuesEachOtherFoodOnce()
	{
		var g = new Game().Save(Foods()).Start("--help");
		var main = g.norvezo;
		Norvezo a = g.am.foods[0], b = g.am.foods[1], c = g.am.foods[2];
		main.state = S.MOVE;
		// A food that is DOWN or in DAMAGE is refused even when the main alpaca is free.
		foreach (var refused in new[] { S.DOWN, S.DAMAGE })
		{
			a.state = refused;
			Assert.False(main.Attack(a));
		}
		a.state = b.state = c.state = S.MOVE;
		// A moving food is refused while the main alpaca is mixing or levelling up.
		foreach (var busy in new[] { S.MIX, S.LEVEL_UP })
		{
			main.state = busy;
			Assert.False(main.Attack(a));
		}
		main.state = S.MOVE;
		// The first accepted food becomes current_food, and later ones fill next_food from index
		// 0. A second attack on b is refused, so each food is queued only once.
		Assert.True(main.Attack(a));
		Assert.Equal(S.ATTACK, main.state);
		Assert.Same(a, main.current_food);
		Assert.True(main.Attack(b));
		Assert.False(main.Attack(b));
		Assert.True(main.Attack(c));
		Assert.Equal(new[] { b, c, null }, main.next_food[..3]);

		// Each call moves the queue head into current_food and sets the target to its position.
		// After b and c have been taken, the third call leaves current_food null.
		main.SetNextAttackFood();
		Assert.Same(b, main.current_food);
		Assert.Equal(b.transform.position, main.target);
		Assert.Equal(new[] { c, null }, main.next_food[..2]);
		main.SetNextAttackFood();
		main.SetNextAttackFood();
		Assert.Null(main.current_food);
	}

	[Fact]
	public void MixWaitsForTheAttackAndEatsFoodAlpacasOnlyBelowLevel8()
	{
		var g = new Game().Save(Foods()).Start("--help");
		var main = g.norvezo;
		var food = g.am.foods[0];
		food.state = S.DOWN;
		main.state = S.ATTACK;
		// Mix is refused while an attack is running, and also at any level from 8 to 10.
		Assert.False(main.Mix(food));
		main.state = S.MOVE;
		foreach (int level in new[] { 8, 9, 10 })
		{
			main.level = level;
			Assert.False(main.Mix(food));
		}
		main.level = 7;
		Assert.True(main.Mix(food));
		Assert.Equal(S.MIX, main.state);
		Assert.Same(food, main.current_food);
	}

	[Fact]
	public void RewardVideoLoadsOnlyWhenNothingCanBeEatenAndNotAtTheFirstLevel()
	{
		var g = new Game().Save(Foods(0)).Start("--help");
		g.Until(() => g.am.food_state[0] == FOOD_STATE.ENABLE);
		g.norvezo.level = 2;
		// With food 0 still edible, no reward is offered. Once that food is stopped, level 0 still
		// gets no reward, while level 2 sets check_reward and shows the icon.
		g.am.ShowVideoReward();
		Assert.False(g.am.check_reward);
		g.am.foods[0].Stop();
		g.norvezo.level = 0;
		g.am.ShowVideoReward();
		Assert.False(g.am.check_reward);
		g.norvezo.level = 2;
		g.am.ShowVideoReward();
		Assert.True(g.am.check_reward);
		Assert.True(g.main.reward_icon_enabled);
		// Raising Data.level to 7 hides the reward icon by the next frame.
		Data.level = 7;
		g.Frames(1);
		Assert.False(g.main.reward_icon_enabled);
	}

	/// <summary>
	/// Each helper sets the page, turns it once and returns the page that results.
	/// </summary>
	static int Next(Book book, int page) { book.page = page; book.GetNextPage(); return book.page; }
	static int Prev(Book book, int page) { book.page = page; book.GetPrevPage(); return book.page; }

	[Fact]
	public void BookPagesSkipTheLastFormsNotReached()
	{
		new Game().Rules();
		var book = new GameObject("Book").AddComponent<Book>();
		// With no last form reached, Next from page 10 stays on 10, while inner pages step by one.
		Assert.Equal(10, Next(book, 10));
		Assert.Equal(5, Next(book, 4));
		Assert.Equal(3, Prev(book, 4));

		// Past page 10 the order is LAST_GOD, then LAST_CHAOS, then LAST_NORVEZO, and a page is
		// skipped when its form is not YES. For example, with only god and norvezo reached, Next
		// from LAST_GOD jumps to LAST_NORVEZO.
		Data.last_norvezo = Data.YES;
		Assert.Equal(Data.LAST_NORVEZO, Next(book, 10));
		Assert.Equal(10, Prev(book, Data.LAST_NORVEZO));

		Data.last_chaos = Data.YES;
		Assert.Equal(Data.LAST_CHAOS, Next(book, 10));
		Assert.Equal(Data.LAST_NORVEZO, Next(book, Data.LAST_CHAOS));
		Assert.Equal(Data.LAST_CHAOS, Prev(book, Data.LAST_NORVEZO));
		Assert.Equal(10, Prev(book, Data.LAST_CHAOS));

		Data.last_god = Data.YES;
		Assert.Equal(Data.LAST_GOD, Next(book, 10));
		Assert.Equal(Data.LAST_CHAOS, Next(book, Data.LAST_GOD));
		Assert.Equal(Data.LAST_GOD, Prev(book, Data.LAST_CHAOS));
		Assert.Equal(10, Prev(book, Data.LAST_GOD));
		Data.last_chaos = Data.NO;
		Assert.Equal(Data.LAST_NORVEZO, Next(book, Data.LAST_GOD));
		Assert.Equal(Data.LAST_GOD, Prev(book, Data.LAST_NORVEZO));
	}

	[Fact]
	public void NumbersDrawOnlyTheirDigitsInTheChosenColourWithTheMaximumAfterASlash()
	{
		new Game().Start("--help");
		// Place 1 is the ones digit. A place beyond the number's own digits returns null, as 7
		// does at places 2 and 3, while 0 at place 1 still draws a zero. Likewise 105 gives 1 at
		// place 3 and 0 at place 2.
		var num = new GuiUtilsNum(3, 0, 0, 10, 10, 999);
		Assert.Null(num.GetNumberTexture(7, 3));
		Assert.Null(num.GetNumberTexture(7, 2));
		Assert.Same(Textures.num[7], num.GetNumberTexture(7, 1));
		Assert.Same(Textures.num[1], num.GetNumberTexture(105, 3));
		Assert.Same(Textures.num[0], num.GetNumberTexture(105, 2));
		Assert.Same(Textures.num[0], num.GetNumberTexture(0, 1));
		Assert.Same(Textures.num[2], new GuiUtilsNum(4, 0, 0, 10, 10, 9999).GetNumberTexture(2468, 4));
		// WhiteEnable switches to the num_w textures; WhiteLineEnable switches to album_num, which
		// are loaded by StartAlbum.
		num.WhiteEnable();
		Assert.Same(Textures.num_w[5], num.GetNumberTexture(5, 1));
		var line = new GuiUtilsNum(2, 0, 0, 10, 10, 99);
		line.WhiteLineEnable();
		Textures.StartAlbum();
		Assert.Same(Textures.album_num[4], line.GetNumberTexture(42, 2));

		// With a maximum of 40, the gauge number draws 7, then a slash, then 4 and 0, and the
		// slash's left edge is at 20.
		var gauge = new GuiUtilsNum(2, 0, 0, 10, 10, 40, 10);
		gauge.SetNumber(7, true);
		int before = UnityStandIn.Player.Draws.Count;
		gauge.Draw(false);
		Assert.Equal(new[] { "img/a_number/num_7", "img/a_number/slash", "img/a_number/num_4", "img/a_number/num_0" },
			System.Linq.Enumerable.Select(System.Linq.Enumerable.Skip(UnityStandIn.Player.Draws, before), d => d.texture.name));
		Assert.Equal(20, UnityStandIn.Player.Draws[before + 1].rect.xMin);
	}
}
