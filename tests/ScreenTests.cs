/*
 * Taps through the screens opened from the HUD icons and checks what is drawn, the flags and
 * numbers held by GuiResources and the main object, and what is saved or printed to output.
 * AllLastForms seeds a save at LAST_NORVEZO with all three last forms reached. LastFood leaves
 * nothing to eat, which is the condition for the reward video. The review, reward-query and retry
 * confirmations each need two taps: the first arms the choice and the second acts on it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// Jobs 11 to 19: book, album, coin, sound, review, giraffe, reward video, tweet, retry.
public class ScreenTests
{
	static Game AllLastForms() => new Game().Save((".NORVEZO_LEVEL", Data.LAST_NORVEZO), (".LAST_GOD", 1), (".LAST_CHAOS", 1), (".LAST_NORVEZO", 1));

	[Fact]
	public void BookOpensOnTheCurrentLevelMovesWithinReachedPagesSwitchesToTheRareBookAndCloses()
	{
		// The book opens on the current page, LAST_GOD, and shows the level number as page + 1.
		var g = new Game().Save((".NORVEZO_LEVEL", Data.LAST_GOD), (".LAST_GOD", 1)).Start("--help");
		g.Tap(GuiResources.icon_status);
		var book = g.main.book;
		Assert.False(g.main.running);
		Assert.Equal(Data.LAST_GOD, book.page);
		Assert.Equal(Data.LAST_GOD + 1, GuiResources.book_num_level.next_number);
		Assert.Equal(Data.LEVEL_H[Data.LAST_GOD], GuiResources.book_num_h.next_number);
		Assert.Equal(Data.LEVEL_W[Data.LAST_GOD], GuiResources.book_num_w.next_number);
		Assert.Equal("img/a_book/class_" + Data.LEVEL_CLASS[7], Textures.book_class.name);
		Assert.Equal(1, GuiResources.book_turn_num.next_number);
		Assert.True(g.Drawn("img/a_book/book_desc_12") && g.Drawn("img/a_book/book_final"));
		// With only LAST_GOD reached, Next stays on it, and Prev goes back to LEVEL_MAX - 1.
		g.Tap(GuiResources.book_b_next);
		Assert.Equal(Data.LAST_GOD, book.page);
		g.Tap(GuiResources.book_b_prev);
		Assert.Equal(Data.LEVEL_MAX - 1, book.page);
		g.Tap(GuiResources.book_b_next);
		Assert.Equal(Data.LAST_GOD, book.page);
		g.Tap(GuiResources.book_b_prev);
		g.Tap(GuiResources.book_to);
		Assert.Equal(1, book.book_type);
		Assert.True(g.Drawn("img/a_book/book_rare_class") && g.Drawn("img/a_book/book_desc_rare_1_cond"));
		// After RARE_MAX - 1 taps the rare book is on its last page. One more tap stays on that
		// page and, with the audio stopped beforehand, plays no sound.
		for (int page = 1; page < Data.RARE_MAX; page++) g.Tap(GuiResources.book_b_next);
		g.main.m.audio.Stop();
		g.Tap(GuiResources.book_b_next);
		Assert.Equal(Data.RARE_MAX - 1, book.page);
		Assert.False(g.main.m.audio.isPlaying);
		// Switching back to the normal book lands on LEVEL_MAX - 1, not on the page that was open
		// before.
		g.Tap(GuiResources.book_to);
		Assert.Equal(Data.LEVEL_MAX - 1, book.page);
		g.Tap(GuiResources.book_b_back);
		Assert.Null(g.main.book);
		Assert.True(g.main.running);
		Assert.True(g.Drawn("img/icon_status"));
	}

	[Fact]
	public void AlbumShowsUnlockedItemsAndTheCoinsTheNextNeedsAndOpensAnItemsPage()
	{
		var g = AllLastForms().Save((".ITEM_ENABLED_0", 1), (".COIN_COUNT", 3)).Start("--help");
		g.Tap(GuiResources.icon_album);
		Assert.NotNull(g.main.album);
		// A red channel of 1 marks item 1 as unlocked, and a red channel of 0 marks item 2 as
		// locked.
		Assert.Contains(UnityStandIn.Player.Draws, d => d.texture.name == "img/a_album/items/item_1_s" && d.color.r == 1);
		Assert.Contains(UnityStandIn.Player.Draws, d => d.texture.name == "img/a_album/items/item_2_s" && d.color.r == 0);
		Assert.True(g.Drawn("img/a_album/gui/album_need_coin") && g.Drawn("img/a_album/gui/album_item_none"));
		// The next item shows the 3 saved coins over the NEED_COIN_COUNT[1] it needs.
		Assert.Equal(3, GuiResources.album_nume_coin[1].next_number);
		Assert.Equal(Data.NEED_COIN_COUNT[1], GuiResources.album_deno_coin[1].next_number);
		g.Tap(GuiResources.album_items[1]);
		// A tap on the locked item 1 picks nothing up; item 0 opens its large page. The first back
		// returns to the list and the second closes the album.
		Assert.False(g.main.album.pickup);
		g.Tap(GuiResources.album_items[0]);
		Assert.True(g.Drawn("img/a_album/items/item_1_l") && g.Drawn("img/a_album/gui/album_item_desc_1"));
		g.Tap(GuiResources.album_b_back);
		Assert.True(g.Drawn("img/a_album/gui/album_bg_item_all"));
		g.Tap(GuiResources.album_b_back);
		Assert.Null(g.main.album);
		Assert.True(g.main.running);
	}

	[Fact]
	public void CoinAppearsAfterItsChargeSpinsAndATapCountsItAndUnlocksTheNextItem()
	{
		var g = AllLastForms().Save((".COIN_COUNT", 9), (".COIN_TOTAL_COUNT", 9)).Start("--help");
		var coin = GameObject.Find("Coin").GetComponent<Coin>();
		Assert.Equal(FOOD_STATE.CHARGE, coin.state);
		Assert.False(coin.renderer.enabled);
		// Clearing the coin's charge shows it, and three frames later it has turned on z.
		coin.time -= coin.limit;
		g.Frames(3);
		Assert.True(coin.renderer.enabled);
		Assert.NotEqual(0, coin.transform.localEulerAngles.z);
		g.Tap(coin);
		Assert.Equal(FOOD_STATE.CHARGE, coin.state);
		// The tap brings the total to 10 and unlocks item 0. The saved COIN_COUNT drops to 0 while
		// the total is kept.
		Assert.Equal(10, Data.coin_total_count);
		Assert.Equal(Data.YES, Data.item_enabled[0]);
		Assert.Equal("1", g.Pref(".ITEM_ENABLED_0"));
		Assert.Equal("0", g.Pref(".COIN_COUNT"));
	}

	[Fact]
	public void VolumeIconSwitchesTheSoundOffAndOnAndSavesIt()
	{
		var g = new Game().Start("--help");
		g.Tap(GuiResources.icon_volume);
		Assert.False(g.main.bgm.audio.isPlaying);
		Assert.Equal("img/icon_vol_off", Textures.icon_volume.name);
		Assert.Equal("1", g.Pref(".VOLUME_OFF"));
		// With the sound off, opening the book plays nothing on the main audio.
		g.Wait(1);
		g.Tap(GuiResources.icon_status);
		Assert.False(g.main.m.audio.isPlaying);
		g.Tap(GuiResources.book_b_back);
		g.Tap(GuiResources.icon_volume);
		Assert.True(g.main.bgm.audio.isPlaying);
		Assert.Equal("img/icon_vol_on", Textures.icon_volume.name);
		Assert.Equal("0", g.Pref(".VOLUME_OFF"));
	}

	[Fact]
	public void ReviewButtonsTakeTwoTapsYesOpensTheStoreNoClosesRefuseClosesForGood()
	{
		// Spanish still draws the English review text, but the store link carries hl=es.
		var g = new Game().Save((".NORVEZO_LEVEL", 2)).Start("--help", "--lang", "Spanish");
		g.Tap(GuiResources.icon_review);
		Assert.True(g.Drawn("img/review_desc_en"));
		g.Tap(GuiResources.review_yes);
		Assert.True(g.main.review_desc);
		g.Tap(GuiResources.review_yes);
		Assert.False(g.main.review_desc);
		Assert.Contains("OpenURL market://details?id=com.Renlevel.Norvezo&hl=es", g.output.ToString());
		g.Tap(GuiResources.icon_review);
		g.Tap(GuiResources.review_no);
		g.Tap(GuiResources.review_no);
		Assert.False(g.main.review_desc);
		g.Tap(GuiResources.icon_review);
		// Refuse needs two taps like the others and saves REVIEW_NO, after which the review icon
		// is no longer drawn.
		g.Tap(GuiResources.review_refuse);
		g.Tap(GuiResources.review_refuse);
		Assert.False(g.main.review_desc);
		Assert.Equal("1", g.Pref(".REVIEW_NO"));
		Assert.False(g.Drawn("img/review_icon"));
	}

	[Fact]
	public void GiraffeDescriptionOpensTheOtherAppsStorePageOrClosesFromItsCorner()
	{
		var g = new Game().Start("--help", "--lang", "English");
		g.Tap(GuiResources.icon_giraffe);
		Assert.True(g.Drawn("img/giraffe_desc_en"));
		// The back corner closes the description without opening any URL; a tap on the description
		// opens the store page.
		g.Tap(GuiResources.giraffe_info_back);
		Assert.False(g.main.giraffe_desc);
		Assert.DoesNotContain("OpenURL", g.output.ToString());
		g.Tap(GuiResources.icon_giraffe);
		g.Tap(GuiResources.giraffe_desc);
		Assert.False(g.main.giraffe_desc);
		Assert.Contains("OpenURL market://details?id=com.Renlevel.Giraffe&hl=en", g.output.ToString());
	}

	// The only food there is: eating it leaves nothing to eat.
	public static Game LastFood(params string[] args)
	{
		// The save uses level 2 because RulesTests shows that no reward is offered at level 0.
		var g = new Game().Save(Foods(0)).Save((".NORVEZO_LEVEL", 2)).Start(args);
		g.Eat(g.am.foods[0]);
		g.Until(() => g.am.food_state[0] == FOOD_STATE.CHARGE);
		return g;
	}

	[Fact]
	public void RewardVideoLoadsWhenNothingIsLeftToEatAndItsPlayBringsTheFoodBack()
	{
		var g = LastFood("--help");
		// One frame after the last food starts charging, the reward icon appears.
		g.Frames(1);
		Assert.True(g.main.reward_icon_enabled);
		Assert.True(g.Drawn("img/bt_reward"));
		g.Tap(GuiResources.reward_icon);
		Assert.True(g.Drawn("img/rewardvideo"));
		// No closes the prompt but keeps the icon. Yes makes every food ENABLE again within 10
		// frames and hides the icon.
		g.Tap(GuiResources.reward_no);
		Assert.False(g.main.reward_prompt_enabled);
		Assert.True(g.main.reward_icon_enabled);
		g.Tap(GuiResources.reward_icon);
		g.Tap(GuiResources.reward_yes);
		g.Frames(10);
		Assert.All(g.am.food_state, s => Assert.Equal(FOOD_STATE.ENABLE, s));
		Assert.False(g.main.reward_icon_enabled);
	}

	[Fact]
	public void TweetWritesTheScreenshotThenTweetsTheTextForTheLanguage()
	{
		var g = new Game().Start("--help", "--lang", "Portuguese");
		g.Tap(GuiResources.tweet);
		// The screenshot file is written to the data folder at once, and the tweet text is printed
		// a second later.
		Assert.True(File.Exists(Path.Combine(g.data, "screenshot.png")));
		g.Wait(1);
		Assert.Contains(Data.TITLE_ES + Data.LINK_ANDROID_PT + Data.TAG_ANDROID_EN, g.output.ToString());
		Assert.Contains("WebMediator.DoTweet(): not Android.", g.output.ToString());
		Assert.False(g.main.chk_screenshot);
	}

	[Fact]
	public void RetryAsksAndYesTwiceStartsTheNextTurnAndQuits()
	{
		var g = new Game().Save((".NORVEZO_LEVEL", Data.LAST_GOD), (".LAST_GOD", 1), (".POWER", 30)).Start("--help");
		g.Tap(GuiResources.icon_retry);
		Assert.True(g.Drawn("img/a_query/query_retry"));
		g.Tap(GuiResources.last_query_yes);
		// The first Yes does not quit. The second quits after a second, saves GAME_TURN as 1,
		// clears the level and power prefs, and keeps LAST_GOD.
		Assert.False(UnityStandIn.Player.Quit);
		g.Tap(GuiResources.last_query_yes);
		g.Wait(1);
		Assert.True(UnityStandIn.Player.Quit);
		Assert.Equal("1", g.Pref(".GAME_TURN"));
		Assert.Equal("", g.Pref(".NORVEZO_LEVEL"));
		Assert.Equal("", g.Pref(".POWER"));
		Assert.Equal("1", g.Pref(".LAST_GOD"));
	}
}
