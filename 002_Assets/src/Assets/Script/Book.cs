/*
 * Runs a picture-book overlay with two books, a normal one and a rare one. Open picks the book and
 * page from Data, loads that page's textures and GUI layout, and sets running. While running,
 * Update turns clicks on the on-screen buttons into page turns, a book switch or Close, and OnGUI
 * redraws the current page through OnNormalGUI or OnRareGUI. In the normal book, GetNextPage and
 * GetPrevPage route the page moves so that the final pages are reached only when their flags in
 * Data are set. Close undoes Open's lighting and texture loading, resumes GameMain and destroys
 * the object.
 */
using UnityEngine;
[System.Serializable]
public class Book : MonoBehaviour {

    //作動中かどうか
    public bool running;

    public GameMain game_main;

    /// <summary>
    /// Index of the shown page within the current book. It indexes Data.LEVEL_CLASS in the normal
    /// book and Data.rare_enabled and Data.LEVEL_CLASS_RARE in the rare book.
    /// </summary>
    public int page;
    //レア図鑑でﾍﾟｰｼﾞを連打すると開始位置がおかしくなるのを禁ずる(本をﾁｪﾝｼﾞするときの)
    public int page_prev;
    /// <summary>
    /// 0 selects the normal book and OnNormalGUI, 1 selects the rare book and OnRareGUI.
    /// </summary>
    public int book_type;
    /// <summary>
    /// While true, the next book switch opens the other book at page 0; after that, each switch
    /// swaps page and page_prev instead.
    /// </summary>
    public bool first_to_click = true;

    public virtual void Open(GameMain gm) {

        // Dims the scene to half brightness while the book is open; Close sets it back to full
        // white.
        RenderSettings.ambientLight = new Color(0.5f, 0.5f, 0.5f, 1f);

        game_main = gm;

        first_to_click = true;
        
        // norvezo_type 0 opens the normal book at the player's level; any other value opens the
        // rare book at norvezo_type - 1, so a value of 3 shows rare page 2.
        if(Data.norvezo_type == 0) {
            page = Data.level;
            book_type = 0;
        } else {
            page = Data.norvezo_type - 1;
            book_type = 1;
        }
        
        page_prev = page;
        
        //一括画像読み込み
        Textures.StartBook();
        //第一ﾍﾟｰｼﾞ表示
        Textures.ChangeBookPage(book_type, page);
        
        GuiResources.StartBook();
        GuiResources.ChangeBookPage(book_type, page);
        
        // Set only after the first page's textures and layout are loaded, because Update and OnGUI
        // do nothing until running is true.
        running = true;
        
        WebMediator.PreloadNendWeb();
    }

