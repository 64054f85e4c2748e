/*
 * Keeps the game's state in static fields, loads it from PlayerPrefs in Init, and writes each
 * change straight back with SetInt and Save. Gameplay code calls the mutators (UpdateExp, PowerUp,
 * GodDamage, GetCoin and others), which all share these fields, so Init must run before any of
 * them. Levelling runs from UpdateExp into SelectRareNorvezo, boss levels are set through
 * LastLevelUp, and GameRetry deletes the per-run keys. Flags are stored as the ints NO (0) and YES
 * (1), so a missing key read back as 0 counts as NO.
 */
using UnityEngine;
using System;

public static class Data
{
	/// <summary>
	/// Multiplies the reward and damage constants below; at 1 they keep their listed values.
	/// </summary>
	public static int DEBUG_OFFS = 1;
	
	// コンテンツ
	public static int NO = 0;
	public static int YES = 1;
	public static int level;		// 現在のレベル
	public static int exp;			// 現在の経験値
	public static int total_exp;
	public static int EXP_MAX;
	
	public static int total_norvezo_count;
	public static int LAST_NORVEZO_MAX = 3;	// ラスボス（神聖・混沌・希少）
	public static int LEVEL_MAX = 11;		// レベルMAX
	/// <summary>
	/// Static initializers run top to bottom, so this is 11 + 3 = 14, the length of LEVEL_EXP and
	/// of each LEVEL_H/W/CLASS table.
	/// </summary>
	public static int LEVEL_ALL_MAX = LEVEL_MAX + LAST_NORVEZO_MAX;		// レベルMAX


	// ラスボス
	public static int LAST_GOD = LEVEL_MAX;
	/// <summary>
	/// Boss level indices follow the normal levels: LAST_GOD 11, LAST_CHAOS 12, LAST_NORVEZO 13.
	/// </summary>
	public static int LAST_CHAOS = LAST_GOD + 1;
	public static int LAST_NORVEZO = LAST_CHAOS + 1;
	
	// 次のレベルまで必要な経験値 0 - MAX
	// lv0->1->2->3->4->5->6->7
	public static int[] LEVEL_EXP = new int[]{ 0, 30, 40, 100, 200, 400, 600, 600, 600, 600, 600, 999, 999, 999 };
	/// <summary>
	/// Init doubles this from game_turn 1 on, as it does GOD_EXP and ANGEL_EXP.
	/// </summary>
	public static int NORVEZO_EXP = 3 * DEBUG_OFFS;
	public static int GOD_EXP = 15 * DEBUG_OFFS;
	public static int ANGEL_EXP = 5 * DEBUG_OFFS;
	public static int TOTAL_NORVEZO_MAX = 99999;
	
	// ラスト、従属11～14すべて網羅するよう注意！
	public static int[] LEVEL_H = new int[]{ 1, 2, 5, 8, 6, 13, 12, 17, 4, 20, 22, 19, 24, 2 };
	/// <summary>
	/// Each of the three level tables has 14 entries, one per level index 0 to 13.
	/// </summary>
	public static int[] LEVEL_W = new int[]{ 34, 90, 141, 240, 322, 521, 399, 612, 210, 956, 922, 672, 231, 91 };
	public static int[] LEVEL_CLASS = new int[]{ 1, 2, 004, 005, 005, 006, 007, 007, 006, 008, 008, 008, 008, 003 };

	public static int[] LEVEL_H_RARE = new int[]{ 2, 1, 1, 1, 3, 1, 1, 1, 1, 4 };
	public static int[] LEVEL_W_RARE = new int[]{ 989, 31, 322, 78, 324, 90, 32, 120, 98, 412 };
	public static int[] LEVEL_CLASS_RARE = new int[]{ 4, 2, 4, 3, 2, 4, 1, 2, 1, 3 };
	
