/*
 * Computes the screen rectangles of the game's GUI elements and keeps them in static fields:
 * gauges, corner buttons, dialogs, the book pages and the album grid. Init records a
 * portrait-shaped screen size and derives the centre point and the spacing units pad and ad. Each
 * Start, Set or Change method then lays out one screen by building GuiUtils, GuiUtilsGauge,
 * GuiUtilsNum or GuiUtilsDialog objects from Size.GetRectByWidth sizes and from the rectangles of
 * elements placed before them. Because positions chain, the calls have an order: Init first,
 * StartMain before SetEnergyGauge, and SetEnergyGauge before StartPowerGauge. StartBook must also
 * run before ChangeBookPage, and StartAlbum before ChangeAlbum or GetAlbumNorvezo. The shared size
 * and n_size fields are scratch values that each method overwrites.
 */
using UnityEngine;
using System;

/// <summary>
/// The class holds no state beyond these static fields. Each element field stays null until the
/// method that lays out its screen has run. Running that method again replaces the objects with new
/// ones at freshly computed positions.
/// </summary>
public static class GuiResources {
    // エネルギーゲージ
    [NonSerialized]
    public static GuiUtils     energy_str;
    /// <summary>
    /// Built by SetEnergyGauge, not by StartMain. Its rectangle is the anchor that StartPowerGauge
    /// stacks the power label and gauge under.
    /// </summary>
    [NonSerialized]
    public static GuiUtilsGauge     energy_gauge;
    /// <summary>
    /// Digits for the experience needed to reach the next level. SetEnergyGauge rebuilds this on
    /// every call, with a digit count that matches the value.
    /// </summary>
    [NonSerialized]
    public static GuiUtilsNum     energy_num;
    // パワーゲージ
    [NonSerialized]
    public static GuiUtils     power_str;
    [NonSerialized]
    public static GuiUtilsGauge     power_gauge;
    [NonSerialized]
    public static GuiUtilsNum     power_num;
    // 神の信仰ゲージ
    [NonSerialized]
    public static GuiUtils     god_str;
    [NonSerialized]
    public static GuiUtilsGauge     god_gauge;
    [NonSerialized]
    public static GuiUtilsNum     god_num;
    // ステータスボード
    [NonSerialized]
    public static GuiUtils     icon_status;
    // 音量ボタン
    [NonSerialized]
    public static GuiUtils     icon_volume;
    // あきらめるボタン
    [NonSerialized]
    public static GuiUtils     icon_retry;
    // 図鑑ボタン
    [NonSerialized]
    public static GuiUtils     icon_album;
    // レビューボタン
    [NonSerialized]
    public static GuiUtils     icon_review;
    // キリンボタン
    [NonSerialized]
    public static GuiUtils     icon_giraffe;
    // アロパカツイートボタン
    [NonSerialized]
    public static GuiUtils     tweet;
    // 図鑑背景
    [NonSerialized]
    public static GuiUtils     book_back;
    // 図鑑説明
    [NonSerialized]
    public static GuiUtils     book_desc;
    [NonSerialized]
    public static GuiUtils     book_desc_title;
    // 図鑑アロパカ
    [NonSerialized]
    public static GuiUtils     book_norvezo;
    /// <summary>
    /// ChangeBookPage assigns this twice. After the call it holds the second, lower rectangle under
    /// the W number, not the first one near the top of the page.
    /// </summary>
    [NonSerialized]
    public static GuiUtils     book_current;
    [NonSerialized]
    public static GuiUtils     book_b_prev;
    [NonSerialized]
    public static GuiUtils     book_b_back;
    [NonSerialized]
    public static GuiUtils     book_b_next;
    /// <summary>
    /// Two digits with a cap of 10. It shows the book page number plus one.
    /// </summary>
    [NonSerialized]
    public static GuiUtilsNum     book_num_level;
    // HP
    [NonSerialized]
    public static GuiUtilsNum    book_num_h;
    [NonSerialized]
    public static GuiUtilsNum    book_num_w;
    /// <summary>
    /// Placed over the first digit of book_num_h, shifted up by 15% of its own height so it covers
    /// the spot where the number sits.
    /// </summary>
    [NonSerialized]
    public static GuiUtils    book_num_h_none;
    [NonSerialized]
    public static GuiUtils    book_num_w_none;
    // 図鑑レア
    [NonSerialized]
    public static GuiUtils    book_class_1;
    [NonSerialized]
    public static GuiUtils    book_class_2;
    [NonSerialized]
    public static GuiUtils    book_class_rare;
    [NonSerialized]
    public static GuiUtils    book_class_none;
    // 図鑑最終進化
    [NonSerialized]
    public static GuiUtils    book_final;
    // 図鑑完成率
    [NonSerialized]
    public static GuiUtils    book_complete;
    [NonSerialized]
    public static GuiUtilsNum    book_comp_num;
    // 図鑑ターン
    [NonSerialized]
    public static GuiUtils    book_turn;
    [NonSerialized]
    public static GuiUtilsNum    book_turn_num;
    // 図鑑で
    [NonSerialized]
    public static GuiUtils    book_to;
    // 図鑑レアオーブ出現条件
    [NonSerialized]
    public static GuiUtils    book_rare_cond;
    // 説明文
    [NonSerialized]
    public static GuiUtilsDialog    game_desc;
    // ヘルプ説明
    [NonSerialized]
    public static GuiUtils    help_desc;
    // ヘルプ次のページへ
    [NonSerialized]
    public static GuiUtils     help_next;
    
    // 最終確認
    [NonSerialized]
    public static GuiUtils     last_query_back;
    [NonSerialized]
    public static GuiUtils     last_query_yes;
    [NonSerialized]
    public static GuiUtils     last_query_no;
    
    // エンディング
    [NonSerialized]
    public static GuiUtils     ending_desc;
    [NonSerialized]
    public static GuiUtils     ending_str;
    
    // アロパカ図鑑
    // アロパカ図鑑全体
    [NonSerialized]
    public static GuiUtils     album_bg_all;
    // アロパカ図鑑背景
    [NonSerialized]
    public static GuiUtils     album_bg;
    // アロパカ図鑑ヘッダー
    [NonSerialized]
    public static GuiUtils     album_header;
    // アロパカ図鑑フッター
    [NonSerialized]
    public static GuiUtils     album_fotter;
    // アロパカ図鑑戻るボタン
    [NonSerialized]
    public static GuiUtils     album_b_back;
    // アロパカ図サムネイル
    [NonSerialized]
    public static GuiUtils[]     album_items = new GuiUtils[Data.ITEM_ALBUM_MAX];
    // アロパカ図サムネイル
    [NonSerialized]
    public static GuiUtils     album_norvezo;
    /// <summary>
    /// Rectangle for the selected album item, set by ChangeAlbum. album_norvezo, shown with it, is
    /// set by GetAlbumNorvezo, or by ChangeAlbum itself for item 7.
    /// </summary>
    [NonSerialized]
    public static GuiUtils     album_pickup;
    // 詳細表示ボタン
    [NonSerialized]
    public static GuiUtils[]   album_b_detail = new GuiUtils[Data.ITEM_ALBUM_MAX];
    // 必要コイン表示
    [NonSerialized]
    public static GuiUtils[]     album_need_coin = new GuiUtils[Data.ITEM_ALBUM_MAX]; 
    // アロパカ図鑑疑問符
    [NonSerialized]
    public static GuiUtils[]   album_item_none = new GuiUtils[Data.ITEM_ALBUM_MAX];
    // アロパカコンプリート回数表示
    [NonSerialized]
    public static GuiUtilsNum[]   album_item_all_no = new GuiUtilsNum[Data.ITEM_ALBUM_MAX];
    // 必要コインのスラッシュ
    [NonSerialized]
    public static GuiUtilsNum[]   album_nume_coin = new GuiUtilsNum[Data.ITEM_ALBUM_MAX];
    /// <summary>
    /// Paired per item with album_nume_coin. In StartAlbum the numerator shows the coins held and
    /// the denominator shows the coins that item needs.
    /// </summary>
    [NonSerialized]
    public static GuiUtilsNum[]   album_deno_coin = new GuiUtilsNum[Data.ITEM_ALBUM_MAX];
    // アロパカの説明背景
    [NonSerialized]
    public static GuiUtils     album_desc;
    // 所持コインの表示の数字
    [NonSerialized]
    public static GuiUtilsNum     album_coin_total_count;
    /// <summary>
    /// Current coins and lifetime coin total share one x and differ only in y inside album_bg.
    /// </summary>
    [NonSerialized]
    public static GuiUtilsNum     album_coin_count;
    