    public virtual void Update () {

        if(running) {

            Vector3 mp;
            // Actions fire on release, while the press branch below only plays the click sound
            // under the same conditions, so the sound is heard only for a button that will act.
            if(Input.GetMouseButtonUp(0)) {

                // Input.mousePosition counts y from the bottom of the screen, but the GUI rects
                // count from the top, so y is flipped: on a 960-pixel-high screen a click at y 100
                // is tested at 860.
                mp = new Vector3(Input.mousePosition.x, Screen.height-Input.mousePosition.y);
                //戻る
                if(GuiResources.book_b_back.rect.Contains(mp)) {
                    Close();
                //前のﾍﾟｰｼﾞ
                } else if(GuiResources.book_b_prev.rect.Contains(mp)) {
                    if(page > 0) {
                        GetPrevPage();
                        Textures.ChangeBookPage(book_type, page);
                        GuiResources.ChangeBookPage(book_type, page);
                    }
                //次のﾍﾟｰｼﾞ
                } else if(GuiResources.book_b_next.rect.Contains(mp)) {
                    //通常ﾚｱ図鑑でどちらも可能な場合は、これで
                    if(book_type == 0) {
                        // In the normal book the last page is LEVEL_ALL_MAX - 1, and pages past
                        // the player's level open only once game_turn is above 0.
                        if(page != (Data.LEVEL_ALL_MAX - 1)) {
                            if(page < Data.level || Data.game_turn > 0) {
                                GetNextPage();
                                Textures.ChangeBookPage(book_type, page);
                                GuiResources.ChangeBookPage(book_type, page);
                            }
                        }
                    } else {
                        // The rare book turns by a plain increment through pages 0 to RARE_MAX -
                        // 1.
                        if(page + 1 < Data.RARE_MAX) {
                            page++;
                            Textures.ChangeBookPage(book_type, page);
                            GuiResources.ChangeBookPage(book_type, page);
                        }
                    }
                //変更
                } else if(GuiResources.book_to.rect.Contains(mp)) {

                    // The switch works only after at least one final has been reached.
                    if(IsValidRareBook()) {

                        book_type = (book_type == 0) ? 1 : 0;

                        //これを推すと前の状態に
                        //戻りする
                        if(!first_to_click) {
                            // Swapping lets each book resume where it was left. From normal page
                            // 5, the first switch opens rare page 0 with page_prev 5; after moving
                            // to rare page 2, the next switch returns to normal page 5 with
                            // page_prev 2.
                            int tmp = page;
                            page = page_prev;
                            page_prev = tmp;
                        } else {
                            page_prev = page;
                            page = 0;
                        }
                        first_to_click  = false;

                        // The textures for the new book type are set before its page is loaded.
                        Textures.ChangeTo(book_type);
                
                        Textures.ChangeBookPage(book_type, page);
                        GuiResources.ChangeBookPage(book_type, page);
                    }
                }

            } else if (Input.GetMouseButtonDown(0)) {

                mp = new Vector3(Input.mousePosition.x, Screen.height-Input.mousePosition.y);
                //戻る
                if(GuiResources.book_b_back.rect.Contains(mp)) {
                    game_main.PlayClick();
                //前のﾍﾟｰｼﾞ
                } else if(GuiResources.book_b_prev.rect.Contains(mp)) {
                    if(page > 0) game_main.PlayClick();
                //次のﾍﾟｰｼﾞ
                } else if(GuiResources.book_b_next.rect.Contains(mp)) {
                    if(book_type != 0) {
                        if(page + 1 < Data.RARE_MAX) game_main.PlayClick();
                    } else if(page != (Data.LEVEL_ALL_MAX - 1)) {
                        if(page < Data.level || Data.game_turn > 0) game_main.PlayClick();
                    }
                //変更
                } else if(GuiResources.book_to.rect.Contains(mp)) {
                    if(IsValidRareBook()) game_main.PlayClick();
                }

            }

        }
    }

    /*
     * LGAの場合は、そのまま次のﾚﾍﾞﾙに進むﾊﾟﾀｰﾝと、
     * 分岐を見せるﾊﾟﾀｰﾝがある
     * 先に信じる方を見せておいて、先に進んでから、その場所を見せる
     * つまり、信じられたら先に進めるとする
     * 分岐は４つあるから３つ先に進める
     */
    public virtual void GetNextPage() {

        // From the last regular level page, next jumps to the first final that has been reached,
        // in the order god, chaos, norvezo; if none has been reached, the page stays put.
        if(page == Data.LEVEL_MAX - 1) {
            //３回目のｹｰｽの空ﾚﾍﾞﾙ7は表示しない
            //ほかを切り替えたら、どのﾊﾟﾀｰﾝでもいいから出ていく
            if(Data.last_god == Data.YES) {
                page = Data.LAST_GOD; 
            } else if(Data.last_chaos == Data.YES) {
                page = Data.LAST_CHAOS;
            } else if(Data.last_norvezo == Data.YES) {
                page = Data.LAST_NORVEZO;
            }
        } else if(page == Data.LAST_GOD) {
            // From the god final, next skips to whichever later final has been reached, and
            // otherwise stays.
            if(Data.last_chaos == Data.YES) {
                page = Data.LAST_CHAOS; 
            } else if(Data.last_norvezo == Data.YES) {
                page = Data.LAST_NORVEZO;
            }
        } else if(page == Data.LAST_CHAOS) {
            if(Data.last_norvezo == Data.YES) {
                page = Data.LAST_NORVEZO;
            }
        } else {
            // Any other page advances by one.
            page++;
        }

    }
    /*
    * GetNextに対するpage--
    * LGAのとき
    * LAならLCそれ以外、
    * それ以外なら
    * TYPEであることによるLASTを表示
    */
    public virtual void GetPrevPage() {

        // Mirrors GetNextPage: from the chaos final, prev goes back to the god final if it was
        // reached, and otherwise to the last regular level page.
        if(page == Data.LAST_CHAOS) {
            if(Data.last_god == Data.YES) {
                page = Data.LAST_GOD; 
            } else {
                page = Data.LEVEL_MAX - 1;
            }
        } else if(page == Data.LAST_NORVEZO) {
            // From the norvezo final, prev steps back to the nearest earlier final that was
            // reached, or to the last regular level page when neither was reached.
            if(Data.last_chaos == Data.YES) {
                page = Data.LAST_CHAOS; 
            } else if(Data.last_god == Data.YES) {
                page =Data.LAST_GOD;
            } else {
                page = Data.LEVEL_MAX - 1;
            }
        } else {
            page--;
        }
    }