	// 8レベルになる際に追加する経験値
	public static int LEVEL_8_PLUS_EXP = 6;
	/// <summary>
	/// Counts up to LEVEL_8_PLUS_EXP in UpdateLevel8Plus; UpdateExp reads it to gate the step from
	/// level 7 to 8.
	/// </summary>
	public static int level_8_plus = 0;
	
	// 力 0 - POWER_MAX
	public static int power;
	/// <summary>
	/// From 0, twelve PowerUp calls reach POWER_MAX; once Init doubles this at game_turn 4 or more,
	/// six do.
	/// </summary>
	public static int POWER_EXP = 5 * DEBUG_OFFS;
	public static int POWER_MAX = 60;
	
	// 神イベントで有効 0 - GOD_HP_MAX
	public static int god_hp;
	public static int god_enable = NO;
	public static int GOD_HP_MAX = 300;
	/// <summary>
	/// 300 HP takes ten GodDamage calls, or five once Init has doubled the damage.
	/// </summary>
	public static int GOD_DAMAGE = 30 * DEBUG_OFFS;

	// ラスボス
	public static int last_god = NO;
	public static int last_chaos = NO;
	public static int last_norvezo = NO;

	// 謎の従属ゲームターン
	public static int game_turn;
	
	// 謎の従属アルパカ
	public static int TYPE_NORMAL = 0;
	public static int TYPE_RARE = 1;
	public static int norvezo_type = TYPE_NORMAL;
	public static int RARE_MAX = 10;
	/// <summary>
	/// Indexed by rare type 0-9; norvezo_type stores the active one as index + 1, with 0 meaning
	/// normal.
	/// </summary>
	public static int[] rare_enabled = new int[RARE_MAX];
	

	// アイテム
	public static int ITEM_MAX = 10;
	public static int ITEM_ALBUM_MAX = 10;
	/// <summary>
	/// item_pos points at the next item that coins can unlock.
	/// </summary>
	public static int[] item_enabled = new int[ITEM_MAX];
	
	// コイン
	public static int coin_total_count;
	public static int COIN_MAX = 9999;
	/// <summary>
	/// Coins needed for each item index, taken from coin_count when that item unlocks.
	/// </summary>
	public static int[] NEED_COIN_COUNT = new int[]{ 10, 10, 10, 20, 20, 30, 30, 30, 40, 40 };
	public static int coin_count;
	public static int item_pos;
		
	// SE
	public static int volume_off = NO;
	
	public static bool amazon;
	
	public static string prefix = string.Empty;

	// レビュー拒否
	public static int review_no = NO;
	
	// SNS
	public static string TITLE_JP = "[アルパカにいさん] ";
	public static string TITLE_EN = "Alpaca Evolution ";
	public static string TITLE_ES = "Alpaca Evolution ";
	
	// iOS
	public static string APP_IOS = "iPhoneアプリ ";
	public static string LINK_IOS_JP = "https://itunes.apple.com/jp/app/id601186099";
	public static string LINK_IOS_EN = "https://itunes.apple.com/en/app/id601186099";
	public static string LINK_IOS_ES = "https://itunes.apple.com/es/app/id601186099";
	public static string LINK_IOS_PT = "https://itunes.apple.com/pt/app/id601186099";
	public static string TAG_IOS_JP = " #alpacaniisan";
	public static string TAG_IOS_EN = " #alpacaevolution";
	
	// Android
	public static string APP_ANDROID = "Androidアプリ ";
	public static string LINK_ANDROID_JP = "https://play.google.com/store/apps/details?id=com.Renlevel.Norvezo&hl=ja";
	public static string LINK_ANDROID_EN = "https://play.google.com/store/apps/details?id=com.Renlevel.Norvezo&hl=en";
	public static string LINK_ANDROID_ES = "https://play.google.com/store/apps/details?id=com.Renlevel.Norvezo&hl=es";
	public static string LINK_ANDROID_PT = "https://play.google.com/store/apps/details?id=com.Renlevel.Norvezo&hl=pt";
	public static string TAG_ANDROID_JP = " #alpacaniisan";
	public static string TAG_ANDROID_EN = " #alpacaevolution";