    // レビューの説明背景
    [NonSerialized]
    public static GuiUtils     review_desc;
    [NonSerialized]
    public static GuiUtils     review_yes;
    [NonSerialized]
    public static GuiUtils     review_no;
    [NonSerialized]
    public static GuiUtils     review_refuse;
    
    // 期待値キリンカシャ説明
    [NonSerialized]
    public static GuiUtils     giraffe_desc;
    [NonSerialized]
    public static GuiUtils     giraffe_info_back;
    //ボーナス報酬報酬確認
    [NonSerialized]
    public static GuiUtils     reward_icon;
    /// <summary>
    /// Centred dialog. Its yes and no buttons sit 70% of the way down it.
    /// </summary>
    [NonSerialized]
    public static GuiUtils     reward_prompt;
    [NonSerialized]
    public static GuiUtils     reward_yes;
    [NonSerialized]
    public static GuiUtils     reward_no;

    //　スクリーンのサイズ
    [NonSerialized]
    public static float         scr_w;
    /// <summary>
    /// Init swaps Screen.width and Screen.height when the orientation is not Portrait. As a result,
    /// scr_w and scr_h always describe a portrait layout, and every placement below is written for
    /// that shape.
    /// </summary>
    [NonSerialized]
    public static float         scr_h;
    /// <summary>
    /// Half of scr_w and scr_h. Most dialogs centre on this point by subtracting half of their own
    /// size.
    /// </summary>
    [NonSerialized]
    public static float         scr_wc;
    [NonSerialized]
    public static float         scr_hc;
    
    // 基準
    [NonSerialized]
    public static float         ad;
    /// <summary>
    /// Small spacing unit used everywhere for margins and nudges. It scales with the screen height,
    /// so on a 1136-pixel-tall screen it is 14.2.
    /// </summary>
    [NonSerialized]
    public static float         pad;
    // 基準背景幅
    [NonSerialized]
    public static float         b_ad;

    /// <summary>
    /// Scratch size shared by all layout methods. Each element overwrites it just before being
    /// built, so its value between calls is whatever the last placed element used.
    /// </summary>
    [NonSerialized]
    public static Size         size;
    /// <summary>
    /// Second scratch size, used when a layout needs two sizes at once. Examples are the book back
    /// with the turn label in StartBook, and the god label with its gauge in StartGodGauge.
    /// </summary>
    [NonSerialized]
    public static Size         n_size;    

