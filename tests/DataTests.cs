/*
 * Checks Data's static rules on their own. Save writes the keys an earlier run would have left,
 * and Rules resets the statics, points PlayerPrefs at that fresh folder and runs Data.Init. Each
 * test then calls Data's methods directly and reads back both the fields and the saved
 * preferences.
 */
using UnityEngine;
using Xunit;

// Data's rules: experience and level, level 8, power and the goddess, coins, retry, tweet, volume.
public class DataTests
{
	[Fact]
	public void UpdateExpRaisesTheLevelWhenTheExperienceReachesLevelExpAndSavesIt()
	{
		new Game().Rules();
		// CheckGaugeMax turns true at exactly LEVEL_EXP[1], so one below is the last value that
		// stays under.
		Assert.False(Data.CheckGaugeMax(Data.LEVEL_EXP[1] - 1));
		Assert.True(Data.CheckGaugeMax(Data.LEVEL_EXP[1]));
		Data.UpdateExp(Data.LEVEL_EXP[1] - 1);
		Assert.Equal(0, Data.level);
		// LEVEL_EXP[1] - 1 plus 3 is LEVEL_EXP[1] + 2: the level rises to 1, the 2 over the
		// threshold carry into exp, and the total keeps the whole sum.
		Data.UpdateExp(3);
		Assert.Equal(1, Data.level);
		Assert.Equal(2, Data.exp);
		Assert.Equal(1, PlayerPrefs.GetInt(".NORVEZO_LEVEL"));
		Assert.Equal(2, PlayerPrefs.GetInt(".NORVEZO_EXP"));
		Assert.Equal(Data.LEVEL_EXP[1] + 2, PlayerPrefs.GetInt(".NORVEZO_TOTAL_EXP"));
		Assert.Equal(Data.LEVEL_EXP[2], Data.GetNextExp());
	}

	[Fact]
	public void AtLevel7TheFullGaugeWaitsForTheGodsAndTheFifthHitMakesLevel8()
	{
		// At level 7 a full gauge leaves the level at 7 and only empties exp.
		new Game().Save((".NORVEZO_LEVEL", 7), (".NORVEZO_EXP", 597)).Rules();
		Data.UpdateExp(3);
		Assert.Equal(7, Data.level);
		Assert.Equal(0, Data.exp);
		// The first four calls return false and count LEVEL_8_PLUS up to 4; after the fifth, a
		// NORVEZO_EXP gain makes level 8.
		for (int plus = 1; plus <= 4; plus++) Assert.False(Data.UpdateLevel8Plus());
		Assert.Equal(4, PlayerPrefs.GetInt(".LEVEL_8_PLUS"));
		Data.UpdateLevel8Plus();
		Data.UpdateExp(Data.NORVEZO_EXP);
		Assert.Equal(8, Data.level);
		Assert.Equal(0, Data.exp);
		// At level 8 the counter's first call returns true and the next false, leaving it at
		// LEVEL_8_PLUS_EXP.
		Assert.True(Data.UpdateLevel8Plus());
		Assert.False(Data.UpdateLevel8Plus());
		Assert.Equal(Data.LEVEL_8_PLUS_EXP, Data.level_8_plus);
	}

	[Fact]
	public void AtLevel10TheExperienceNoLongerChanges()
	{
		new Game().Save((".NORVEZO_LEVEL", 10), (".NORVEZO_EXP", 600)).Rules();
		// At level 10 an angel's experience changes neither level nor exp.
		Data.UpdateExp(Data.ANGEL_EXP);
		Assert.Equal(10, Data.level);
		Assert.Equal(600, Data.exp);
		Assert.Equal(Data.LEVEL_EXP[10], Data.GetNextExp());
	}

	[Fact]
	public void LaterTurnsDoubleTheExperienceAndFromTheFifthThePowerAndDamage()
	{
		// Turns count from 0, so GAME_TURN 4 is the fifth turn, the one from which power
		// experience and the goddess's damage change.
		new Game().Save((".GAME_TURN", 1)).Rules();
		Assert.Equal(6, Data.NORVEZO_EXP);
		Assert.Equal(30, Data.GOD_EXP);
		Assert.Equal(10, Data.ANGEL_EXP);
		Assert.Equal(5, Data.POWER_EXP);
		new Game().Save((".GAME_TURN", 4)).Rules();
		Assert.Equal(10, Data.POWER_EXP);
		Assert.Equal(60, Data.GOD_DAMAGE);
	}

	[Fact]
	public void PowerIsCappedAndCallsTheGoddessOnceWhoseHpFallsToZeroByPowerBeams()
	{
		// POWER 55 at level 10: the first PowerUp reaches POWER_MAX, returns true and enables the
		// goddess; the second returns false.
		var g = new Game().Save((".POWER", 55), (".NORVEZO_LEVEL", 10)).Rules();
		Assert.Equal(Data.GOD_HP_MAX, Data.god_hp);
		Assert.True(Data.PowerUp());
		Assert.False(Data.PowerUp());
		Assert.Equal(Data.POWER_MAX, Data.power);
		Assert.Equal("1", g.Pref(".GOD_ENABLE"));

		// A beam uses all the power and takes GOD_DAMAGE from full hp; it returns false while hp
		// remains.
		Assert.False(Data.GodDamage());
		Assert.Equal(0, Data.power);
		Assert.Equal(Data.GOD_HP_MAX - Data.GOD_DAMAGE, Data.god_hp);
		Data.god_hp = 10;
		Assert.True(Data.GodDamage());
		Assert.Equal(0, Data.god_hp);
		Assert.Equal("0", g.Pref(".GOD_HP"));

		Data.GodDisable();
		Assert.Equal(Data.NO, Data.god_enable);
		Assert.Equal(Data.LEVEL_EXP[10], Data.exp);
		// This save has no GOD_HP key, and GetInt gives 0 for a missing key, so hp loads as 0.
		new Game().Save((".GOD_ENABLE", 1)).Rules();
		Assert.Equal(0, Data.god_hp);
	}