	// 初期化
	public static void Init()
	{
		// 言語
		if( Application.systemLanguage == SystemLanguage.Spanish ||
			Application.systemLanguage == SystemLanguage.Portuguese ) {
			Data.prefix = "_es";
		}
		else if( Application.systemLanguage != SystemLanguage.Japanese ) {
			Data.prefix = "_en";
		}

		// 合計を求めておく
		for( int i = 0; i < Data.LEVEL_EXP.Length; ++i ) {
			// EXP_MAX becomes 6767, the sum of all entries; each Init call adds the sum again, so
			// Init relies on running once.
			Data.EXP_MAX += Data.LEVEL_EXP[i];
		}
		
		// 現在のレベル	
		Data.level = PlayerPrefs.GetInt(".NORVEZO_LEVEL");
		
		// 現在の経験値
		Data.exp = PlayerPrefs.GetInt(".NORVEZO_EXP");		
		// PlayerPrefs.GetInt returns 0 for absent keys, so a fresh install starts at level 0 with
		// no experience and every flag NO.
		Data.total_exp = PlayerPrefs.GetInt(".NORVEZO_TOTAL_EXP");	
				
		// アルパカ数
		Data.total_norvezo_count = PlayerPrefs.GetInt(".TOTAL_NORVEZO_COUNT");
		
		// 追加の従属経験値
		Data.level_8_plus = PlayerPrefs.GetInt(".LEVEL_8_PLUS");

		// 力
		Data.power = PlayerPrefs.GetInt(".POWER");
		
		// 神ＨＰ
		Data.god_hp = PlayerPrefs.GetInt(".GOD_HP");
		
		// 神パワー有効
		Data.god_enable = PlayerPrefs.GetInt(".GOD_ENABLE");

		// 神パワー有効 と HPがゼロで、初回起動した時
		if( Data.god_enable == Data.NO && Data.god_hp == 0 ) {
			Debug.Log("GODNESS Init");
			// On first launch, and after GameRetry deletes both keys, the god starts at full HP.
			Data.god_hp = Data.GOD_HP_MAX;
			PlayerPrefs.SetInt(".GOD_HP", Data.GOD_HP_MAX );
		}
		
		Debug.Log("INIT-GOD POWER = " + Data.power);
		Debug.Log("INIT-GOD HP = " + Data.god_hp);
		Debug.Log("INIT-GOD ENABLE = " + Data.god_enable);

		// ラスボス
		Data.last_god = PlayerPrefs.GetInt(".LAST_GOD");
		Data.last_chaos = PlayerPrefs.GetInt(".LAST_CHAOS");
		Data.last_norvezo = PlayerPrefs.GetInt(".LAST_NORVEZO");
		
		Debug.Log("INIT-GOD ENABLE = " + Data.last_god);
		Debug.Log("INIT-CHAOS ENABLE = " + Data.last_chaos);
		Debug.Log("INIT-NORVEZO ENABLE = " + Data.last_norvezo);

		// 謎の従属ゲームターン
		Data.game_turn = PlayerPrefs.GetInt(".GAME_TURN");
		
		// 謎の従属アルパカ
		Data.norvezo_type = PlayerPrefs.GetInt(".NORVEZO_TYPE");
		for( int i = 0; i < Data.RARE_MAX; ++i ) {
			Data.rare_enabled[i] = PlayerPrefs.GetInt( ".RARE_ENABLED_" + i );
		}

		// SE
		Data.volume_off = PlayerPrefs.GetInt(".VOLUME_OFF");
		// YES ^ volume_off turns the stored off flag into an on flag: 1 ^ 0 = 1 plays sound, 1 ^ 1
		// = 0 mutes.
		Textures.ChangeVolume(Data.YES ^ Data.volume_off);
		
		// アイテム
		for( int i = 0; i < Data.ITEM_MAX; ++i ) {
			Data.item_enabled[i] = PlayerPrefs.GetInt(".ITEM_ENABLED_" + i);
			// Leaves item_pos one past the highest unlocked item, capped at the last index; with
			// items 0 and 1 unlocked it becomes 2, with none it stays 0.
			if( i < Data.ITEM_MAX - 1 && Data.item_enabled[i] == Data.YES ) {
				Data.item_pos = i + 1;
			}
		}
		
		// コイン
		Data.coin_total_count = PlayerPrefs.GetInt(".COIN_TOTAL_COUNT");
		Data.coin_count = PlayerPrefs.GetInt(".COIN_COUNT");

		// レビュー拒否
		Data.review_no = PlayerPrefs.GetInt(".REVIEW_NO");

		// ２週目以降
		if( Data.game_turn > 0 ) {
			Data.NORVEZO_EXP *= 2;
			Data.GOD_EXP *= 2;
			Data.ANGEL_EXP *= 2;
			// Power gain and god damage double only when game_turn is 4 or more.
			if( Data.game_turn > 3 ) {
				Data.POWER_EXP *= 2;
				Data.GOD_DAMAGE *= 2;
			}
		}
	}
	