    // 初期化
    public static void Init () {
        // 画面のサイズを設定
        if ( Screen.orientation == ScreenOrientation.Portrait ) {
            //幅
            scr_w = Screen.width;
            // 高さ
            scr_h = Screen.height;
        } else {
            // 幅
            scr_w = Screen.height;
            // 高さ
            scr_h = Screen.width;
        }
        // 中心点
        scr_wc = scr_w / 2;
        // Worked example for a 640 by 1136 portrait screen. The centre is (320, 568), ad is 1136 ×
        // 0.1041 ≈ 118.3, pad is 14.2 and b_ad is 640 × 0.265625 = 170.
        scr_hc = scr_h / 2;

        //基準
        ad  = scr_h * 0.1041f ;
        // 説明文余白
        pad = scr_h / 80f;
        //基準背景幅
        b_ad = scr_w * 0.265625f;
    }
    // メインGUI
    public static void StartMain () {
        
        //--
        // 左上base
        //--
        size = Size.GetRectByWidth( 37 , 18 );
        // エネルギーゲージ
        float y = pad;
        // The energy label is inset two pads from the left and one from the top. SetEnergyGauge
        // later places the gauge directly under it and the level-up digits beside it.
        float x = pad * 2;
        energy_str = new GuiUtils( 
            x , y ,
            size.w , size.h
        );
        
        //--
        // 右下base
        //--
        int gui_y_pad = 0;
        
        // The bottom-right row is built from right to left. Each button's x is the previous
        // button's xMin minus its own width, so the three buttons abut with no gap, and the row
        // ends ad above the screen bottom.
        size = Size.GetRectByWidth( 90 , 90 );
        // ステータスボード
        y = scr_h - size.h - ad - gui_y_pad;
        // All three bottom-right buttons reuse this y, which comes from the 90-unit status size.
        // The 108-unit album icon is therefore top-aligned with its neighbours and reaches lower
        // than they do.
        x = scr_w - size.w;
        icon_status = new GuiUtils( 
            x , y , 
            size.w , size.h 
        );
        
        // 図鑑
        size = Size.GetRectByWidth( 108f , 108f );
        // icon_status must already exist at this point, because its left edge is the anchor for
        // the album icon.
        x = icon_status.rect.xMin - size.w;
        icon_album = new GuiUtils( 
            x , y , 
            size.w , size.h 
        );

        // あきらめるボタン
        size = Size.GetRectByWidth( 90 , 90 );
        x = icon_album.rect.xMin -size.w;
        icon_retry = new GuiUtils( 
            x , y , 
            size.w , size.h 
        );
        
        // アロパカツイートボタン
        size = Size.GetRectByWidth( 82 , 68 );
        // The bottom-left group starts with the tweet button flush against the left edge. Its
        // bottom is also ad above the screen bottom.
        y = scr_h - size.h - ad - gui_y_pad;
        x = 0;
        tweet = new GuiUtils( 
            x , y , 
            size.w , size.h 
        );

        // ボーナス
        size = Size.GetRectByWidth( 100 , 100 );
        // The bonus icon stacks above the tweet button, one pad higher than the tweet button's top
        // edge.
        y = tweet.rect.yMin - size.h - pad;
        x = 0;
        reward_icon = new GuiUtils( 
            x , y , 
            size.w , size.h 
        );
        
        // 音量ボタン
        size = Size.GetRectByWidth( 82 , 68 );
        y = scr_h - size.h - ad - gui_y_pad;
        // Adding the current size.w to tweet.xMin equals adding tweet's own width, but only
        // because both requests use 82 by 68.
        x = tweet.rect.xMin + size.w;
        icon_volume = new GuiUtils( 
            x , y , 
            size.w , size.h 
        );
        
        // キリンボタン
        size = Size.GetRectByWidth( 71.25f , 83.25f );
        y = scr_h - size.h - ad - gui_y_pad;
        // The giraffe and review buttons follow the volume button left to right. Each one starts
        // half a pad after the previous button's right edge.
        x = icon_volume.rect.xMin + icon_volume.rect.width + pad * 0.5f;
        icon_giraffe = new GuiUtils( 
            x , y , 
            size.w , size.h 
        );
        
        // レビューボタン
        size = Size.GetRectByWidth( 58.5f , 76.5f );
        y = scr_h - size.h - ad - gui_y_pad;
        x = icon_giraffe.rect.xMin + icon_giraffe.rect.width + pad * 0.5f;
        icon_review = new GuiUtils( 
            x , y , 
            size.w , size.h 
        );
        
        // 説明文
        size = Size.GetRectByWidth( 330 , 119 );
        // Only x is centred here. y is the screen centre itself, so the dialog's top edge sits at
        // mid-screen and the dialog extends downward.
        y = scr_hc;
        x = scr_wc - size.w / 2;
        game_desc = new GuiUtilsDialog(
            x , y ,
            size.w , size.h
        );
        
        // レビュー説明
        size = Size.GetRectByWidth( 391 , 246 );
        // Centred on the screen in both directions. Its three buttons are sized and placed from
        // this rectangle below.
        y = scr_hc - size.h / 2;
        x = scr_wc - size.w / 2;
        review_desc = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // はい
        size.w  = review_desc.rect.width * 0.266f;
        size.h = review_desc.rect.height * 0.44f;
        // The three review buttons share one size and one y. Each is 26.6% of the dialog's width
        // and 44% of its height, and their top is 45% of the way down the dialog.
        y = review_desc.rect.yMin + review_desc.rect.height * 0.45f;
        // Let c be the dialog's centre and w the button width. Yes spans c − 1.6w to c − 0.6w, no
        // spans c − 0.5w to c + 0.5w, and refuse spans c + 0.5w to c + 1.5w. Yes is therefore set
        // apart by a 0.1w gap while no and refuse touch. For a 391-wide dialog, w ≈ 104 and the
        // gap is about 10.
        x = review_desc.rect.xMin + review_desc.rect.width / 2 - size.w * 1.6f;
        review_yes = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // ごめん
        x = review_desc.rect.xMin + review_desc.rect.width / 2 - size.w * 0.5f;
        review_no = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // 2度と書かない
        x = review_desc.rect.xMin + review_desc.rect.width / 2 + size.w * 0.5f;
        review_refuse = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // 期待値キリン
        size = Size.GetRectByWidth( 560 , 299.6f );
        // Centred dialog for the giraffe explanation. The small icon below is anchored to its
        // bottom-left corner.
        y = scr_hc - size.h / 2;
        x = scr_wc - size.w / 2;
        giraffe_desc = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // キリちゃん
        size.w  = giraffe_desc.rect.width * 0.15f;
        // The icon is square, with a side of 15% of the dialog's width.
        size.h = size.w;
        // Places the icon in the dialog's bottom-left corner: its bottom edge meets the dialog's
        // bottom and its left edge meets the dialog's left.
        y = giraffe_desc.rect.yMin +giraffe_desc.rect.height - size.h;
        x = giraffe_desc.rect.xMin;
        giraffe_info_back = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // ボーナス報酬確認
        size = Size.GetRectByWidth( 568 , 480 );
        // The bonus prompt is centred on the screen, like the other dialogs.
        y = scr_hc - size.h / 2;
        x = scr_wc - size.w / 2;
        reward_prompt = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // いいえ
        size.w  = review_desc.rect.width * 0.55f;
        // Both reward buttons take their size from review_desc, not from reward_prompt, so
        // review_desc must be built earlier in this method. They are 55% of its width and 30% of
        // its height.
        size.h = review_desc.rect.height * 0.3f;
        y = reward_prompt.rect.yMin + reward_prompt.rect.height * 0.7f;
        // The no button starts 10% in from the prompt's left edge. The yes button below starts at
        // the prompt's horizontal centre. Both share the y at 70% of the way down.
        x = reward_prompt.rect.xMin + reward_prompt.rect.width * 0.1f;
        reward_no = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // はい
        x = reward_prompt.rect.xMin + reward_prompt.rect.width / 2;
        reward_yes = new GuiUtils(
            x , y ,
            size.w , size.h
        );
    }
    
    // エネルギーゲージの設定
    public static void SetEnergyGauge ( int cur , int gauge_max ) {
        
        // エネルギーゲージ
        size = Size.GetRectByWidth( 178 , 26 );
        // Needs energy_str from StartMain. The gauge starts right under the label's bottom edge
        // and one pad from the left.
        float y = energy_str.rect.yMin + energy_str.rect.height;
        float x = pad;
        // Fill ratio of the gauge. The float cast keeps the division from truncating, so cur 30 of
        // gauge_max 120 gives 0.25. A gauge_max of 0 yields a non-finite float rather than an
        // exception.
        float s = (float)cur / gauge_max;
        energy_gauge = new GuiUtilsGauge (
            x , y ,
            size.w , size.h ,
            s , gauge_max
        );
        // The energy gauge uses its own front and full-gauge textures. The back, left-cap and body
        // textures are shared with the power and god gauges.
        energy_gauge.SetTextures(     
            Textures.any_gauge_front , Textures.any_gauge_back ,
            Textures.any_gauge_l ,  Textures.any_gauge ,
            Textures.any_gauge_max
        );
        
        // どのぐらいでレベルアップするか
        size = Size.GetRectByWidth( 11.9f , 18.2f );
        // The level-up digits sit on the same top line as the energy label, to its right above the
        // gauge.
        y = energy_str.rect.yMin;
        // The digit count of nextexp picks both the width in digits and how far along the gauge
        // the number starts, moving longer numbers left. 1234 gives 4 digits at 30% of the gauge
        // width, 250 gives 3 at 45%, 42 gives 2 at 50% and 7 gives 1 at 70%. Zero or negative
        // values fall into the single-digit case, and values of 10000 or more still get 4 digits.
        int nextexp = Data.GetNextExp();
        int max;
        if ( nextexp / 1000 > 0 ) {
            max = 4;
            x = energy_gauge.rect.xMin + energy_gauge.rect.width * 0.3f;
        } else if ( nextexp / 100 > 0 ) {
            max = 3;
            x = energy_gauge.rect.xMin + energy_gauge.rect.width * 0.45f;
        } else if ( nextexp / 10 > 0 ) {
            max = 2;
            x = energy_gauge.rect.xMin + energy_gauge.rect.width * 0.5f;
        } else {
            max = 1;
            x = energy_gauge.rect.xMin + energy_gauge.rect.width * 0.7f;
        }
        energy_num = new GuiUtilsNum(
            max, x , y ,
            size.w , size.h , Data.GetNextExp() , size.w
        );
        
    }
 