	[Fact]
	public void CoinsUnlockTheNextItemAtItsNeedAndTheCountStartsAgainAfterARestart()
	{
		// With item 0 unlocked and 8 coins, the ninth coin leaves item 1 locked and the tenth
		// unlocks it. The count then restarts, while the total holds only this run's 2 coins.
		var g = new Game().Save((".ITEM_ENABLED_0", 1), (".COIN_COUNT", 8)).Rules();
		Assert.Equal(1, Data.item_pos);
		Data.GetCoin();
		Assert.Equal(Data.NO, Data.item_enabled[1]);
		Data.GetCoin();
		Assert.Equal(Data.YES, Data.item_enabled[1]);
		Assert.Equal(0, Data.coin_count);
		Assert.Equal(2, Data.item_pos);
		Assert.Equal(2, Data.coin_total_count);
		// Reloading still gives count 0 and position 2, so both were saved.
		g.Rules();
		Assert.Equal(0, Data.coin_count);
		Assert.Equal(2, Data.item_pos);

		// Once the total is at COIN_MAX, a further coin isn't counted.
		Data.coin_total_count = Data.COIN_MAX;
		Data.GetCoin();
		Assert.Equal(0, Data.coin_count);
	}

	[Fact]
	public void TheLastItemStaysUnlockedAndTheCoinsGoOnCounting()
	{
		var items = new (string, object)[Data.ITEM_MAX];
		for (int i = 0; i < Data.ITEM_MAX; i++) items[i] = (".ITEM_ENABLED_" + i, 1);
		new Game().Save(items).Rules();
		// With every item unlocked, item_pos stops at the last index and the count goes on, 50
		// after 50 coins.
		Assert.Equal(Data.ITEM_MAX - 1, Data.item_pos);
		for (int i = 0; i < 50; i++) Data.GetCoin();
		Assert.Equal(50, Data.coin_count);
	}

	[Fact]
	public void RetryStartsTheNextTurnClearsTheProgressAndKeepsTheLastForms()
	{
		var g = new Game().Save((".NORVEZO_LEVEL", 11), (".LAST_GOD", 1), (".GOD_HP", 0), (".LEVEL_8_PLUS", 5), (".NORVEZO_TYPE", 3)).Rules();
		// Retry moves to turn 1 and clears level, counter and form. It restores full hp but keeps
		// last_god at YES.
		Data.GameRetry();
		g.Rules();
		Assert.Equal(1, Data.game_turn);
		Assert.Equal(0, Data.level);
		Assert.Equal(0, Data.level_8_plus);
		Assert.Equal(0, Data.norvezo_type);
		Assert.Equal(Data.GOD_HP_MAX, Data.god_hp);
		Assert.Equal(Data.YES, Data.last_god);
		Data.game_turn = 999;
		// At turn 999 retry leaves the turn unchanged.
		Data.GameRetry();
		Assert.Equal(999, Data.game_turn);
	}

	[Fact]
	public void LastLevelUpSavesTheFormReached()
	{
		var g = new Game().Save((".NORVEZO_LEVEL", 10)).Rules();
		// LAST_CHAOS serves as both the form flag and the level set, saved as 12; last_god stays
		// NO, since the save has none.
		Data.LastLevelUp(Data.LAST_CHAOS);
		Assert.Equal(Data.YES, Data.last_chaos);
		Assert.Equal(Data.NO, Data.last_god);
		Assert.Equal(Data.LAST_CHAOS, Data.level);
		Assert.Equal("12", g.Pref(".NORVEZO_LEVEL"));
		Assert.Equal("1", g.Pref(".LAST_CHAOS"));
	}

	[Theory]
	[InlineData(SystemLanguage.Japanese, "Androidアプリ [アルパカにいさん] https://play.google.com/store/apps/details?id=com.Renlevel.Norvezo&hl=ja #alpacaniisan")]
	[InlineData(SystemLanguage.English, "Alpaca Evolution https://play.google.com/store/apps/details?id=com.Renlevel.Norvezo&hl=en #alpacaevolution")]
	[InlineData(SystemLanguage.Spanish, "Alpaca Evolution https://play.google.com/store/apps/details?id=com.Renlevel.Norvezo&hl=es #alpacaevolution")]
	[InlineData(SystemLanguage.Portuguese, "Alpaca Evolution https://play.google.com/store/apps/details?id=com.Renlevel.Norvezo&hl=pt #alpacaevolution")]
	public void TweetTextFollowsTheLanguage(SystemLanguage language, string text)
	{
		// Rules sets the language before Data.Init. Japanese gets its own text and tag; each other
		// language shown gets the English text with its own language code.
		new Game().Rules(language);
		Assert.Equal(text, Data.GetTweetStr());
	}

	[Fact]
	public void ChangeVolumeSwitchesAndSavesTheSetting()
	{
		var g = new Game().Rules();
		// Each call flips the setting and returns whether the volume is now off: first on and
		// saved as 1, then back to NO.
		Assert.True(Data.ChangeVolume());
		Assert.Equal("1", g.Pref(".VOLUME_OFF"));
		Assert.False(Data.ChangeVolume());
		Assert.Equal(Data.NO, Data.volume_off);
	}
}