	// レビュー拒否
	public static void RefuseReview()
	{
		Data.review_no = Data.YES;
		PlayerPrefs.SetInt(".REVIEW_NO", Data.YES );
		PlayerPrefs.Save();
	}
	
	// 音量切り替え
	public static bool ChangeVolume()
	{
		// Returns true when sound has just been switched off, false when switched back on.
		bool on = true;
		if( Data.volume_off == Data.YES ) {
			Data.volume_off = Data.NO;
			on = false;
		}
		else {
			Data.volume_off = Data.YES;
			on = true;
		}
		PlayerPrefs.SetInt(".VOLUME_OFF", Data.volume_off );
		PlayerPrefs.Save();
		Textures.ChangeVolume(Data.YES ^ Data.volume_off);
		return on;
	}
	
	// コイン取得
	public static void GetCoin()
	{
		// Once 9999 coins have been collected in total, further coins are ignored, though Save
		// still runs.
		if( Data.coin_total_count < Data.COIN_MAX ) {
			Data.coin_count++;
			Data.coin_total_count++;
			
			PlayerPrefs.SetInt(".COIN_COUNT", Data.coin_count);
			PlayerPrefs.SetInt(".COIN_TOTAL_COUNT", Data.coin_total_count);
			
			// At item_pos 0 the tenth coin meets NEED_COIN_COUNT[0] = 10, unlocks item 0, empties
			// coin_count and moves item_pos to 1; at the last index item_pos stays put, so after
			// that unlock coins only accumulate.
			if( Data.item_enabled[Data.item_pos] != Data.YES &&
				Data.coin_count >= Data.NEED_COIN_COUNT[Data.item_pos] ) {
				Data.coin_count = 0;
				PlayerPrefs.SetInt(".COIN_COUNT", Data.coin_count);
				Data.item_enabled[Data.item_pos] = Data.YES;
				PlayerPrefs.SetInt(".ITEM_ENABLED_" + Data.item_pos, Data.YES );
				if( Data.item_pos < Data.ITEM_MAX - 1 ) {
					Data.item_pos++;
				}
			}
		}
		PlayerPrefs.Save();
	}
	
	
	// 経験値の上がり幅が上限を超えていたらTrue
	public static bool CheckGaugeMax( int exp )
	{
		// Compares against the next level's requirement, so the caller must keep level + 1 within
		// LEVEL_EXP.
		if( Data.exp + exp < Data.LEVEL_EXP[Data.level+1] ) {
			return false;
		}
		return true;
	}
	