    //--
    //図鑑
    public static void StartBook () {
    
        // 図鑑背景
        size = Size.GetRectByWidth( 457.2f , 636.3f );
        // n_size is the turn label's size. It is used both to lower the back and, below, to size
        // the label itself.
        n_size = Size.GetRectByWidth( 162f , 41.4f );
        int aspect_pad = 0;
        // On screens taller than wide, the back is raised by 100 times the amount the
        // height-to-width ratio exceeds 1, truncated. For example, 1136 / 640 = 1.775 gives a
        // raise of 77.
        if ( ( scr_h / scr_w ) > 1 ) {
            aspect_pad = (int)((scr_h / scr_w - 1) * 100);
        }        
        // The back's bottom edge lands at scr_h − ad − pad, then moved n_size.h lower and
        // aspect_pad higher.
        float y = scr_h - ad - pad - size.h + n_size.h - aspect_pad; // ターン表示と被るので
        float x = scr_wc - size.w / 2;
        book_back = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // ターン表示
        y = book_back.rect.yMin - n_size.h;
        x = book_back.rect.xMin + GuiResources.pad;
        book_turn = new GuiUtils(
            x , y ,
            n_size.w , n_size.h
        );
        
        // ターンの数
        size = Size.GetRectByWidth( 21.75f , 24.75f );
        // The turn digits sit inside the label, 19% down and 15% across.
        y =  book_turn.rect.yMin + book_turn.rect.height * 0.19f;
        x = book_turn.rect.xMin + book_turn.rect.width * 0.15f;
        // Three digits with a cap of 999. The displayed value is game_turn + 1, so a stored turn
        // of 0 shows as 1.
        book_turn_num = new GuiUtilsNum(
            3, x , y ,
            size.w , size.h , 999
        );
        book_turn_num.WhiteEnable();
        book_turn_num.SetNumber( Data.game_turn + 1 , true );
        
        // 前ページへ
        size = Size.GetRectByWidth( 126.9f , 71.1f );
        // The three navigation buttons share this y, one pad above the back's bottom edge. They
        // run left to right, each starting at the previous button's right edge.
        y = book_back.rect.yMin + book_back.rect.height - size.h  - pad;
        x = book_back.rect.xMin + pad;
        book_b_back = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // 戻るへ
        size = Size.GetRectByWidth( 88.2f , 71.1f );
        // book_b_prev and book_b_next both use the 88.2 by 71.1 size requested here.
        x = book_b_back.rect.xMin+ book_b_back.rect.width;
        book_b_prev = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // 次のページへ
        x = book_b_prev.rect.xMin+ book_b_prev.rect.width;
        book_b_next = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // 図鑑説明
        size = Size.GetRectByWidth( 401.4f , 249.3f );
        // The description box is centred horizontally on the back. Its top edge is two pads above
        // the back's vertical middle.
        y = book_back.rect.yMin + book_back.rect.height / 2 - pad * 2;
        x = book_back.rect.xMin + book_back.rect.width / 2 - size.w / 2;
        book_desc = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // タイトル表示
        size = Size.GetRectByWidth( 125.1f , 31.5f );
        // The title tab sits right on top of book_desc and is left-aligned with it.
        y = book_desc.rect.yMin - size.h;
        x = book_desc.rect.xMin;
        book_desc_title = new GuiUtils(
            x , y , 
            size.w , size.h
        );
        
        size = Size.GetRectByWidth( 155.1f , 39.6f );
        // Placed one pad to the right of book_b_next. It is raised 1.4 of its own heights above
        // the back's bottom edge.
        y = book_back.rect.yMin + book_back.rect.height - size.h * 1.4f;
        x = book_b_next.rect.xMin + book_b_next.rect.width + pad;
        book_to = new GuiUtils(
            x , y , 
            size.w , size.h
        );
        
        size = Size.GetRectByWidth( 307.2f , 201.6f );
        // The rare-orb condition panel is centred on book_back in both directions.
        y = book_back.rect.yMin + book_back.rect.height / 2 - size.h /2;
        x = book_back.rect.xMin + book_back.rect.width / 2 - size.w /2;
        book_rare_cond = new GuiUtils(
            x , y , 
            size.w , size.h
        );
        
    }

