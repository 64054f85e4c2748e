/*
 * Keeps the game's textures as static fields of one class and loads them on demand by path from
 * the Resources folders. Start and Change methods build "img/..." paths, often adding Data.prefix
 * to a folder name, and assign what Resources.Load returns. The matching Stop methods set the same
 * fields to null and usually call Resources.UnloadUnusedAssets, so textures that nothing
 * references any more can be freed. Init has to run first, because StartNorvezoNormal and
 * ChangeBookPageNormal reuse the food frames it loads, and ChangeBookPageNormal also reuses the
 * frames that StartNorvezo loaded for the current stage. Every screen reads the same statics, so a
 * field one screen sets stays visible to the others until a Stop method clears it.
 */
#pragma warning disable 219, 169
/// <summary>
/// Every field is static, so each texture reference lives only in memory for the running session
/// and is shared by all callers. Each load is cast straight to Texture2D, so a missing asset leaves
/// the field null, and an asset at that path of another type makes the cast throw.
/// </summary>
public static class Textures {
	[System.NonSerialized]
	public static UnityEngine.Texture2D yes;
	[System.NonSerialized]
	public static UnityEngine.Texture2D no;
	[System.NonSerialized]
	public static UnityEngine.Texture2D back;
	[System.NonSerialized]
	public static UnityEngine.Texture2D tweet;
	[System.NonSerialized]
	public static UnityEngine.Texture2D prev;
	[System.NonSerialized]
	public static UnityEngine.Texture2D next;
	[System.NonSerialized]
	public static UnityEngine.Texture2D review;
	[System.NonSerialized]
	public static UnityEngine.Texture2D slash;
	[System.NonSerialized]
	public static UnityEngine.Texture2D mark_none;
	[System.NonSerialized]
	public static UnityEngine.Texture2D icon_status;
	[System.NonSerialized]
	public static UnityEngine.Texture2D icon_volume;
	[System.NonSerialized]
	public static UnityEngine.Texture2D icon_retry;
	[System.NonSerialized]
	public static UnityEngine.Texture2D icon_album;
	[System.NonSerialized]
	public static UnityEngine.Texture2D icon_review;
	[System.NonSerialized]
	public static UnityEngine.Texture2D icon_giraffe;
	[System.NonSerialized]
	public static UnityEngine.Texture2D review_desc;
	[System.NonSerialized]
	public static UnityEngine.Texture2D giraffe_desc;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_stay_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_stay_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_walk_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_walk_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_attack_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_attack_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_damage_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_damage_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_damage_3;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_mix_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_mix_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_trans_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_trans_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_walk_se;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_attack_1_se;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_attack_2_se;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_mix_1_se;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_mix_2_se;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_se_none;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_next;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_parts_angel;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_parts_god;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_parts_human;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_food_stay_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_food_stay_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_food_walk_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_food_walk_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_food_damage;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_food_down;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_oth_1_walk_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_oth_1_walk_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_oth_1_attack_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_oth_1_attack_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_oth_1_damage;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_oth_1_down;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_god_walk_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_god_walk_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D norvezo_god_down;
	[System.NonSerialized]
	public static UnityEngine.Texture2D energy_str;
	[System.NonSerialized]
	public static UnityEngine.Texture2D any_gauge_front;
	[System.NonSerialized]
	public static UnityEngine.Texture2D any_gauge_back;
	[System.NonSerialized]
	public static UnityEngine.Texture2D any_gauge;
	[System.NonSerialized]
	public static UnityEngine.Texture2D any_gauge_l;
	[System.NonSerialized]
	public static UnityEngine.Texture2D any_gauge_max;
	[System.NonSerialized]
	public static UnityEngine.Texture2D power_str;
	[System.NonSerialized]
	public static UnityEngine.Texture2D power_gauge_front;
	[System.NonSerialized]
	public static UnityEngine.Texture2D power_gauge_max;
	[System.NonSerialized]
	public static UnityEngine.Texture2D god_str;
	[System.NonSerialized]
	public static UnityEngine.Texture2D god_gauge_front;
	[System.NonSerialized]
	public static UnityEngine.Texture2D god_gauge_max;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_back;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_desc;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_desc_title;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_norvezo;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_current;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_class;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_class_rare;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_final;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_complete;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_turn;
	[System.NonSerialized]
	public static UnityEngine.Texture2D book_to;
	[System.NonSerialized]
	public static UnityEngine.Texture2D game_desc;
	[System.NonSerialized]
	public static UnityEngine.Texture2D help;
	[System.NonSerialized]
	public static UnityEngine.Texture2D last_query_back;
	[System.NonSerialized]
	public static UnityEngine.Texture2D query_yes;
	[System.NonSerialized]
	public static UnityEngine.Texture2D query_no;
	[System.NonSerialized]
	public static UnityEngine.Texture2D ending_desc_1;
	[System.NonSerialized]
	public static UnityEngine.Texture2D ending_desc_2;
	[System.NonSerialized]
	public static UnityEngine.Texture2D ending_str;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_bg;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_header;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_fotter;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_b_back;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_item_none;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_desc;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_pickup;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_norvezo;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_b_detail;
	[System.NonSerialized]
	public static UnityEngine.Texture2D album_need_coin;
	[System.NonSerialized]
	public static UnityEngine.Texture2D speech;
	[System.NonSerialized]
	public static UnityEngine.Texture2D reward_icon;
	[System.NonSerialized]
	public static UnityEngine.Texture2D reward_prompt;
	/// <summary>
	/// Digit images are indexed by the digit itself. Init fills slot i from num_i, so num[7] comes
	/// from "img/a_number/num_7". num_w takes its images from the a_number_w folder in the same
	/// way.
	/// </summary>
	[System.NonSerialized]
	public static UnityEngine.Texture2D[] num = new UnityEngine.Texture2D[10];
	[System.NonSerialized]
	public static UnityEngine.Texture2D[] num_w = new UnityEngine.Texture2D[10];
	/// <summary>
	/// Sized by Data.ITEM_ALBUM_MAX. StartAlbum fills slot i from item_(i+1)_s, so slot 0 holds
	/// "img/a_album/items/item_1_s".
	/// </summary>
	[System.NonSerialized]
	public static UnityEngine.Texture2D[] album_items = new UnityEngine.Texture2D[Data.ITEM_ALBUM_MAX];
	[System.NonSerialized]
	public static UnityEngine.Texture2D[] album_num = new UnityEngine.Texture2D[10];
	/// <summary>
	/// ChangeSpeech picks file numbers from 1 up to these counts inclusive, because it passes count
	/// + 1 as Random.Range's exclusive int maximum. With SPEECH_MAX at 15, the plain speech files
	/// picked are speech_1 through speech_15, so each count must match the number of files in its
	/// folder.
	/// </summary>
	[System.NonSerialized]
	public static int SPEECH_MAX = 15;
	[System.NonSerialized]
	public static int SPEECH_NAIVE_MAX = 5;
	[System.NonSerialized]
	public static int SPEECH_ATTACK_MAX = 5;
	[System.NonSerialized]
	public static int SPEECH_MIX_MAX = 3;
	/// <summary>
	/// Each of the 24 entries names an image in the "img/a_norvezo_se" + Data.prefix folder.
	/// StartNorvezoNormal indexes these tables by level, and StartNorvezoRare indexes them by
	/// Data.LEVEL_ALL_MAX + rare type - 1. Both indexes must stay inside the 24 entries, or the
	/// array access throws IndexOutOfRangeException. The five tables have to keep the same length
	/// and order. An entry of "norvezo_se_00" loads the same image as norvezo_se_none.
	/// </summary>
	[System.NonSerialized]
	public static string[] norvezo_attack_1_se_name = new string[]{"norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_03", "norvezo_se_07", "norvezo_se_00", "norvezo_se_00", "norvezo_se_10", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_13", "norvezo_se_00", "norvezo_se_00", "norvezo_se_14", "norvezo_se_01", "norvezo_se_16", "norvezo_se_18", "norvezo_se_21", "norvezo_se_10"};
	[System.NonSerialized]
	public static string[] norvezo_attack_2_se_name = new string[]{"norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_04", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_01", "norvezo_se_00"};
	[System.NonSerialized]
	public static string[] norvezo_mix_1_se_name = new string[]{"norvezo_se_01", "norvezo_se_01", "norvezo_se_01", "norvezo_se_00", "norvezo_se_02", "norvezo_se_01", "norvezo_se_06", "norvezo_se_00", "norvezo_se_08", "norvezo_se_00", "norvezo_se_06", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_12", "norvezo_se_00", "norvezo_se_00", "norvezo_se_01", "norvezo_se_00", "norvezo_se_17", "norvezo_se_19", "norvezo_se_20", "norvezo_se_22"};
	[System.NonSerialized]
	public static string[] norvezo_mix_2_se_name = new string[]{"norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_01", "norvezo_se_00", "norvezo_se_00", "norvezo_se_09", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00"};
	[System.NonSerialized]
	public static string[] norvezo_walk_se_name = new string[]{"norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_05", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_11", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00", "norvezo_se_15", "norvezo_se_00", "norvezo_se_00", "norvezo_se_00"};
	/// <summary>
	/// Loads the textures that several screens use: digits, buttons, gauges, icons and the food
	/// character's frames. Nothing in this class clears them later, so they stay referenced and
	/// survive every UnloadUnusedAssets call.
	/// </summary>
	public static void Init() {
		int i = 0;
		// Slot i receives the file numbered i from both digit folders, so the loop covers digits 0
		// through 9 exactly.
		while (i < 10) {
			num[i] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_number/num_" + i);
			num_w[i] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_number_w/num_" + i);
			i++;
		}
		// Only the back button is read from a prefixed folder. prev and next always come from the
		// plain "img/a_button" folder.
		back = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_button" + Data.prefix + "/back");
		tweet = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/twitter");
		prev = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_button/prev");
		next = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_button/next");
		slash = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_number/slash");
		// These food frames come from a_norvezo_1 and are kept for the whole session.
		// StartNorvezoNormal(0) and ChangeBookPageNormal page 0 reuse them without reloading,
		// which is why Init must come first.
		norvezo_food_walk_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_1/norvezo_1_walk_1");
		norvezo_food_walk_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_1/norvezo_1_walk_2");
		norvezo_food_damage = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_1/norvezo_1_damage");
		norvezo_food_down = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_1/norvezo_1_down");
		energy_str = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/energy_str");
		any_gauge_front = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/any_gauge_front");
		any_gauge_back = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/any_gauge_back");
		any_gauge = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/any_gauge");
		any_gauge_l = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/any_gauge_l");
		any_gauge_max = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/any_gauge_max");
		icon_status = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/icon_status");
		icon_retry = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/icon_retry");
		icon_album = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/icon_album");
		icon_review = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/review_icon");
		icon_giraffe = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/icon_giraffe");
		mark_none = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/none");
		// For the review, giraffe and reward images only, a prefix of "_es" is swapped for "_en".
		// With prefix "_es", review_desc loads "img/review_desc_en", while back still loads
		// "img/a_button_es/back".
		string lang_prefix = Data.prefix;
		if (lang_prefix == "_es") {
			lang_prefix = "_en";
		}
		review_desc = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/review_desc" + lang_prefix);
		giraffe_desc = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/giraffe_desc" + lang_prefix);
		norvezo_se_none = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/norvezo_se_00");
		reward_icon = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/bt_reward" + lang_prefix);
		reward_prompt = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/rewardvideo" + lang_prefix);
	}
	/// <summary>
	/// The old icon is set to null before UnloadUnusedAssets so it has no reference left and can be
	/// freed. A volume equal to Data.YES loads the on icon, and any other value loads the off icon.
	/// </summary>
	public static void ChangeVolume(int volume) {
		icon_volume = null;
		UnityEngine.Resources.UnloadUnusedAssets();
		if (volume == Data.YES) {
			icon_volume = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/icon_vol_on");
		} else {
			icon_volume = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/icon_vol_off");
		}
	}
	/// <summary>
	/// Loaded once with the current Data.prefix. No method in this class clears it.
	/// </summary>
	public static void GameFirst() {
		game_desc = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/game_desc" + Data.prefix);
	}
	/// <summary>
	/// Level 0 always takes the normal path, even when a rare type is set. For any other level,
	/// Data.norvezo_type is passed on as the rare set number and the level argument is ignored. For
	/// example, level 3 with norvezo_type 2 calls StartNorvezoRare(2), which reads from
	/// "img/a_norvezo_rare_2".
	/// </summary>
	public static void StartNorvezo(int level) {
		if (Data.norvezo_type == 0 || level == 0) {
			StartNorvezoNormal(level);
		} else {
			StartNorvezoRare(Data.norvezo_type);
		}
	}
	/// <summary>
	/// Folder and file numbers are level + 1. Level 2, for example, loads
	/// "img/a_norvezo_3/norvezo_3_stay_1".
	/// </summary>
	public static void StartNorvezoNormal(int level) {
		// Clearing and unloading the previous character's frames first means the old set can be
		// freed before the new one is loaded.
		StopNorvezo();
		int n = (level + 1);
		norvezo_stay_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_stay_1");
		norvezo_stay_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_stay_2");
		norvezo_attack_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_attack_1");
		norvezo_attack_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_attack_2");
		norvezo_damage_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_damage_1");
		norvezo_damage_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_damage_2");
		norvezo_damage_3 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_damage_3");
		norvezo_mix_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_mix_1");
		norvezo_mix_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_mix_2");
		norvezo_trans_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_trans_1");
		norvezo_trans_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_trans_2");
		// Loads the standing frame of the next stage from folder n + 1. StopNorvezo does not clear
		// this field; each call here replaces it.
		norvezo_next = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + (n + 1) + "/norvezo_" + (n + 1) + "_stay_1");
		// Level 0 walks with the food frames from Init. Level 5 uses its stay_1 frame as walk_1
		// and still loads its own walk_2.
		if (level == 0) {
			norvezo_walk_1 = norvezo_food_walk_1;
			norvezo_walk_2 = norvezo_food_walk_2;
		} else {
			if (level == 5) {
				norvezo_walk_1 = norvezo_stay_1;
			} else {
				norvezo_walk_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_walk_1");
			}
			norvezo_walk_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + n + "/norvezo_" + n + "_walk_2");
		}
		// The images in the _se tables are picked by the raw level, not by n. Level 0 therefore
		// reads entry 0 of each table.
		norvezo_walk_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_walk_se_name[level]);
		norvezo_attack_1_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_attack_1_se_name[level]);
		norvezo_attack_2_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_attack_2_se_name[level]);
		norvezo_mix_1_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_mix_1_se_name[level]);
		norvezo_mix_2_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_mix_2_se_name[level]);
	}
	/// <summary>
	/// The argument is the rare set number and is used as the folder number directly, with no +1 as
	/// in the normal path. The damage frames and trans_2 are not loaded here, so they stay null
	/// after StopNorvezo.
	/// </summary>
	public static void StartNorvezoRare(int level) {
		StopNorvezo();
		int n = level;
		// The transform frame comes from the normal folder of the current stage plus one, taken
		// from Data.level rather than from the argument. With Data.level 4, trans_1 loads
		// "img/a_norvezo_5/norvezo_5_trans_1".
		int next_level = (Data.level + 1);
		norvezo_walk_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + n + "/norvezo_rare_" + n + "_walk_1");
		norvezo_walk_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + n + "/norvezo_rare_" + n + "_walk_2");
		norvezo_stay_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + n + "/norvezo_rare_" + n + "_stay_1");
		norvezo_stay_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + n + "/norvezo_rare_" + n + "_stay_2");
		norvezo_attack_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + n + "/norvezo_rare_" + n + "_attack_1");
		norvezo_attack_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + n + "/norvezo_rare_" + n + "_attack_2");
		norvezo_mix_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + n + "/norvezo_rare_" + n + "_mix_1");
		norvezo_mix_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + n + "/norvezo_rare_" + n + "_mix_2");
		norvezo_trans_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + next_level + "/norvezo_" + next_level + "_trans_1");
		// For rare set 1, walk_2 and attack_1 are overwritten with walk_1, so the files loaded
		// into them just above are dropped again.
		if (level == 1) {
			norvezo_walk_2 = norvezo_walk_1;
			norvezo_attack_1 = norvezo_walk_1;
		}
		// The rare entries come after the normal ones in the _se tables. Rare set 1 reads index
		// Data.LEVEL_ALL_MAX, set 2 reads the next index, and so on.
		int se_index = Data.LEVEL_ALL_MAX + level - 1;
		norvezo_walk_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_walk_se_name[se_index]);
		norvezo_attack_1_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_attack_1_se_name[se_index]);
		norvezo_attack_2_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_attack_2_se_name[se_index]);
		norvezo_mix_1_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_mix_1_se_name[se_index]);
		norvezo_mix_2_se = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_se" + Data.prefix + "/" + norvezo_mix_2_se_name[se_index]);
	}
	/// <summary>
	/// Clears every per-character frame and _se image, then unloads whatever is left without a
	/// reference. The food frames from Init and norvezo_next are not touched, so they survive the
	/// unload.
	/// </summary>
	public static void StopNorvezo() {
		norvezo_stay_1 = null;
		norvezo_stay_2 = null;
		norvezo_walk_1 = null;
		norvezo_walk_2 = null;
		norvezo_attack_1 = null;
		norvezo_attack_2 = null;
		norvezo_damage_1 = null;
		norvezo_damage_2 = null;
		norvezo_damage_3 = null;
		norvezo_mix_1 = null;
		norvezo_mix_2 = null;
		norvezo_trans_1 = null;
		norvezo_trans_2 = null;
		norvezo_walk_se = null;
		norvezo_attack_1_se = null;
		norvezo_attack_2_se = null;
		norvezo_mix_1_se = null;
		norvezo_mix_2_se = null;
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// The three parts images are loaded only when Data.level is 10. At any other level they stay
	/// null after StopNorvezoParts.
	/// </summary>
	public static void StartNorvezoParts() {
		StopNorvezoParts();
		if (Data.level == 10) {
			norvezo_parts_angel = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_11/norvezo_11_mix_type_1");
			norvezo_parts_god = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_11/norvezo_11_mix_type_2");
			norvezo_parts_human = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_11/norvezo_11_mix_type_3");
		}
	}
	/// <summary>
	/// Only drops the references; the textures are freed at the next UnloadUnusedAssets call made
	/// elsewhere.
	/// </summary>
	public static void StopNorvezoParts() {
		norvezo_parts_angel = null;
		norvezo_parts_god = null;
		norvezo_parts_human = null;
	}
	/// <summary>
	/// All extra characters share the a_norvezo_other_1 folder and differ only by file number,
	/// which is oth + 1. oth 0 loads the norvezo_oth_1_* files into the oth_1 fields.
	/// </summary>
	public static void StartOtherNorvezo(int oth) {
		StopOthNorvezo();
		int oth_no = (oth + 1);
		norvezo_oth_1_walk_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_" + "oth_" + oth_no + "_walk_1");
		norvezo_oth_1_walk_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_" + "oth_" + oth_no + "_walk_2");
		norvezo_oth_1_attack_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_" + "oth_" + oth_no + "_attack_1");
		norvezo_oth_1_attack_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_" + "oth_" + oth_no + "_attack_2");
		norvezo_oth_1_damage = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_" + "oth_" + oth_no + "_damage");
		norvezo_oth_1_down = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_" + "oth_" + oth_no + "_down");
	}
	/// <summary>
	/// Clears without unloading, like StopNorvezoParts.
	/// </summary>
	public static void StopOthNorvezo() {
		norvezo_oth_1_walk_1 = null;
		norvezo_oth_1_walk_2 = null;
		norvezo_oth_1_attack_1 = null;
		norvezo_oth_1_attack_2 = null;
		norvezo_oth_1_damage = null;
		norvezo_oth_1_down = null;
	}
	/// <summary>
	/// Always loads the fixed oth_3 walk and down files from the shared other folder, independent
	/// of StartOtherNorvezo's fields.
	/// </summary>
	public static void StartNorvezoGodness() {
		StopNorvezoGodness();
		norvezo_god_walk_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_oth_3_walk_1");
		norvezo_god_walk_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_oth_3_walk_2");
		norvezo_god_down = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_oth_3_down");
	}
	public static void StopNorvezoGodness() {
		norvezo_god_walk_1 = null;
		norvezo_god_walk_2 = null;
		norvezo_god_down = null;
	}
	/// <summary>
	/// Has an effect only while Data.level is 6 or 7; at other levels the bubble's texture and
	/// visibility are left as they are. The picked texture is kept in the shared static speech
	/// field, so the next call can reuse it.
	/// </summary>
	public static void ChangeSpeech(UnityEngine.GameObject obj, Norvezo.STATE state) {
		if (Data.level == 6 || Data.level == 7) {
			int rnd = 0;
			if (state == Norvezo.STATE.ATTACK) {
				// The attack state always shows a newly picked attack line, numbered 1 through
				// SPEECH_ATTACK_MAX.
				rnd = UnityEngine.Random.Range(1, (SPEECH_ATTACK_MAX + 1));
				speech = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_speech_attack" + Data.prefix + "/speech_" + rnd);
				// obj must have a renderer. renderer.material returns that renderer's own material
				// instance, so the texture change affects only this object.
				obj.renderer.enabled = true;
				obj.renderer.material.mainTexture = speech;
			} else {
				// The mix state always shows a newly picked mix line, numbered 1 through
				// SPEECH_MIX_MAX.
				if (state == Norvezo.STATE.MIX) {
					rnd = UnityEngine.Random.Range(1, (SPEECH_MIX_MAX + 1));
					speech = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_speech_mix" + Data.prefix + "/speech_" + rnd);
					obj.renderer.enabled = true;
					obj.renderer.material.mainTexture = speech;
				} else {
					// When a texture already exists, Random.Range(0, 5) returns 0 to 4, so in 1
					// case of 5 the previous bubble is kept. This can include one left over from
					// an attack or mix. When speech is null, a new one is always picked.
					if (speech == null || UnityEngine.Random.Range(0, 5) != 1) {
						// naive equals 0 in 1 case of 4. Those cases draw from the naive folder,
						// numbered 1 through 5; the other 3 cases draw from the plain folder,
						// numbered 1 through 15.
						int naive = UnityEngine.Random.Range(0, 4);
						if (naive == 0) {
							rnd = UnityEngine.Random.Range(1, (SPEECH_NAIVE_MAX + 1));
							speech = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_speech_naive" + Data.prefix + "/speech_" + rnd);
						} else {
							rnd = UnityEngine.Random.Range(1, (SPEECH_MAX + 1));
							speech = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_speech" + Data.prefix + "/speech_" + rnd);
						}
					}
					// In half the cases the bubble is hidden. Its material keeps the old texture
					// until a later call shows it again.
					if (UnityEngine.Random.Range(0, 2) == 0) {
						obj.renderer.enabled = false;
					} else {
						obj.renderer.enabled = true;
						obj.renderer.material.mainTexture = speech;
					}
				}
			}
		}
	}
	/// <summary>
	/// Loads the fixed parts of the book screen, then sets the mode-switch picture for the current
	/// Data.norvezo_type. No page image is loaded here; ChangeBookPage has to be called for the
	/// first page.
	/// </summary>
	public static void StartBook() {
		book_back = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_back");
		book_current = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_current");
		book_final = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_final");
		book_complete = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_complete");
		book_turn = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_turn");
		book_class_rare = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_rare_class");
		ChangeTo(Data.norvezo_type);
	}
	/// <summary>
	/// Type 0 shows the picture for switching to rare, and any other type shows the picture for
	/// switching to normal. Only the type 0 branch calls UnloadUnusedAssets after clearing book_to.
	/// </summary>
	public static void ChangeTo(int norvezo_type) {
		book_to = null;
		if (norvezo_type == 0) {
			UnityEngine.Resources.UnloadUnusedAssets();
			book_to = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_to_rare");
		} else {
			book_to = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_to_normal");
		}
	}
	/// <summary>
	/// Type 0 pages come from the normal table; every other value reads the rare table with the
	/// same page index.
	/// </summary>
	public static void ChangeBookPage(int norvezo_type, int page) {
		if (norvezo_type == 0) {
			ChangeBookPageNormal(page);
		} else {
			ChangeBookPageRare(page);
		}
	}
	/// <summary>
	/// The four per-page fields are cleared and unused assets unloaded before loading, so only one
	/// page's images stay in memory at a time. The page number + 1 selects the files; page 3, for
	/// example, loads book_desc_4.
	/// </summary>
	public static void ChangeBookPageNormal(int page) {
		book_desc = null;
		book_desc_title = null;
		book_norvezo = null;
		book_class = null;
		UnityEngine.Resources.UnloadUnusedAssets();
		int norvezo_no = (page + 1);
		book_desc = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_desc_" + norvezo_no);
		book_desc_title = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_back_spec");
		// Page 0 reuses the food walk frame from Init instead of loading it again.
		if (page == 0) {
			book_norvezo = norvezo_food_walk_1;
		} else {
			// Pages 4, 5, 7, 8 and 10 show the character's stay_1 frame; all other pages show
			// walk_1.
			bool stay = page == 4 || page == 5 || page == 7 || page == 8 || page == 10;
			// When the page is the stage being played in normal mode, the frames
			// StartNorvezoNormal already holds are reused. Those frames stayed referenced, so the
			// unload above did not free them.
			if (Data.level == page && Data.norvezo_type == 0) {
				if (stay) {
					book_norvezo = norvezo_stay_1;
				} else {
					book_norvezo = norvezo_walk_1;
				}
			} else {
				if (stay) {
					book_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + norvezo_no + "/norvezo_" + norvezo_no + "_stay_1");
				} else {
					book_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_" + norvezo_no + "/norvezo_" + norvezo_no + "_walk_1");
				}
			}
		}
		// Any class value of 8 or more is replaced by the value stored at LEVEL_CLASS[7]. If
		// LEVEL_CLASS[page] were 9 and LEVEL_CLASS[7] were 6, the path would be
		// "img/a_book/class_6". Class images are read from the unprefixed a_book folder.
		if (Data.LEVEL_CLASS[page] >= 8) {
			book_class = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book/class_" + Data.LEVEL_CLASS[7]);
		} else {
			book_class = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book/class_" + Data.LEVEL_CLASS[page]);
		}
	}
	/// <summary>
	/// Clears and unloads the previous page first, as in ChangeBookPageNormal. The rare set number
	/// is page + 1.
	/// </summary>
	public static void ChangeBookPageRare(int page) {
		book_desc = null;
		book_desc_title = null;
		book_norvezo = null;
		book_class = null;
		UnityEngine.Resources.UnloadUnusedAssets();
		int norvezo_no = (page + 1);
		// An unlocked rare set shows its spec title and description. A locked set shows the
		// condition title instead.
		if (Data.rare_enabled[page] == Data.YES) {
			book_desc_title = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_back_spec");
			book_desc = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_desc_rare_" + norvezo_no);
		} else {
			book_desc_title = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_back_cond");
			// Among locked sets, only set 3 (page 2) has its own condition text; every other
			// locked set shows book_desc_rare_1_cond.
			if (norvezo_no == 3) {
				book_desc = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_desc_rare_" + norvezo_no + "_cond");
			} else {
				book_desc = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book" + Data.prefix + "/book_desc_rare_1_cond");
			}
		}
		// Page 7 shows the rare set's walk_1 frame; every other page shows stay_1.
		if (page == 7) {
			book_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + norvezo_no + "/norvezo_rare_" + norvezo_no + "_walk_1");
		} else {
			book_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_rare_" + norvezo_no + "/norvezo_rare_" + norvezo_no + "_stay_1");
			UnityEngine.Debug.Log(book_norvezo);
		}
		// Rare class numbers are used exactly as stored, with no cap at 8 as on normal pages.
		book_class = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_book/class_" + Data.LEVEL_CLASS_RARE[page]);
	}
	/// <summary>
	/// Releases every book texture, including the per-page ones, and then unloads them.
	/// </summary>
	public static void StopBook() {
		book_back = null;
		book_desc = null;
		book_desc_title = null;
		book_current = null;
		book_norvezo = null;
		book_class = null;
		book_class_rare = null;
		book_final = null;
		book_complete = null;
		book_turn = null;
		book_to = null;
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Loads the album digits and every item thumbnail, opens the all-items view, and then loads
	/// the album's header, footer and button images.
	/// </summary>
	public static void StartAlbum() {
		int i = 0;
		while (i < 10) {
			album_num[i] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_num_" + i);
			i++;
		}
		i = 0;
		while (i < album_items.Length) {
			album_items[i] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/items/item_" + (i + 1) + "_s");
			i++;
		}
		// This call unloads unused assets after the digits and thumbnails are already referenced,
		// so they are not freed.
		ChangeAlbum(true, 0);
		album_header = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_header");
		album_fotter = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_fotter");
		album_item_none = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_item_none");
		album_b_back = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_b_back");
		album_b_detail = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_b_detail");
		album_need_coin = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_need_coin");
	}
	/// <summary>
	/// all = true shows the grid background alone with no picked item. all = false shows the detail
	/// background with the large image of item pickup + 1 and its description. For pickup 4, for
	/// example, it loads item_5_l and album_item_desc_5.
	/// </summary>
	public static void ChangeAlbum(bool all, int pickup) {
		// Only the background and the pickup image are cleared before unloading. album_desc and
		// album_norvezo keep their references until the detail branch replaces them.
		album_bg = null;
		album_pickup = null;
		UnityEngine.Resources.UnloadUnusedAssets();
		if (all) {
			album_bg = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_bg_item_all");
		} else {
			album_bg = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_bg_item");
			album_pickup = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/items/item_" + (pickup + 1) + "_l");
			album_desc = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_album/gui/album_item_desc_" + (pickup + 1));
			// Each item index from 0 to 9 shows one fixed character frame from the normal or other
			// folders. Any other index leaves album_norvezo as it was.
			if (pickup == 0) {
				album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_1/norvezo_1_walk_1");
			} else {
				if (pickup == 1) {
					album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_2/norvezo_2_attack_1");
				} else {
					if (pickup == 2) {
						album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_1/norvezo_1_down");
					} else {
						if (pickup == 3) {
							album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_2/norvezo_2_stay_2");
						} else {
							if (pickup == 4) {
								album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_4/norvezo_4_stay_1");
							} else {
								if (pickup == 5) {
									album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_2/norvezo_2_walk_2");
								} else {
									if (pickup == 6) {
										album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_1/norvezo_1_trans_1");
									} else {
										if (pickup == 7) {
											album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_other_1/norvezo_oth_4_down");
										} else {
											if (pickup == 8) {
												album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_1/norvezo_1_damage");
											} else {
												if (pickup == 9) {
													album_norvezo = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_norvezo_3/norvezo_3_walk_2");
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Drops the album references without calling UnloadUnusedAssets, so the textures are freed at
	/// the next unload made by any other method. album_pickup, album_desc and album_norvezo keep
	/// their references after this call.
	/// </summary>
	public static void StopAlbum() {
		int i = 0;
		while (i < 10) {
			album_num[i] = null;
			i++;
		}
		i = 0;
		while (i < album_items.Length) {
			album_items[i] = null;
			i++;
		}
		album_need_coin = null;
		album_b_detail = null;
		album_header = null;
		album_fotter = null;
		album_item_none = null;
		album_b_back = null;
		album_bg = null;
	}
	/// <summary>
	/// Help page no shows help_(no + 1), so no 0 loads "img/a_help/help_1". A new call replaces the
	/// previous reference, and StopHelp unloads it.
	/// </summary>
	public static void StartHelp(int no) {
		help = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_help/help_" + (no + 1));
	}
	public static void StopHelp() {
		help = null;
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// The two label images come from the prefixed gauge folder, while the gauge bars come from the
	/// shared one. StopGodFight releases all six images.
	/// </summary>
	public static void StartGodFight() {
		power_str = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge" + Data.prefix + "/power_str");
		power_gauge_front = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/power_gauge_front");
		power_gauge_max = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/power_gauge_max");
		god_str = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge" + Data.prefix + "/god_str");
		god_gauge_front = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/god_gauge_front");
		god_gauge_max = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_gauge/god_gauge_max");
	}
	public static void StopGodFight() {
		power_str = null;
		power_gauge_front = null;
		power_gauge_max = null;
		god_str = null;
		god_gauge_front = null;
		god_gauge_max = null;
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// _level is checked against LAST_GOD, LAST_CHAOS, LAST_NORVEZO and LEVEL_ALL_MAX in that
	/// order, and the first match sets the background. With no match, the background stays null
	/// after StopLastQuery. The yes and no buttons are loaded in every case.
	/// </summary>
	public static void StartLastQuery(int _level) {
		StopLastQuery();
		if (_level == Data.LAST_GOD) {
			last_query_back = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_query" + Data.prefix + "/query_last_god");
		} else {
			if (_level == Data.LAST_CHAOS) {
				last_query_back = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_query" + Data.prefix + "/query_last_chaos");
			} else {
				if (_level == Data.LAST_NORVEZO) {
					last_query_back = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_query" + Data.prefix + "/query_last_norvezo");
				} else {
					if (_level == Data.LEVEL_ALL_MAX) {
						last_query_back = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_query" + Data.prefix + "/query_retry");
					}
				}
			}
		}
		query_yes = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_query" + Data.prefix + "/query_yes");
		query_no = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_query" + Data.prefix + "/query_no");
	}
	public static void StopLastQuery() {
		last_query_back = null;
		query_yes = null;
		query_no = null;
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// The god and norvezo endings fill only ending_desc_2. The chaos ending fills both fields. Any
	/// other level leaves both null after StopEndingDesc.
	/// </summary>
	public static void StartEndingDesc(int level) {
		StopEndingDesc();
		if (level == Data.LAST_GOD) {
			ending_desc_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_ending" + Data.prefix + "/ending_god");
		} else {
			if (level == Data.LAST_CHAOS) {
				ending_desc_1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_ending" + Data.prefix + "/ending_chaos_1");
				ending_desc_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_ending" + Data.prefix + "/ending_chaos_2");
			} else {
				if (level == Data.LAST_NORVEZO) {
					ending_desc_2 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_ending" + Data.prefix + "/ending_norvezo");
				}
			}
		}
	}
	public static void StopEndingDesc() {
		ending_desc_1 = null;
		ending_desc_2 = null;
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Loads ending_n from the prefixed ending folder after releasing the previous image; n 2, for
	/// example, loads "ending_2".
	/// </summary>
	public static void StartEnding(int n) {
		StopEnding();
		ending_str = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/a_ending" + Data.prefix + "/ending_" + n);
	}
	public static void StopEnding() {
		ending_str = null;
		UnityEngine.Resources.UnloadUnusedAssets();
	}
}