    public virtual void Close() {
        
        // Undoes what Open set up, meaning the web view, the dimmed light and the book textures,
        // before handing control back to GameMain.
        WebMediator.RemoveNendWeb();
        RenderSettings.ambientLight = new Color(1f, 1f, 1f, 1f);

        // running goes false first so that Update and OnGUI stop acting at once, since Destroy
        // only takes effect at the end of the frame.
        running = false;
        page = 0;
        //一括順番解除
        Textures.StopBook();
        game_main.Resume(false);
        //自分を消去
        Destroy(gameObject);
    }

    /// <summary>
    /// Draws the normal book's page from page and Data alone; it runs on every GUI event and
    /// changes no state.
    /// </summary>
    public virtual void OnNormalGUI(){
        
        //背景
        GuiResources.book_back.Draw(Textures.book_back);

        //ｱﾙﾊﾟｶ
        GuiResources.book_norvezo.Draw(Textures.book_norvezo);

        //言語ﾀｲﾄﾙ
        GuiResources.book_desc.Draw(Textures.book_desc);

        //戻る
        GuiResources.book_b_back.Draw(Textures.back);

            //現在のﾚﾍﾞﾙ
        GuiResources.book_num_level.Draw(false);

        //種類
            //L
            if(Data.LEVEL_CLASS[page] >= 8) GuiResources.book_class_1.Draw(Textures.book_class);
            //G
            GuiResources.book_class_2.Draw(Textures.book_class);

        GuiResources.book_num_h.Draw(false);
        GuiResources.book_num_w.Draw(false);

        //前
        if(page > 0) GuiResources.book_b_prev.Draw(Textures.prev);
        //次
        if(IsvalidNextDraw()) GuiResources.book_b_next.Draw(Textures.next);
        else GuiResources.book_b_next.DrawWithColor(new Color(1, 1, 1, 0.2f), Textures.next);

        //今
            if(Data.level == page) GuiResources.book_current.Draw(Textures.book_current);
            // Marks the three final pages, which are reached through GetNextPage.
            if(page == Data.LAST_GOD || page == Data.LAST_CHAOS || page == Data.LAST_NORVEZO) GuiResources.book_final.Draw(Textures.book_final);

        //ﾚｱへ
        //レアﾁｪﾝｼﾞ状況
        GuiResources.book_desc_title.Draw(Textures.book_desc_title);
        GuiResources.book_complete.Draw(Textures.book_complete);
        GuiResources.book_comp_num.Draw(false);

        GuiResources.book_turn.Draw(Textures.book_turn);
        GuiResources.book_turn_num.Draw(false);

        //図鑑ﾁｪﾝｼﾞﾎﾞﾀﾝ
        if(IsValidRareBook()) GuiResources.book_to.Draw(Textures.book_to);

    }