    // 図鑑の切り替え
    public static void ChangeBookPage ( int norvezo_type , int page ) {
        // Asks Unity to release assets that are no longer referenced before the page is rebuilt.
        // The call starts an asynchronous operation, and this method does not wait for it to
        // finish.
        Resources.UnloadUnusedAssets();
        
        // 図鑑アロパカ
        float _y = 0 , _x = 0;
        // A norvezo_type of 0 selects one of the fourteen regular pages, 0 to 13; any other value
        // selects one of the ten rare pages, 0 to 9. Each page has its own picture size and its
        // own offset from book_back's top and right edges, given in pads and in fractions of the
        // picture's width.
        if ( norvezo_type == 0 ) {
            if ( page == 0 ) {
                size = Size.GetRectByWidth( 181 , 282.6f );
                _y = book_back.rect.yMin + pad * 2.5f;
                // For page 0, the picture's right edge sits 3 pads inside the back's right edge
                // and its top sits 2.5 pads below the back's top.
                _x = book_back.rect.xMin + book_back.rect.width - size.w - pad * 3;
            } else if ( page == 1 ) {
                size = Size.GetRectByWidth( 161.6f , 289.6f );
                _y = book_back.rect.yMin + pad * 2;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1.4f;
            } else if ( page == 2 ) {
                size = Size.GetRectByWidth( 252 , 314.4f );
                _y = book_back.rect.yMin + pad * 1;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1f;
            } else if ( page == 3 ) {
                size = Size.GetRectByWidth( 337.5f , 349.2f );
                // A negative pad multiple lifts the picture above book_back's top. A factor below
                // 1 on size.w lets it run past the right edge; here 0.7 leaves 30% of its width
                // outside.
                _y = book_back.rect.yMin - pad * 2;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.7f;
            } else if ( page == 4 ) {
                size = Size.GetRectByWidth( 469 , 313 );
                _y = book_back.rect.yMin + pad * 2;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.8f;
            } else if ( page == 5 ) {
                size = Size.GetRectByWidth( 429.6f , 370.4f );
                _y = book_back.rect.yMin - pad * 3;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.65f;
            } else if ( page == 6 ) {
                size = Size.GetRectByWidth( 277.2f , 390.6f );
                _y = book_back.rect.yMin - pad * 3;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.9f - pad * 0;
            } else if ( page == 7 ) {
                size = Size.GetRectByWidth( 204.6f , 367.8f );
                _y = book_back.rect.yMin - pad * 3 ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w - pad * 0 ;
            } else if ( page == 8 ) {
                size = Size.GetRectByWidth( 338.4f , 257.4f );
                _y = book_back.rect.yMin + pad * 3.5f ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.85f ;
            } else if ( page == 9 ) {
                size = Size.GetRectByWidth( 364.7f , 363.3f );
                _y = book_back.rect.yMin - pad * 3.5f ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.7f ;
            } else if ( page == 10 ) {
                size = Size.GetRectByWidth( 550.4f , 412.8f );
                _y = book_back.rect.yMin - pad * 3.5f ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.6f ;
            } else if ( page == 11 ) {
                size = Size.GetRectByWidth( 353.5f , 556.5f );
                _y = book_back.rect.yMin - pad * 2.5f ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.7f ;
            } else if ( page == 12 ) {
                size = Size.GetRectByWidth( 438.4f , 546.4f );
                _y = book_back.rect.yMin - pad * 5.5f ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.7f ;
            } else if ( page == 13 ) {
                size = Size.GetRectByWidth( 161.6f , 289.6f );
                _y = book_back.rect.yMin + pad * 2;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1.2f ;
            }
        } else {
            if ( page == 0 ) {
                size = Size.GetRectByWidth( 270 , 200.7f );
                _y = book_back.rect.yMin + pad * 4;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.9f;
            } else if ( page == 1 ) {
                size = Size.GetRectByWidth( 137.2f , 242.2f );
                _y = book_back.rect.yMin + pad * 3 ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1.4f ;
            } else if ( page == 2 ) {
                size = Size.GetRectByWidth( 171 , 275 );
                _y = book_back.rect.yMin + pad * 2;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1.2f ;
            } else if ( page == 3 ) {
                size = Size.GetRectByWidth( 260 , 224 );
                _y = book_back.rect.yMin + pad * 4 ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.9f ;
            } else if ( page == 4 ) {
                size = Size.GetRectByWidth( 253 , 411.4f );
                _y = book_back.rect.yMin - pad * 2 ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.9f ;
            } else if ( page == 5 ) {
                size = Size.GetRectByWidth( 400 , 240 );
                _y = book_back.rect.yMin + pad * 4 ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 0.7f ;
            } else if ( page == 6 ) {
                size = Size.GetRectByWidth( 160 , 210 );
                _y = book_back.rect.yMin + pad * 4 ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1.2f ;
            } else if ( page == 7 ) {
                size = Size.GetRectByWidth( 204.6f , 330f );
                _y = book_back.rect.yMin + pad * 1;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1f;           
            } else if ( page == 8 ) {
                size = Size.GetRectByWidth( 137.5f , 308 );
                _y = book_back.rect.yMin + pad * 2 ;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1.4f ;
            } else if ( page == 9 ) {
                size = Size.GetRectByWidth( 121 , 308 );
                _y = book_back.rect.yMin + pad * 2;
                _x = book_back.rect.xMin + book_back.rect.width - size.w * 1.4f;
            }
        }
        // 小さくする
        size.w = size.w * 0.9f ;
        size.h = size.h * 0.9f;
        // The picture is drawn at 90% of the chosen size, while _x and _y keep the values computed
        // from the full size, so it shrinks toward its top-left corner. A page number with no
        // branch leaves _x and _y at 0 and size at whatever the previous layout call left.
        book_norvezo = new GuiUtils(
                _x , _y ,
                size.w , size.h
            );
        
        // 完成率
        size = Size.GetRectByWidth( 230.4f , 29.6f );
        // The completion label sits in the back's top-left corner, 1.5 pads down and 1 pad in.
        _y = book_back.rect.yMin + pad * 1.5f ; 
        _x = book_back.rect.xMin + pad * 1 ;
        book_complete = new GuiUtils(
                _x , _y ,
                size.w , size.h
            );

        size = Size.GetRectByWidth( 18.85f , 19.8f );
        _y = book_complete.rect.yMin + book_complete.rect.height * 0.15f;
        _x = book_complete.rect.xMin + book_complete.rect.width * 0.6f;
        // Three digits with a cap of 100, placed 60% across the label. It starts at 0 and is set
        // to the computed percentage below.
        book_comp_num = new GuiUtilsNum(
            3, _x , _y ,
            size.w , size.h , 100
        );
        book_comp_num.WhiteEnable();
        book_comp_num.SetNumber( 0 , true );
        
        // Counts the book entries reached so far. Before the maximum level on turn 0, it counts
        // levels 0 to level, which is level + 1 entries. Otherwise it counts all LEVEL_MAX
        // entries.
        int count;
        // 完成率
        if ( Data.level < Data.LEVEL_MAX && Data.game_turn == 0 ) {
            count = Data.level + 1;
        } else {
            count = Data.LEVEL_MAX;
        }
        // Each of the three last-form flags set to YES adds one entry.
        if ( Data.last_norvezo == Data.YES ) {
            count ++;
        }
        if ( Data.last_chaos == Data.YES ) {
            count ++;   
        }
        if ( Data.last_god == Data.YES ) {
            count ++;            
        }
        // Each enabled rare entry adds one more. The loop covers indices below RARE_MAX.
        for  ( int i = 0 ; i < Data.RARE_MAX ; i++ ) {
            if ( Data.rare_enabled[i] == Data.YES ) {
                count ++;
            }   
        }
        // The 1.00f factor forces float division. The result is the percentage of count over
        // LEVEL_ALL_MAX + RARE_MAX, truncated by the int cast, so 10 entries out of a total of 30
        // gives 33.33 and shows 33.
        float per = count * 1.00f / ( Data.LEVEL_ALL_MAX + Data.RARE_MAX ) * 1.00f * 100;
        book_comp_num.SetNumber( ( int ) per , true );
        
        // 現在地
        size = Size.GetRectByWidth( 126 , 23.4f );
        // The first book_current sits at the top of the back's left quarter, centred at 25% of its
        // width, and blinks. The level number below uses it as an anchor.
        _y = book_back.rect.yMin + pad * 2;
        _x = book_back.rect.xMin + book_back.rect.width * 0.25f - size.w / 2;
        book_current = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        book_current.Start ( GuiUtils.GUI_BRINK );
        
        // レベル数字
        size = Size.GetRectByWidth( 26.1f , 29.7f );
        // The level number sits 1.4 label heights below book_current, so that field must hold the
        // rectangle just built.
        _y = book_current.rect.yMin + book_current.rect.height * 1.4f;
        _x = book_back.rect.xMin + book_back.rect.width * 0.4f - size.w - pad;
        book_num_level = new GuiUtilsNum(
            2, _x , _y ,
            size.w , size.h , 10
        );
        book_num_level.WhiteEnable();
        // Shows page + 1, so page 0 displays as 1.
        book_num_level.SetNumber( page + 1 , true );
        
        // レア表示
        size = Size.GetRectByWidth( 48f , 48f );
        // _y still holds the level number's y. The rare badge rises 0.9 pad above that and pokes
        // 0.8 pad out past book_back's left edge.
        _y -= pad * 0.9f;
        _x = book_back.rect.xMin - pad * 0.8f ;
        book_class_rare = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        
        // クラス表示
        size = Size.GetRectByWidth( 26.1f , 29.7f );
        // rect is indexed here, so element 0, the first digit's rectangle, is used as the anchor
        // for the class row below the level number.
        _y = book_num_level.rect[0].yMin + book_num_level.rect[0].height * 1.33f;
        _x = book_back.rect.xMin + book_back.rect.width * 0.24f - size.w;
        book_class_1 = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        // book_class_2 starts at 80% of book_class_1's width, so the two overlap by a fifth.
        _x = book_class_1.rect.xMin + book_class_1.rect.width * 0.8f;
        book_class_2 = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        size = Size.GetRectByWidth( 25.5f , 42f );
        // The placeholder for an unknown class is taller than the digits. It is raised by 15% of
        // its height and shifted right by half its width over book_class_1.
        _y = book_class_1.rect.yMin - size.h * 0.15f;
        _x = book_class_1.rect.xMin + size.w * 0.5f;
        book_class_none = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        
        // パラメータi数字
        size = Size.GetRectByWidth( 26.1f , 29.7f );
        // The H number is placed 1.4 class heights lower and starts at 0.
        _y = book_class_1.rect.yMin + book_class_1.rect.height * 1.4f;
        _x = book_back.rect.xMin + book_back.rect.width * 0.26f - size.w;
        book_num_h = new GuiUtilsNum(
            2, _x , _y ,
            size.w , size.h , 99
        );
        book_num_h.WhiteEnable();
        book_num_h.SetNumber( 0 , true );
        // The value comes from LEVEL_H for regular pages and from LEVEL_H_RARE for rare pages.
        // page indexes these arrays directly, so it must be within their length.
        if ( norvezo_type == 0 ) {
            book_num_h.SetNumber( Data.LEVEL_H[page] , true );
        } else {
            book_num_h.SetNumber( Data.LEVEL_H_RARE[page] , true );
        }
        size = Size.GetRectByWidth( 25.5f , 42f );
        _y = book_num_h.rect[0].yMin - size.h * 0.15f;
        _x = book_num_h.rect[0].xMin + size.w * 0.5f;
        book_num_h_none = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        
        // The W number uses three digits, where H uses two, and starts one pad further left.
        size = Size.GetRectByWidth( 26.1f , 29.7f );
        _y = book_num_h.rect[0].yMin + book_num_h.rect[0].height * 1.3f;
        _x = book_back.rect.xMin + book_back.rect.width * 0.28f - size.w - pad;
        book_num_w = new GuiUtilsNum(
            3, _x , _y ,
            size.w , size.h , 99
        );
        book_num_w.WhiteEnable();
        book_num_w.SetNumber( 0 , true );
        // Same choice of table as for H, using LEVEL_W and LEVEL_W_RARE and indexed by page.
        if ( norvezo_type == 0 ) {
            book_num_w.SetNumber( Data.LEVEL_W[page] , true );
        } else {
            book_num_w.SetNumber( Data.LEVEL_W_RARE[page] , true );
        }
        size = Size.GetRectByWidth( 25.5f , 42f );
        _y = book_num_w.rect[0].yMin - size.h * 0.15f;
        _x = book_num_w.rect[0].xMin + size.w * 0.5f;
        book_num_w_none = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        
        // ターン数
        size = Size.GetRectByWidth( 126 , 23.4f );
        // book_current is replaced here by a new rectangle directly under book_num_w's first
        // digit. The first rectangle has already served as the anchor for book_num_level.
        _y = book_num_w.rect[0].yMin + book_num_w.rect[0].height + pad * 0;
        _x = book_back.rect.xMin + pad * 2;
        book_current = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        book_current.Start ( GuiUtils.GUI_BRINK );
        
        // book_final sits directly under the second book_current, on the same left inset, and
        // blinks like it.
        size = Size.GetRectByWidth( 81.9f , 23.1f );
        _y = book_current.rect.yMin  + book_current.rect.height;
        _x = book_back.rect.xMin + pad * 2;
        book_final = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
        book_final.Start ( GuiUtils.GUI_BRINK );

    }
    