	// 経験値更新
	public static bool UpdateExp( int exp )
	{
		bool last = false;
		// Only levels 0 to 9 gain experience here; at 10 and above the call changes nothing and
		// returns false.
		if( Data.level + 1 < Data.LEVEL_MAX ) {
			Data.exp += exp;
			// When level_8_plus has reached 5, the next gain of any size moves level 7 to 8 with
			// exp reset to 0 and no rare roll.
			if( Data.level == 7 && Data.level_8_plus == Data.LEVEL_8_PLUS_EXP - 1 ) {
				Data.exp = 0;
				Data.level++;
				PlayerPrefs.SetInt(".NORVEZO_LEVEL", Data.level );
			}
			else if( Data.exp >= Data.LEVEL_EXP[Data.level+1] ) {
				// Carries the surplus over: at level 0 with 25 exp, gaining 10 gives 35, passes
				// LEVEL_EXP[1] = 30, leaves 5 and goes to level 1.
				Data.exp -= Data.LEVEL_EXP[Data.level+1];
				// At level 7 with no level-8 progress, the requirement is consumed but the level
				// does not rise.
				if( Data.level == 7 && Data.level_8_plus == 0 ) {
				}
				else {
					// The rare roll runs before the increment, so its level check sees the level
					// being left.
					last = SelectRareNorvezo();
					Data.level++;
				}
				PlayerPrefs.SetInt(".NORVEZO_LEVEL", Data.level );
			}
			
			PlayerPrefs.SetInt(".NORVEZO_EXP", Data.exp );
			
			// total_exp is clamped to EXP_MAX, apart from the carry-over kept in exp.
			if( Data.total_exp + exp <= Data.EXP_MAX ) {
				Data.total_exp += exp;
			}
			else {
				Data.total_exp = Data.EXP_MAX;
			}
			PlayerPrefs.SetInt(".NORVEZO_TOTAL_EXP", Data.total_exp );


			PlayerPrefs.Save();
		}
		
		// True only when SelectRareNorvezo unlocked a rare type during this level-up.
		return last;
	}
	
	// 力
	public static bool PowerUp()
	{
		bool ret = false;
		
		Data.power += Data.POWER_EXP;
		
		if( Data.power >= Data.POWER_MAX ) {
			Data.power = Data.POWER_MAX;
			// Returns true only on the call that first enables the god; later calls at the cap
			// keep power at 60 and return false.
			if( Data.god_enable == Data.NO ) {
				Data.god_enable = Data.YES;
				PlayerPrefs.SetInt(".GOD_ENABLE", Data.YES );
				Debug.Log("GOD ENABLE");
				ret = true;
			}
		}
		PlayerPrefs.SetInt(".POWER", Data.power );
		Debug.Log("POWER = " + Data.power);
		PlayerPrefs.Save();
		return ret;
	}
	
	// 神ダメージ
	public static bool GodDamage()
	{
		bool ret = false;
		
		// Every hit empties the power gauge, whatever its level.
		Data.power = 0;
		PlayerPrefs.SetInt(".POWER", Data.power );
		Debug.Log("POWER = " + Data.power);
		
		Data.god_hp -= Data.GOD_DAMAGE;
		// Returns true once HP reaches 0; HP is clamped there rather than going negative.
		if( Data.god_hp <= 0 ) {
			Data.god_hp = 0;
			ret = true;
		}
		PlayerPrefs.SetInt(".GOD_HP", Data.god_hp);
		PlayerPrefs.Save();
		
		Debug.Log("GOD_HP = " + Data.god_hp);
		return ret;
	}
	
	// 神リセット
	public static void GodDisable()
	{
		Data.god_enable = Data.NO;
		PlayerPrefs.SetInt(".GOD_ENABLE", Data.NO );
		// exp is set to the current level's LEVEL_EXP entry, e.g. 400 at level 5.
		Data.exp = Data.LEVEL_EXP[Data.level];
		PlayerPrefs.SetInt(".NORVEZO_EXP", Data.exp);
		PlayerPrefs.Save();
		Debug.Log("GOD DISABLE");
	}
	