    /// <summary>
    /// Draws the rare book's page. A page whose rare_enabled entry is NO shows placeholder marks
    /// and the creature tinted black at 30% alpha instead of its details.
    /// </summary>
    public virtual void OnRareGUI() {

        //背景
        GuiResources.book_back.Draw(Textures.book_back);

            //現在のﾚﾍﾞﾙ
        GuiResources.book_num_level.Draw(false);

        if(Data.rare_enabled[page] == Data.NO) {
            GuiResources.book_num_level.Draw(false);
            GuiResources.book_class_none.Draw(Textures.mark_none);
            GuiResources.book_num_h_none.Draw(Textures.mark_none);
            GuiResources.book_num_w_none.Draw(Textures.mark_none);

            GuiResources.book_norvezo.DrawWithColor(new Color(0,0,0,0.3f), Textures.book_norvezo);
        } else {

            //ｱﾙﾊﾟｶ
            GuiResources.book_norvezo.Draw(Textures.book_norvezo);

            //種類
                //L
                if(Data.LEVEL_CLASS_RARE[page] >= 8) GuiResources.book_class_1.Draw(Textures.book_class);
                //G
                GuiResources.book_class_2.Draw(Textures.book_class);

            GuiResources.book_num_h.Draw(false);
            GuiResources.book_num_w.Draw(false);

            //今
            if(Data.norvezo_type != 0 && Data.norvezo_type - 1 == page) GuiResources.book_current.Draw(Textures.book_current);
          
        }

            if(Data.norvezo_type == (page+1)) GuiResources.book_current.Draw(Textures.book_current);
      
        //言語ﾀｲﾄﾙ
        GuiResources.book_desc.Draw(Textures.book_desc);

        //戻る
        GuiResources.book_b_back.Draw(Textures.back);

        //前
        if(page > 0) GuiResources.book_b_prev.Draw(Textures.prev);
        else GuiResources.book_b_prev.DrawWithColor(new Color(1, 1, 1, 0.2f), Textures.prev);

        //次
        if((page+1) < Data.RARE_MAX) GuiResources.book_b_next.Draw(Textures.next);
        else GuiResources.book_b_next.DrawWithColor(new Color(1, 1, 1, 0.2f), Textures.next);

        //ﾚｱへ
        //レアﾁｪﾝｼﾞ状況
        GuiResources.book_desc_title.Draw(Textures.book_desc_title);
        GuiResources.book_complete.Draw(Textures.book_complete);
        GuiResources.book_comp_num.Draw(false);
        
        GuiResources.book_turn.Draw(Textures.book_turn);
        GuiResources.book_turn_num.Draw(false);

        //図鑑ﾁｪﾝｼﾞﾎﾞﾀﾝ
        GuiResources.book_to.Draw(Textures.book_to);

        //レア説明
        GuiResources.book_class_rare.Draw(Textures.book_class_rare);
        if(page == 2) GuiResources.book_final.Draw(Textures.book_final);
    }

    /// <summary>
    /// Unity may call OnGUI several times per frame. Drawing is passed to the current book's method
    /// only while running, so nothing is drawn before Open or after Close.
    /// </summary>
    public virtual void OnGUI() {

        if(running) {
            if(book_type == 0) OnNormalGUI();
            else OnRareGUI();
        }
    }

    /// <summary>
    /// True when at least one of the three finals has been reached; it controls both whether the
    /// switch button is drawn and whether it responds.
    /// </summary>
    public virtual bool IsValidRareBook() {
        return (Data.last_god == Data.YES || Data.last_chaos == Data.YES || Data.last_norvezo == Data.YES)? true: false;
    }

    /// <summary>
    /// Decides only whether the normal book's next arrow is drawn in full or faded to 20% alpha. It
    /// is drawn in full below the player's level, on a final with a later final reached, or on any
    /// page below LEVEL_MAX once game_turn is above 0.
    /// </summary>
    public virtual bool IsvalidNextDraw() {
        return ((page < Data.level ||
                (page == Data.LAST_GOD && Data.last_chaos == Data.YES) ||
                (page == Data.LAST_GOD && Data.last_norvezo == Data.YES) ||
                (page == Data.LAST_CHAOS && Data.last_norvezo == Data.YES) ||
                (page < Data.LEVEL_MAX && Data.game_turn > 0)) ? true : false);
    }

    public virtual void Main() {}
}