    // アロパカ図鑑
    public static void StartAlbum () {

        // アロパカ図鑑全体
        size = Size.GetRectByWidth( 640 , 470 );
        // The whole album panel is centred on the screen. The header, footer and thumbnail grid
        // are placed relative to it.
        float y = scr_hc - size.h/ 2;
        float x = scr_wc - size.w / 2;
        album_bg_all = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // アロパカ図鑑背景
        size = Size.GetRectByWidth( 494 , 517 );
        // album_bg is centred horizontally. Its centre sits 5% below the screen centre because
        // scr_hc is scaled by 1.05.
        y = scr_hc * 1.05f - size.h / 2;
        x = scr_wc - size.w / 2;
        album_bg = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // アロパカ図鑑ヘッダー
        size = Size.GetRectByWidth( 640 , 79 );
        // The header spans from the left edge and overlaps the panel's top by a tenth of the
        // header's height.
        y = album_bg_all.rect.yMin - size.h * 0.9f;
        x = 0;
        album_header = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // アロパカ図鑑フッター
        size = Size.GetRectByWidth( 640 , 132 );
        // The footer starts 30% of its own height above the panel's bottom edge, so the two
        // overlap.
        y = album_bg_all.rect.yMin + album_bg_all.rect.height - size.h * 0.3f;
        x = 0;
        album_fotter = new GuiUtils(
            x , y ,
            size.w , size.h
        );

        // アロパカ図鑑戻るボタン
        size = Size.GetRectByWidth( 110 , 61 );
        y = album_fotter.rect.yMin + album_fotter.rect.height / 2 - size.h / 2;
        // The back button is one pad from the screen's right edge and vertically centred in the
        // footer.
        x = scr_w - size.w - pad;
        album_b_back = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // サムネ
        size = Size.GetRectByWidth( 91 , 80 );
        // 左
        y = album_bg_all.rect.yMin + album_bg_all.rect.height * 0.11f;
        // Ten thumbnails in a fixed grid relative to album_bg_all. The left block (indices 0 to 5)
        // has columns at 8% and 27% across and rows at 11%, 41% and 70% down. The right block
        // (indices 6 to 9) has columns at 58% and 78% and only the first two rows. The per-item
        // loops below read album_items[i] for each index below Data.ITEM_ALBUM_MAX.
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.08f;
        album_items[0] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.27f;
        album_items[1] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        y = album_bg_all.rect.yMin + album_bg_all.rect.height * 0.41f;
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.08f;
        album_items[2] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.27f;
        album_items[3] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        y = album_bg_all.rect.yMin + album_bg_all.rect.height * 0.7f;
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.08f;
        album_items[4] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.27f ;
        album_items[5] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // 右
        y = album_bg_all.rect.yMin + album_bg_all.rect.height * 0.11f;
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.58f;
        album_items[6] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.78f;
        album_items[7] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        y = album_bg_all.rect.yMin + album_bg_all.rect.height * 0.41f;
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.58f;
        album_items[8] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        x = album_bg_all.rect.xMin + album_bg_all.rect.width * 0.78f;
        album_items[9] = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // 説明表示
        size = Size.GetRectByWidth( 320.15f , 95.95f );
        y = album_bg.rect.yMin + album_bg.rect.height * 0.63f;
        x = album_bg.rect.xMin + album_bg.rect.width * 0.1f;
        album_desc = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // 詳細表示
        size = Size.GetRectByWidth ( 64 , 36 );
        // The detail button sits in the lower right of each thumbnail, 62% down and 43% across.
        for ( int i = 0 ; i < Data.ITEM_ALBUM_MAX ; i++ ) {
            y = album_items[i].rect.yMin + album_items[i].rect.height * 0.62f;
            x = album_items[i].rect.xMin + album_items[i].rect.width * 0.43f;
            album_b_detail[i] = new GuiUtils(
                x , y ,
                size.w , size.h
            );
        }

        // 必要コインボタン
        size = Size.GetRectByWidth ( 66 , 26 );
        // The needed-coin box shares the detail button's y but starts at the thumbnail's left
        // edge, 4% across.
        for ( int i = 0 ; i < Data.ITEM_ALBUM_MAX ; i++ ) {
            y = album_items[i].rect.yMin + album_items[i].rect.height * 0.62f;
            x = album_items[i].rect.xMin + album_items[i].rect.width * 0.04f;
            album_need_coin[i] = new GuiUtils(
                x , y ,
                size.w , size.h
            );
        }

        // ?の図鑑
        size = Size.GetRectByWidth ( 64 , 63 );
        // The question-mark cover sits near the top of each thumbnail, 6% down and 15% across.
        for ( int i = 0 ; i < Data.ITEM_ALBUM_MAX ; i++ ) {
            y = album_items[i].rect.yMin + album_items[i].rect.height * 0.06f;
            x = album_items[i].rect.xMin + album_items[i].rect.width * 0.15f;
            album_item_none[i] = new GuiUtils(
                x , y ,
                size.w , size.h
            );
        }
        
        size = Size.GetRectByWidth ( 9.6f , 15.6f );
        for ( int i = 0 ; i < Data.ITEM_ALBUM_MAX ; i++ ) {
            // Items 4 and 5, the bottom row of the left block, get their number slightly lower:
            // 1.34 of the cover's height instead of 1.32.
            if ( i == 4 || i == 5 ) {
                y = album_item_none[i].rect.yMin + album_item_none[i].rect.height * 1.34f;
            } else {
                y = album_item_none[i].rect.yMin + album_item_none[i].rect.height * 1.32f;
            }
            x = album_item_none[i].rect.xMin + album_item_none[i].rect.width * 0.5f;
            album_item_all_no[i] = new GuiUtilsNum(
                2, x , y ,
                size.w , size.h , 99
            );
            album_item_all_no[i].WhiteLineEnable();
            // Each label shows its item's one-based position, so index 0 shows 1.
            album_item_all_no[i].SetNumber( i + 1 , true );
        }
        
        // 要求コイン
        size = Size.GetRectByWidth ( 13.5f , 21.6f );
        for ( int i = 0 ; i < Data.ITEM_ALBUM_MAX ; i++ ) {
            y = album_need_coin[i].rect.yMin + album_need_coin[i].rect.height * 0.1f;
            x = album_need_coin[i].rect.xMin + album_need_coin[i].rect.width * 0.365f;
            album_nume_coin[i] = new GuiUtilsNum(
                2, x , y ,
                size.w , size.h , 99
            );
            album_nume_coin[i].WhiteLineEnable();
            // Every item's numerator shows the same Data.coin_count. The denominator placed one
            // box-width to the right shows that item's NEED_COIN_COUNT entry.
            album_nume_coin[i].SetNumber( Data.coin_count , true );
            
            x = album_need_coin[i].rect.xMin + album_need_coin[i].rect.width * 1f;
            album_deno_coin[i] = new GuiUtilsNum(
                2, x , y ,
                size.w , size.h , 99
            );
            album_deno_coin[i].WhiteLineEnable();
            album_deno_coin[i].SetNumber( Data.NEED_COIN_COUNT[i] , true );
        }

        // 現在のコイン数
        size = Size.GetRectByWidth( 18.7f , 29.75f );
        y = album_bg.rect.yMin + album_bg.rect.height * 0.64f;
        // The coin counters have four digits with a cap of 9999. They share an x at 89% across
        // album_bg, with the current count at 64% down.
        x = album_bg.rect.xMin + album_bg.rect.width * 0.89f;
        album_coin_count = new GuiUtilsNum(
            4, x , y ,
            size.w , size.h , 9999
        );
        album_coin_count.WhiteLineEnable();
        album_coin_count.SetNumber( Data.coin_count , true );
        
        // コインの合計
        y = album_bg.rect.yMin + album_bg.rect.height * 0.755f;
        album_coin_total_count = new GuiUtilsNum(
            4, x , y ,
            size.w , size.h , 9999
        );
        album_coin_total_count.WhiteLineEnable();
        album_coin_total_count.SetNumber( Data.coin_total_count , true );
    }
    