	// 従順8の追加経験値をセット
	public static bool UpdateLevel8Plus()
	{
		// Stops counting at LEVEL_8_PLUS_EXP (6) and returns true only on the call that reaches
		// it.
		if( Data.level_8_plus < Data.LEVEL_8_PLUS_EXP ) {
			Data.level_8_plus++;
			PlayerPrefs.SetInt(".LEVEL_8_PLUS", Data.level_8_plus);
			PlayerPrefs.Save();
			
			if( Data.level_8_plus == Data.LEVEL_8_PLUS_EXP ) {
				return true;
			}
		}
		return false;
	}
	
	// ラストボスレベル
	public static void LastLevelUp( int _level )
	{
		// Any _level other than the three boss indices only sets and stores the level.
		if( _level == Data.LAST_GOD ) {
			PlayerPrefs.SetInt(".LAST_GOD", Data.YES );
			Data.last_god = Data.YES;
		}
		else if( _level == Data.LAST_CHAOS ) {
			PlayerPrefs.SetInt(".LAST_CHAOS", Data.YES );
			Data.last_chaos = Data.YES;
		}
		else if( _level == Data.LAST_NORVEZO ) {
			// ボーナスアルパカ
			if( Data.last_god == Data.YES && Data.last_chaos == Data.YES && Data.last_norvezo == Data.YES &&
				Data.game_turn >= 4 ) {
				
				// The bonus needs all three boss flags already set, and the last one is set only
				// below, so the first clear never grants it; it also needs game_turn 4 or more.
				int rareType = 2;
				
				int max = Data.rare_enabled[rareType] != Data.NO ? 2 : 2;
				// Random.Range with int bounds excludes the upper bound, giving 0 or 1: a
				// one-in-two chance of unlocking rare index 2.
				int rare = UnityEngine.Random.Range(0, max);
				if( rare == Data.YES ) {
					Data.rare_enabled[rareType] = Data.YES;
					Data.norvezo_type = rareType + 1;
					PlayerPrefs.SetInt(".RARE_ENABLED_" + rareType, Data.YES );
					PlayerPrefs.SetInt(".NORVEZO_TYPE", Data.norvezo_type );
				}
			}
			PlayerPrefs.SetInt(".LAST_NORVEZO", Data.YES );
			Data.last_norvezo = Data.YES;
		}
		
		Data.level = _level;
		PlayerPrefs.SetInt(".NORVEZO_LEVEL", Data.level );
		PlayerPrefs.Save();
	}
	
	public static int GetNextExp()
	{
		int lv = Data.level;
		// At level 9 or below this is the next level's requirement; from 10 on, the current
		// level's entry, e.g. LEVEL_EXP[10] = 600.
		if( Data.level + 1 < Data.LEVEL_MAX ) {
			lv = Data.level + 1;
		}
		return Data.LEVEL_EXP[lv];
	}
	
	// アルパカカウント
	public static void UpdateNorvezoCount()
	{
		if( Data.total_norvezo_count < Data.TOTAL_NORVEZO_MAX ) {
			Data.total_norvezo_count++;
			PlayerPrefs.SetInt(".TOTAL_NORVEZO_COUNT", Data.total_norvezo_count );
			PlayerPrefs.Save();
		}
	}
	
	// ゲームやり直し
	public static void GameRetry()
	{
		if( game_turn < 999 ) {
			Data.game_turn++;
			PlayerPrefs.SetInt(".GAME_TURN", Data.game_turn);
		}
		
		// Only per-run keys are deleted, so the next Init reads them as 0 and restores the god HP;
		// coins, items, rare unlocks, boss flags and totals stay stored. These deletions do not
		// change the static fields.
		PlayerPrefs.DeleteKey(".POWER");
        PlayerPrefs.DeleteKey(".GOD_HP");
        PlayerPrefs.DeleteKey(".GOD_ENABLE");
        PlayerPrefs.DeleteKey(".NORVEZO_LEVEL");
        PlayerPrefs.DeleteKey(".NORVEZO_EXP");
		PlayerPrefs.DeleteKey(".LEVEL_8_PLUS");
		PlayerPrefs.DeleteKey(".NORVEZO_TYPE");
		
		PlayerPrefs.Save();
	}
	
