/*
 * Runs an album screen over a paused game. Open dims the ambient light to half, loads the album
 * textures and GUI layout, and starts input handling. Update hit-tests mouse presses and releases
 * against GUI rects, switching between a grid of every item and an enlarged view of one owned
 * item, and OnGUI draws whichever view the pickup flag selects. Close restores full ambient light,
 * unloads the album textures, resumes the game through game_main and destroys this object; running
 * gates both Update and OnGUI until then.
 */
using UnityEngine;

[System.Serializable]
public class Album : MonoBehaviour {
    public bool running;
    public GameMain game_main;
    /// <summary>
    /// While true, the back button returns to the grid instead of closing, and item clicks are
    /// ignored.
    /// </summary>
    public bool pickup; //お宝の拡大表示中か？
    public int pickup_no; //獲得したお宝の番号

    public virtual void Open(GameMain gm) {
        RenderSettings.ambientLight = new Color(0.5f, 0.5f, 0.5f, 1);
        game_main = gm;
        Textures.StartAlbum();
        GuiResources.StartAlbum();
        pickup = false;
        running = true;
    }
    public virtual void Update() {
        if (running) {
            if (Input.GetMouseButtonUp(0)) {
                // Mouse coordinates start at the bottom-left but GUI rects at the top-left, so y
                // is flipped before hit-testing.
                Vector3 input = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                if (GuiResources.album_b_back.rect.Contains(input)) {
                    if (pickup) {
                        pickup = false;
                        Textures.ChangeAlbum(true, 0);
                    } else {
                        Close(); //元に戻すボタンが押されたとき
                    }
                } else {
                    if (!pickup) {
                        //アイテムがクリックされた時
                        for (int i = 0; i < Data.item_enabled.Length; i++) {
                            if (GuiResources.album_items[i].rect.Contains(input) && IsValidItem(i)) { //クリックされたとき
                                Textures.ChangeAlbum(false, i);
                                GuiResources.ChangeAlbum(i);
                                pickup_no = i;
                                pickup = true;
                                break;
                            }
                        }
                    }
                }
            } else if (Input.GetMouseButtonDown(0)) {
                Vector3 input = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                if (GuiResources.album_b_back.rect.Contains(input)) {
                    game_main.PlayClick();
                } else {
                    if (!pickup) {
                        //アイテムがクリックされた時
                        for (int i = 0; i < Data.item_enabled.Length; i++) {
                            if (GuiResources.album_items[i].rect.Contains(input) && IsValidItem(i)) { //クリックされたとき
                                game_main.PlayClick();
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    public virtual void Close() {
        RenderSettings.ambientLight = new Color(1, 1, 1, 1);
        running = false; //停止(更新しない)
        Textures.StopAlbum(); //テクスチャの削除(ゲームを再開したらロードする)
        game_main.Resume(false); //ゲームを再開する
        Destroy(gameObject);
    }
    public virtual void OnGUI() {
        if (running) {
            if (pickup) { //お宝を拡大表示していた場合…
                GuiResources.album_bg.Draw(Textures.album_bg);
                //ただし手に入った順に表示されるのでpickup_noによって表示の順番を変える
                if (pickup_no == 3) { //イライラ解消の場合…
                    GuiResources.album_pickup.Draw(Textures.album_pickup);
                    GuiResources.album_norvezo.Draw(Textures.album_norvezo);
                } else {
                    GuiResources.album_norvezo.Draw(Textures.album_norvezo);
                    GuiResources.album_pickup.Draw(Textures.album_pickup);
                }
                GuiResources.album_desc.Draw(Textures.album_desc);
            } else {
                GuiResources.album_bg_all.Draw(Textures.album_bg);
                for (int i = 0; i < Data.ITEM_ALBUM_MAX; i++) {
                    GuiResources.album_item_all_no[i].Draw(false);
                    if (Data.item_enabled[i] == Data.YES) { //お宝を獲得していた場合はそれを表示、そうでないときは文字付きの黒い背景を表示
                        GuiResources.album_items[i].Draw(Textures.album_items[i]);
                        GuiResources.album_b_detail[i].Draw(Textures.album_b_detail);
                    } else if (i > 0) {
                        if (Data.item_enabled[i - 1] == Data.YES) { //一つ前のお宝を獲得したら表示されるようになる
                            GuiResources.album_items[i].DrawWithColor(new Color(0, 0, 0, 1), Textures.album_items[i]);
                            GuiResources.album_need_coin[i].Draw(Textures.album_need_coin); //xコイン
                            GuiResources.album_nume_coin[i].Draw(false); //必要なコイン
                            GuiResources.album_deno_coin[i].Draw(false); //必要なコイン
                        } else {
                            GuiResources.album_item_none[i].Draw(Textures.album_item_none);
                        }
                    } else {
                        GuiResources.album_items[i].DrawWithColor(new Color(0, 0, 0, 1), Textures.album_items[i]); //黒色
                        GuiResources.album_need_coin[i].Draw(Textures.album_need_coin); //xコイン
                        GuiResources.album_nume_coin[i].Draw(false); //必要なコイン
                        GuiResources.album_deno_coin[i].Draw(false); //必要なコイン
                    }
                }
                GuiResources.album_coin_count.Draw(false); //現在のコイン
                GuiResources.album_coin_total_count.Draw(false); //全体のコイン
            }
            // Header, footer and back button are drawn last in both views, so they lie above the
            // content.
            GuiResources.album_header.Draw(Textures.album_header);
            GuiResources.album_fotter.Draw(Textures.album_fotter);
            GuiResources.album_b_back.Draw(Textures.album_b_back); //"参照を元に戻す"
        }
    }
    /// <summary>
    /// Both click branches use this, so an item is selectable only when its Data.item_enabled entry
    /// equals Data.YES.
    /// </summary>
    public virtual bool IsValidItem(int no) {
        bool valid = true;
        //現在未開放ならば表示ボタンを選択できないようにする
        if (Data.item_enabled[no] != Data.YES) valid = false;
        return valid;
    }
}