    // アロパカ図鑑のサムネイルの切り替え
    public static void ChangeAlbum ( int no ) {
        float _y = 0 , _x = 0;
        // Each thumbnail index from 0 to 9 sets the pickup's size and position inside album_bg.
        // Every index except 7 also calls GetAlbumNorvezo with a fixed pair: for example, 0 maps
        // to (0, 2), 3 to (1, 1) and 9 to (2, 2).
        if ( no == 0 ) {
            size = Size.GetRectByWidth( 57.6f , 34.4f );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.2f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.29f;
            // GetAlbumNorvezo uses its own local size, so size set above stays intact for
            // album_pickup at the end.
            GetAlbumNorvezo ( 0 , 2 );
        } else if ( no == 1) {
            size = Size.GetRectByWidth( 143 , 89 );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.24f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.29f;
            GetAlbumNorvezo ( 1 , 3 );
        } else if ( no == 2) {
            size = Size.GetRectByWidth( 55.38f , 52.54f );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.33f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.45f;
            GetAlbumNorvezo ( 0 , 7 );
        } else if ( no == 3) {
            size = Size.GetRectByWidth( 213 , 73 );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.4f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.21f;
            GetAlbumNorvezo ( 1 , 1 );
        } else if ( no == 4) {
            size = Size.GetRectByWidth( 87.75f , 36.75f );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.33f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.32f;
            GetAlbumNorvezo ( 3 , 1 );
        } else if ( no == 5) {
            size = Size.GetRectByWidth( 66.75f , 84 );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.36f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.39f;
            GetAlbumNorvezo ( 1 , 2 );
        } else if ( no == 6) {
            size = Size.GetRectByWidth( 50.4f , 63.9f );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.46f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.34f;
            GetAlbumNorvezo ( 0 , 6 );
        } else if ( no == 7) {
            size = Size.GetRectByWidth( 238.5f , 93 );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.26f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.16f;            
            // Item 7 has no GetAlbumNorvezo pair, so album_norvezo is built here directly. size is
            // then replaced with the 256 by 106 pickup size.
            album_norvezo = new GuiUtils(
                _x , _y ,
                size.w , size.h
            );
            size = Size.GetRectByWidth( 256 , 106 );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.25f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.15f;
        } else if ( no == 8) {
            size = Size.GetRectByWidth( 212f , 109.6f );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.3f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.2f;
            GetAlbumNorvezo ( 0 , 4 );
        } else if ( no == 9) {
            size = Size.GetRectByWidth( 113.23f , 140.7f );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.33f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.34f;
            GetAlbumNorvezo ( 2 , 2 );
        }
        // An index with no branch leaves _x and _y at 0, places the pickup at the origin with
        // whatever size the last layout left, and does not touch album_norvezo.
        album_pickup = new GuiUtils(
            _x , _y ,
            size.w , size.h
        );
    }