	// レアアルパカ
	public static bool SelectRareNorvezo()
	{
		bool ret = false;
		
		int rare_type = 0;
		// A new roll happens only while the type is normal; otherwise ret stays false and the type
		// returns to 0 below.
		if( Data.norvezo_type == 0 ) {
			int first = 0;
			int i = 0;
			// Draws up to 20 times for a rare index not yet unlocked; if all 20 hit unlocked ones,
			// the first draw is kept.
			for( ; i < 20; ++i ) {
				rare_type = UnityEngine.Random.Range(0, Data.RARE_MAX );
				if( i == 0 ) first = rare_type;
				if( Data.rare_enabled[rare_type] == Data.NO ) {
					break;
				}
			}
			if( i == 20 ) rare_type = first;
			
			// The upper bound is excluded: a new index succeeds one time in 2, an unlocked one one
			// time in 5.
			int max = Data.rare_enabled[rare_type] != Data.NO ? 5 : 2;
			int rare = UnityEngine.Random.Range(0, max);
			Debug.Log("ENABLE " + rare + " MAX " + max + " RARE " + rare_type );
			// Rares appear only below level 6 and after all three bosses are cleared.
			if( rare == Data.YES &&
				Data.level < 6 &&
				Data.last_god == Data.YES && Data.last_chaos == Data.YES && Data.last_norvezo == Data.YES ) {
				
				// Index 0 needs no turn; 1 and 3 need game_turn 3; 4 to 9 need 4. Index 2 is never
				// granted here, only in LastLevelUp.
				if( rare_type == 0 ) {
					ret = true;
				}
				else if( rare_type == 1 || rare_type == 3 ) {
					if( Data.game_turn >= 3 ) {
						ret = true;
					}
				}
				else if( rare_type == 4 || rare_type == 5 ) {
					if( Data.game_turn >= 4 ) {
						ret = true;
					}
				}
				else if( rare_type == 6 ) {
					if( Data.game_turn >= 4 ) {
						ret = true;
					}
				}
				else if( rare_type == 7 || rare_type == 8 || rare_type == 9 ) {
					if( Data.game_turn >= 4 ) {
						ret = true;
					}
				}
			}
		}

		if( ret ) {
			Data.rare_enabled[rare_type] = Data.YES;
			Data.norvezo_type = rare_type + 1;
			PlayerPrefs.SetInt(".RARE_ENABLED_" + rare_type, Data.YES );
		}
		else {
			// A failed or skipped roll makes the type normal again, so a rare type lasts until the
			// next level-up.
			rare_type = 0;
			Data.norvezo_type = 0;
		}
		PlayerPrefs.SetInt(".NORVEZO_TYPE", Data.norvezo_type );
		PlayerPrefs.Save();
		return ret;
	}
	
	public static string GetTweetStr()
	{
		string str = string.Empty;
		// Init leaves prefix empty only for a Japanese system language; Portuguese is tested
		// before "_es" because Init gives both Spanish and Portuguese that prefix.
		if( Data.prefix == string.Empty ) {
			str = Data.APP_ANDROID + Data.TITLE_JP + Data.LINK_ANDROID_JP + Data.TAG_ANDROID_JP;
		}
		else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
			str = Data.TITLE_ES + Data.LINK_ANDROID_PT + Data.TAG_ANDROID_EN;
		}
		else if( Data.prefix == "_es" ) {
			str = Data.TITLE_ES + Data.LINK_ANDROID_ES + Data.TAG_ANDROID_EN;
		}
		else {
			str = Data.TITLE_EN + Data.LINK_ANDROID_EN + Data.TAG_ANDROID_EN;
		}
		Debug.Log(str);
		return str;
	}
}
