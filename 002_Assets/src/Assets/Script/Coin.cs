/*
 * Shows a spinning coin on Japanese-language systems once all three finals in Data are reached.
 * Start restores the charge start and length from PlayerPrefs. Update keeps the coin hidden until
 * the charge time has passed, then spins it and watches for a tap. TouchEvent awards the coin
 * through Data.GetCoin and calls Charge, which hides the coin and saves a new charge at once, so
 * the wait carries over restarts.
 */
using UnityEngine;

[System.Serializable]
public class Coin : GameAbstruct {

        //充電時間
        static public int CHARGE_MAX = 300000000;
        //restore_max
        static public int RESTORE_MAX = 1000;

        public GameMain game_main;

        //食料とかに合わせる
        public FOOD_STATE state;
        /// <summary>
        /// Charge start in DateTime ticks. limit is measured in the same 100-nanosecond ticks, so
        /// CHARGE_MAX lasts 30 seconds.
        /// </summary>
        public long time;
        public long limit;

        //動作中
        public bool running;
        //元位置
        public Vector3 default_pos;
        //回転ｶｳﾝﾄ
        public int count = 0;

        public virtual void Start() {

            if(Application.systemLanguage == SystemLanguage.Japanese){

                running = true;
                renderer.enabled = false;
                //元位置保番
                default_pos = transform.position;

                //サイクルはボスも要素
                if(Data.last_god == Data.YES && Data.last_chaos == Data.YES && Data.last_norvezo == Data.YES){
                
                    //充電路時間取得
                    string cs = PlayerPrefs.GetString(".COIN_CHARGE_TIME");
                    // An empty key leaves time at 0, which starts a fresh charge; a stored time
                    // resumes the earlier wait.
                    if(cs != string.Empty) time = System.Convert.ToInt64(cs);
                    //現れる
                    if((int)time == 0) {
                        Charge(CHARGE_MAX);
                    }else{
                        state = FOOD_STATE.CHARGE;
                    }

                    //制限時間
                    cs = PlayerPrefs.GetString(".COIN_CHARGE_LIMIT");
                    // A stored limit replaces the one Charge may have just set. If none is stored
                    // after a loaded time, limit stays 0 and the coin shows on the first Update.
                    if(cs != string.Empty) limit = System.Convert.ToInt64(cs);
                }
                
        } else {
                renderer.enabled = false;
            }
        }

        public virtual void Update() {
        if(running) {
            // The coin is hidden during the ending or whenever Data.prefix is set, without its
            // state changing.
            if(!game_main.ENDING && Data.prefix == string.Empty)
            {
                        if(state == FOOD_STATE.CHARGE) {
                            if(System.DateTime.Now.Ticks >= time + limit) {
                                state = FOOD_STATE.ENABLE;
                                renderer.enabled = true;
                            }

                        } else if(state == FOOD_STATE.ENABLE) {

                            //いい感じ
                            count++;
                            // For count 1 to 36 the coin turns 10 degrees per frame, one full
                            // turn; it then rests until count reaches 1000 and the cycle restarts.
                            if(count < 37) transform.Rotate(0, 0, 10);
                            else if(count == 1000) count = 0;
                            // Taps are checked only while the game is running and the norvezo's
                            // last_query is 0.
                            if(game_main.running && game_main.norvezo_manager.norvezo.last_query == 0) TouchEvent();

                        }
                    } else {
                        renderer.enabled = false;
                    }
        }
    }

    public virtual void TouchEvent() {

        if(Input.GetMouseButtonDown(0)) {

            Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            //表示中のｶﾒﾗからのｵﾌﾞｼﾞｪｸﾄを取得
            GameObject obj = GetRaycastObj(Camera.main, pos);
            //登録ｵﾌﾞｼﾞｪｸﾄとのﾊﾟｽを比較
            if(obj != null && obj == this.gameObject) {

                Data.GetCoin();

                if(Data.volume_off == Data.NO) audio.Play();
                Charge(CHARGE_MAX);
            }
        }
    }

    public virtual void Charge(int charge_max) {

        state = FOOD_STATE.CHARGE;
        time = System.DateTime.Now.Ticks;
        limit = charge_max;

        // PlayerPrefs has no long setter, so both values are stored as strings; Save writes them
        // out at once.
        PlayerPrefs.SetString(".COIN_CHARGE_TIME", time.ToString());
        PlayerPrefs.SetString(".COIN_CHARGE_LIMIT", limit.ToString());
        PlayerPrefs.Save();

        //消す
        renderer.enabled = false;
    }

}