    // アロパカの画像を取得
    public static void GetAlbumNorvezo ( int alpaca , int state ) {
        // A local Size is used so the shared size field, which ChangeAlbum still needs after this
        // call, stays unchanged.
        Size _size = default(Size);
        float _y = 0 , _x = 0;
        if ( alpaca == 0 ) {
            if ( state == 2 ) {
                _size = Size.GetRectByWidth( 135.75f , 219.8f );
                _y = album_bg.rect.yMin + album_bg.rect.height * 0.16f;
                _x = album_bg.rect.xMin + album_bg.rect.width * 0.29f;
            } else if ( state == 7 ) {
                _size = Size.GetRectByWidth( 274.4f , 69.3f );
                _y = album_bg.rect.yMin + album_bg.rect.height * 0.32f;
                _x = album_bg.rect.xMin + album_bg.rect.width * 0.12f;
            } else if ( state == 4 ) {
                _size = Size.GetRectByWidth( 234 , 193.05f );
                _y = album_bg.rect.yMin + album_bg.rect.height * 0.17f;
                _x = album_bg.rect.xMin + album_bg.rect.width * 0.18f;
            } else if ( state == 6 ) {
                _size = Size.GetRectByWidth( 98.1f , 213.3f );
                _y = album_bg.rect.yMin + album_bg.rect.height * 0.13f;
                _x = album_bg.rect.xMin + album_bg.rect.width * 0.30f;
            }
        } else if ( alpaca == 1 ) {
            if ( state == 2 ) {
                _size = Size.GetRectByWidth( 141 , 253 );
                _y = album_bg.rect.yMin + album_bg.rect.height * 0.12f;
                _x = album_bg.rect.xMin + album_bg.rect.width * 0.29f;
            } else if ( state == 1 ) {
                _size = Size.GetRectByWidth( 161.6f , 289.6f );
                // The negative fraction puts this picture's top above album_bg's top edge.
                _y = album_bg.rect.yMin + album_bg.rect.height * -0.05f;
                _x = album_bg.rect.xMin + album_bg.rect.width * 0.22f;
            } else if ( state == 3 ) {
                _size = Size.GetRectByWidth( 146 , 225.9f );
                _y = album_bg.rect.yMin + album_bg.rect.height * 0.15f;
                _x = album_bg.rect.xMin + album_bg.rect.width * 0.24f;
            }
        } else if ( alpaca == 2 ) {
            if ( state == 2 ) {
                _size = Size.GetRectByWidth( 204.75f , 255.45f );
                _y = album_bg.rect.yMin + album_bg.rect.height * 0.12f;
                _x = album_bg.rect.xMin + album_bg.rect.width * 0.21f;
            }
        } else if ( alpaca == 3 && state == 1 ) {
            _size = Size.GetRectByWidth( 225 , 232.8f );
            _y = album_bg.rect.yMin + album_bg.rect.height * 0.13f;
            _x = album_bg.rect.xMin + album_bg.rect.width * 0.18f;
        }
        // A pair with no branch builds album_norvezo from default(Size) at the origin.
        album_norvezo = new GuiUtils(
            _x , _y ,
            _size.w , _size.h
        );
    }
    
    // ヘルプ
    public static void StartHelp () {
        
        // ヘルプ説明
        size = Size.GetRectByWidth( 488 , 789 );
        // The help panel is centred on the screen.
        float y = scr_hc - size.h / 2;
        float x = scr_wc - size.w / 2;
        help_desc = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // ヘルプ次のページへ
        size = Size.GetRectByWidth( 200 , 120 );
        // The next-page button fills the panel's bottom-right corner, sharing its right and bottom
        // edges.
        y = help_desc.rect.yMin + help_desc.rect.height - size.h;
        x = help_desc.rect.xMin + help_desc.rect.width - size.w;
        help_next = new GuiUtils(
            x , y , 
            size.w , size.h
        );
        
    }
    
    // パワーゲージの設定
    public static void StartPowerGauge (  int cur , int gauge_max ) {
        
        // パワーの表示
        size = Size.GetRectByWidth ( 68 , 19 );
        // Needs energy_gauge from SetEnergyGauge. The power label starts half a pad under the
        // energy gauge and 1.5 pads from the left.
        float y = energy_gauge.rect.yMin + energy_gauge.rect.height + pad * 0.5f;
        float x = pad * 1.5f ;
        power_str = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // パワーゲージ
        size = Size.GetRectByWidth ( 106.8f , 26 );
        // The gauge is raised 0.2 pad so it slightly overlaps the bottom of its label.
        y = power_str.rect.yMin + power_str.rect.height - pad * 0.2f;
        x = pad ;
        // Same float ratio as the energy gauge, so cur 20 of gauge_max 80 fills a quarter. A
        // gauge_max of 0 gives a non-finite value.
        float p = (float)cur / gauge_max;
        power_gauge = new GuiUtilsGauge(
            x , y ,
            size.w , size.h ,
            p , gauge_max
        );
        power_gauge.SetTextures(     
            Textures.power_gauge_front , Textures.any_gauge_back ,
            Textures.any_gauge_l ,  Textures.any_gauge ,
            Textures.power_gauge_max
        );
    }
    
    // 神の信仰ゲージ
    public static void StartGodGauge ( int cur , int gauge_max ) {
        
        // パワーの表示
        size = Size.GetRectByWidth ( 116 , 20 );
        // The god gauge uses the same 178 by 26 request as the energy gauge, but on the right side
        // of the screen.
        n_size = Size.GetRectByWidth ( 178 , 26 );
        float y = pad;
        // x is chosen so the gauge's right edge sits one pad from the screen's right. The label
        // reuses that x and is left-aligned with the gauge.
        float x = scr_w - n_size.w - pad;
        god_str = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        
        // パワーゲージ
        y = god_str.rect.yMin + god_str.rect.height - pad * 0.2f;
        float g = (float)cur / gauge_max;
        god_gauge = new GuiUtilsGauge(
            x , y , 
            n_size.w , n_size.h ,
            g , gauge_max
        );
        god_gauge.SetTextures(     
            Textures.god_gauge_front , Textures.any_gauge_back ,
            Textures.any_gauge_l ,  Textures.any_gauge ,
            Textures.god_gauge_max
        );
    }
    
    // 最終確認
    public static void StartLastQuery () {
        size = Size.GetRectByWidth( 400.8f , 262.8f );
        float y = scr_hc - size.h / 2;
        float x = scr_wc - size.w / 2;
        last_query_back = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        size = Size.GetRectByWidth( 87.6f , 52.8f );
        // Both buttons sit 68% of the way down the confirmation box.
        y = last_query_back.rect.yMin + last_query_back.rect.height * 0.68f;
        // The yes button's right edge is one pad left of the screen centre.
        x = scr_wc - pad - size.w;    
        last_query_yes = new GuiUtils(
            x , y ,
            size.w , size.h
        );
        // The no button starts two pads right of the screen centre, so the gap between the buttons
        // is not symmetric about the centre.
        x = scr_wc + pad * 2;    
        last_query_no = new GuiUtils(
            x , y ,
            size.w , size.h
        );
    }
    
    // エンディング
    public static void StartEnding () {
        size = Size.GetRectByWidth( 476.4f , 512.4f );
        // The ending panel is centred on the screen.
        float y = scr_hc - size.h /2;
        float x = scr_wc - size.w / 2;
        ending_desc = new GuiUtils(
            x , y , 
            size.w , size.h
        );
        
        size = Size.GetRectByWidth( 476.4f , 60 );
        // The ending text strip has the panel's width and is also centred on the screen, so it
        // sits across the panel's middle.
        y = scr_hc - size.h / 2;
        x = scr_wc - size.w / 2;
        ending_str =  new GuiUtils(
            x , y , 
            size.w , size.h
        );
    }

}
