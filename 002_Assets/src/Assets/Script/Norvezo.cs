/*
 * Drives one wandering character as a state machine stepped each frame by Update. Awake hides it
 * through Stop. Run shows it and starts ChangeTarget, which enters STAY, waits a few random
 * seconds unless forced, then picks a nearby point inside am's area and enters MOVE; OnMove walks
 * there and restarts ChangeTarget on arrival. Damage sends it into DAMAGE towards a point away
 * from am.norvezo and reports to am, and OnDamage turns that into DOWN. State changes go through
 * ChangeNorvezo, which sets texture and scale and then faces the target, while GetZ ties depth to
 * height.
 */
using System.Collections;

using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class Norvezo : MonoBehaviour {
    [System.Serializable]
    public enum STATE {
        NONE = 0, //何もしてない
        STAY = 1, //待機中
        MOVE = 2, //移動中
        ATTACK = 3, //点を稼ぐ
        DAMAGE = 4, //給餌に餌を食べられるとき
        MIX = 5, //合体中
        TRANS = 6, //食事中
        DOWN = 7, //何かにやられた(王子や野良アルパカに噛まれたとき)
        LEVEL_UP = 8, //レベルアップ
        MAX = 9,
    };
    [System.Serializable]
    public enum SCALE {
        STAY = 0,
        WALK = 1,
        ATTACK = 2,
        DAMAGE = 3,
        MIX = 4,
        TRANS = 5,
        DOWN = 6,
        MAX = 7,
    };
    [System.NonSerialized] //NonSerializedは、インスペクターに表示されませんの意
    public static int[] WALK_SPEED = new int[] { 1, 2, 3, 8, 2, 3, 2, 3, 1, 8, 8, 1, 3, 2 };
    public NorvezoManager am;
    public int level;
    public STATE state = STATE.NONE;
    /// <summary>
    /// Bounds for the wait in ChangeTarget; the integer Random.Range excludes its maximum, so 3 and
    /// 5 give a pause of 3 or 4 seconds.
    /// </summary>
    public int MIN_TIME = 3;
    public int MAX_TIME = 5;
    public Vector3 target; //目的地
    public SCALE scale_type = SCALE.STAY;
    public int walk_count;
    public int stay_count;
    public GameObject speech; //ふきだし
    public bool running; //実行中(false=停止中)
    public int food_id; //-1なら通常アルパカ、0～4ならそのアルパカの食事アルパカとして実行する

    public virtual void Awake() {
        Stop();
    }
    public virtual void Start() {
    }
    public virtual void ScreenOut() {

    }
    /// <summary>
    /// Depth is the height above am times a factor picked by the first matching test, so order
    /// matters; e.g. 2 units above am with factor 1.1 gives am's z plus 2.2. When food_id is not
    /// -1, every Data test is skipped and the factor is 1 unless the name is one of the two
    /// checked. Level 0 gets 1.2 rather than 1.1 because its test comes before the level ≤ 3 test.
    /// </summary>
    public virtual float GetZ() {
        float z = transform.position.y - am.transform.position.y;

        return
            gameObject.name == "norvezo_god" ? am.transform.position.z + z * 0.8f : //神のアルパカの場合は小さくする
                food_id == -1 && Data.norvezo_type == 8 ? am.transform.position.z + z * 1.1f : //おじさんの場合は大きくする
                    food_id == -1 && Data.norvezo_type == 9 ? am.transform.position.z + z * 1.1f : //ニートの場合は大きくする
                        food_id == -1 && Data.norvezo_type == 2 ? am.transform.position.z + z * 1.3f : //カットの場合は大きくする
                            food_id == -1 && Data.level == 4 ? am.transform.position.z + z * 1.1f : //忍者の場合は大きくする
                                food_id == -1 && Data.level == 8 ? am.transform.position.z + z * 1.2f : //悪魔の場合は大きくする
                                    food_id == -1 && Data.level == 7 ? am.transform.position.z + z * 0.9f : //カニの場合は小さくする
                                        food_id == -1 && Data.level == Data.LAST_NORVEZO ? am.transform.position.z + z * 1.1f : //キング・アルパカは拡大する
                                            food_id == -1 && Data.level == Data.LAST_GOD ? am.transform.position.z + z * 0.8f : //神様のアルパカは縮小する
                                                food_id == -1 && Data.level == 0 ? am.transform.position.z + z * 1.2f : //黒ひげは拡大する
                                                    food_id == -1 && Data.level <= 3 ? am.transform.position.z + z * 1.1f : //アヒルの場合は拡大する
                                                        food_id == -1 && Data.level <= 5 ? am.transform.position.z + z * 1.1f : //タコの場合は拡大する
                                                            name == "human" ? am.transform.position.z + z * 1.1f :
                                                                am.transform.position.z + z;
    }
    /// <summary>
    /// Layer 0 makes the character visible to raycasts again after Stop moved it to layer 2,
    /// Unity's Ignore Raycast layer; passing force true skips the first wait.
    /// </summary>
    public virtual void Run() {
        transform.position = new Vector3(transform.position.x, transform.position.y, GetZ());
        running = true;
        renderer.enabled = true;
        gameObject.layer = 0; //通常のレイヤーに設定し直す
        StartCoroutine(ChangeTarget(true));
    }
    /// <summary>
    /// Awake also calls this, so every instance starts hidden, ignored by raycasts and in NONE, a
    /// state Update does nothing with.
    /// </summary>
    public virtual void Stop() {
        running = false;
        renderer.enabled = false;
        gameObject.layer = 2; //無視するレイヤーに設定する
        state = STATE.NONE;
    }
    public virtual void Update() {
        if (running) {
            if (state == STATE.STAY) {
                OnStay();
            } else if (state == STATE.MOVE) {
                OnMove();
            } else if (state == STATE.DAMAGE) {
                OnDamage();
            } else if (state == STATE.ATTACK) {
                OnAttack();
            } else if (state == STATE.TRANS) {
                OnTrans();
            } else if (state == STATE.MIX) {
                OnMix();
            } else if (state == STATE.DOWN) {
                OnDown();
            } else if (state == STATE.LEVEL_UP) {

            }
        }
    }
    public virtual void OnStay() {
        transform.position = new Vector3(transform.position.x, transform.position.y, GetZ()); //Z軸座標を更新する(楕円の場合は位置によっては奥に描かれる方がいいので)

        MoveSpeech(10, false);

        //ライムの場合はストライプを回したい
        if (level == 5) {
            // Only levels 5, 6 and 7 animate while standing; the second argument is the frame
            // divisor, so level 6 flips images every frame and the others every 3 frames.
            GetStayTexture(transform, 3);
        } else if (level == 6) {
            GetStayTexture(transform, 1); //ヒツジの場合は少しずらす
        } else if (level == 7) {
            GetStayTexture(transform, 3);
        }
    }
    public virtual void OnMove() {
        // When Data.level is 7, Data.level_8_plus exceeds 1 and the object is named norvezo_main,
        // the character neither moves nor animates while in MOVE.
        if (Data.level == 7 && Data.level_8_plus > 1 && gameObject.name == "norvezo_main") return; //カニの場合は移動しない

        GetWalkTexture(transform);
        transform.position = Vector3.MoveTowards(transform.position, target, WALK_SPEED[level] * Time.deltaTime * 0.5f);
        //Z軸について考慮する
        float new_z = GetZ();
        transform.position = new Vector3(transform.position.x, transform.position.y, new_z);
        // Copying the new depth into target keeps z out of the Distance check, so arrival is
        // judged on x and y.
        target.z = new_z;
        if (Vector3.Distance(transform.position, target) < 0.5f) { //目的地に着いた場合は次の目的地を決める
            // StartCoroutine runs ChangeTarget up to its first yield at once, so state is already
            // STAY on return and this branch cannot start a second coroutine on the next frame.
            StartCoroutine(ChangeTarget(false));
        }
        MoveSpeech(1, false);
    }
    public virtual void OnDamage() { //アルパカたちにダメージを与える際は移動しないようにする(アルパカたち → アルパカ ではない)
        // Moves at 1 unit per second; within 1 unit of target it switches to DOWN and drops 0.5.
        // After that, Update calls the empty OnDown, so this method runs no more.
        transform.position = Vector3.MoveTowards(transform.position, target, 2 * Time.deltaTime * 0.5f);
        if (Vector3.Distance(transform.position, target) < 1) {
            if (state != STATE.DOWN) {
                state = STATE.DOWN;
                transform.renderer.material.mainTexture = Textures.norvezo_food_down;
                ChangeScale(SCALE.DOWN, Data.norvezo_type);
                ChangeDir(target);
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z); //移動量はスケールの2分の1-ちょっと移動させたい
            }
        } else {
            if (transform.position == target && state != STATE.DOWN) {
                state = STATE.DOWN;
                transform.renderer.material.mainTexture = Textures.norvezo_food_down;
                ChangeScale(SCALE.DOWN, Data.norvezo_type);
                ChangeDir(target);
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z); //移動量はスケールの2分の1-ちょっと移動させたい
            }
        }
    }
    public virtual void OnDown() {

    }
    public virtual void OnAttack() {
    }
    public virtual void OnMix() {
    }
    public virtual void OnTrans() {
    }
    public virtual void GetWalkTexture(Transform t) {
        walk_count++;
        int speed = 5;
        if (level == 6) speed = 3; //ヒツジの場合はスピードアップ
        if (level == Data.LAST_CHAOS) speed = 20; //ハードマンは極端に遅く
        // The image flips every speed frames; with speed 5, counts 0–4 show image 1 and counts 5–9
        // image 2. The LAST_CHAOS test comes after the level 6 test, so it wins if both match.
        if (walk_count / speed % 2 == 0) {
            if (food_id == -1) {
                if (level == 7 || level == 8) { //カニとオニは停止画像を呼び出す
                    t.renderer.material.mainTexture = Textures.norvezo_stay_1;
                } else {
                    t.renderer.material.mainTexture = Textures.norvezo_walk_1;
                }
            } else {
                t.renderer.material.mainTexture = Textures.norvezo_food_walk_1;
            }
        } else {
            if (food_id == -1) {
                if (level == 7 || level == 8) { //カニとオニは停止画像を呼び出す
                    t.renderer.material.mainTexture = Textures.norvezo_stay_2;
                } else {
                    t.renderer.material.mainTexture = Textures.norvezo_walk_2;
                }
            } else {
                t.renderer.material.mainTexture = Textures.norvezo_food_walk_2;
            }
        }

    }
    public virtual void GetStayTexture(Transform t, int speed) {
        stay_count++;

        // Without a second stay image, image 1 is held. Otherwise the images alternate for the
        // first 50 counts (30 at level 7), then image 1 is held, and each frame has a 1 in 100
        // chance of zeroing the counter, which starts a new burst.
        if (Textures.norvezo_stay_2 != null) {
            if ((level != 7 && stay_count < 50) || (level == 7 && stay_count < 30)) {
                if (stay_count / speed % 2 == 0) {
                    t.renderer.material.mainTexture = Textures.norvezo_stay_1;
                } else {
                    t.renderer.material.mainTexture = Textures.norvezo_stay_2;
                }
            } else {
                if (Random.Range(0, 100) == 10) stay_count = 0;
                t.renderer.material.mainTexture = Textures.norvezo_stay_1;
            }
        } else {
            t.renderer.material.mainTexture = Textures.norvezo_stay_1;
        }
    }
    public virtual void MoveSpeech(int speed, bool force) { //speed…滑走速度(通常は10が停止中は(10,false))、forceは強制表示のとき(true)

    }
    /// <summary>
    /// STAY is set before anything else. The later check runs after the wait and lets a character
    /// go on to MOVE only if it is still running and has not been moved into another state
    /// meanwhile, e.g. DAMAGE by Damage. A forced call skips the wait and moves in the same frame.
    /// </summary>
    public virtual IEnumerator ChangeTarget(bool force) {
        state = STATE.STAY;

        if (running) {
            ChangeNorvezo(state, transform.position);
            if (speech != null) Textures.ChangeSpeech(speech.transform.GetChild(0).gameObject, state);
            if (!force) yield return new WaitForSeconds(Random.Range(MIN_TIME, MAX_TIME)); //強制移動でない場合は軽く待機する
        }

        if (running && state != STATE.DOWN && state != STATE.ATTACK && state != STATE.LEVEL_UP
            && state != STATE.DAMAGE && state != STATE.MIX && state != STATE.TRANS) {
            target = GetNextTarget();
            state = STATE.MOVE;
            ChangeNorvezo(state, target);
            if (speech != null) Textures.ChangeSpeech(speech.transform.GetChild(0).gameObject, state);
        }

    }
    /// <summary>
    /// Scales come from am's arrays indexed by level. The exception is the object named
    /// norvezo_main with a nonzero rare, which reads past Data.LEVEL_ALL_MAX; e.g. rare 2 reads
    /// index LEVEL_ALL_MAX + 1. localScale is replaced outright, so any flip made by ChangeDir is
    /// lost until ChangeDir runs again.
    /// </summary>
    public virtual void ChangeScale(SCALE type, int rare) {
        int rare_scale = level;
        if (rare != 0 && gameObject.name == "norvezo_main") {
            rare_scale = Data.LEVEL_ALL_MAX + (rare - 1);
        }
        switch (type) {
            case SCALE.STAY:
                //待機画像が登録されているならば伸縮を行う
                if ((food_id == -1 && Textures.norvezo_stay_1 != null) || (food_id >= 0 && Textures.norvezo_food_stay_1 != null)) {
                    transform.localScale = am.scale_stay[rare_scale];
                } else {
                    transform.localScale = am.scale_walk[rare_scale];
                }
                break;
            case SCALE.WALK:
                transform.localScale = am.scale_walk[rare_scale];
                break;
            case SCALE.ATTACK:
                transform.localScale = am.scale_attack[rare_scale];
                break;
            case SCALE.TRANS:
                transform.localScale = am.scale_trans[rare_scale];
                break;
            case SCALE.MIX:
                transform.localScale = am.scale_mix[rare_scale];
                break;
            case SCALE.DAMAGE:
                // A food_id above 0 uses entry 0; food_id 0 and -1 both index by level.
                if (food_id > 0) {
                    transform.localScale = am.scale_damage[0];
                } else {
                    transform.localScale = am.scale_damage[level];
                }
                break;
            case SCALE.DOWN:
                transform.localScale = am.scale_down;
                break;
            default:
                break;
        }
        scale_type = type;
    }
    /// <summary>
    /// Facing is the sign of the x scale: a target to the right makes it negative, a target to the
    /// left positive, and an equal x keeps the current facing. Only the sign flips, so the size is
    /// kept.
    /// </summary>
    public virtual void ChangeDir(Vector3 t) {
        //ターゲットの方を向く
        if (transform.position.x < t.x) {
            if (transform.localScale.x > 0) transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        } else if (transform.position.x > t.x) {
            if (transform.localScale.x < 0) transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }

    }
    /// <summary>
    /// ChangeDir runs after ChangeScale so the flip survives the scale reset. In STAY, only the
    /// ordinary stay branch rescales; the other branches at most swap the texture.
    /// </summary>
    public virtual void ChangeNorvezo(STATE s, Vector3 t) {
        if (s == STATE.MOVE) {
            ChangeScale(SCALE.WALK, Data.norvezo_type);
        } else if (s == STATE.STAY) {
            if (food_id == -1 && gameObject.name == "norvezo_god") {
                transform.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_1;
            } else if (food_id == -1 && Data.level == 9) { //ニートの場合
                transform.renderer.material.mainTexture = Textures.norvezo_walk_1;
            } else if (food_id == -1 && Textures.norvezo_stay_1) { //通常のアルパカで待機画像があるならばそれを呼び出す
                if (Textures.norvezo_stay_2 != null && Data.norvezo_type == 0) {
                    int t0 = Random.Range(0, 2);
                    if (t0 == 0) {
                        transform.renderer.material.mainTexture = Textures.norvezo_stay_1;
                    } else if (t0 == 1) {
                        transform.renderer.material.mainTexture = Textures.norvezo_stay_2;
                    }
                } else {
                    transform.renderer.material.mainTexture = Textures.norvezo_stay_1;
                }
                ChangeScale(SCALE.STAY, Data.norvezo_type);
            } else { //食事アルパカならば食事アルパカ待機中の画像を呼び出す
                if (food_id >= 0 && Textures.norvezo_food_stay_1) transform.renderer.material.mainTexture = Textures.norvezo_food_stay_1;
            }
        } else if (s == STATE.ATTACK) {
            ChangeScale(SCALE.ATTACK, Data.norvezo_type);
        } else if (s == STATE.DAMAGE) {
            if (food_id == -1 && Data.level == 9) { //ニートの場合だけ固定で呼び出す
                transform.renderer.material.mainTexture = Textures.norvezo_damage_1;
            } else {
                transform.renderer.material.mainTexture = Textures.norvezo_food_damage;
            }
            ChangeScale(SCALE.DAMAGE, Data.norvezo_type);
        } else if (s == STATE.MIX) {
            ChangeScale(SCALE.MIX, Data.norvezo_type);
        } else if (s == STATE.DOWN) {
            transform.renderer.material.mainTexture = Textures.norvezo_food_down;
            ChangeScale(SCALE.DOWN, Data.norvezo_type);
        } else if (s == STATE.TRANS) {
            ChangeScale(SCALE.TRANS, Data.norvezo_type);
        }
        ChangeDir(t);
    }
    public virtual void Enable(bool enable) {
        renderer.enabled = enable;
        if (speech != null) speech.transform.GetChild(0).gameObject.renderer.enabled = enable; //speechはそれ以下にtext_speechを更に含んでいます
    }
    /// <summary>
    /// Picks a point up to 4 units from the current position on each axis, clamped to the area: x
    /// between area_top_l and area_top_r, y between area_bottom and area_top_l. E.g. at x 1 with
    /// bounds −2 and 10, x is drawn from −2 to 5. z is kept, and OnMove recomputes it.
    /// </summary>
    public virtual Vector3 GetNextTarget() { //目的地を指定する
        float range = 4; //今の位置からの最大の乱数範囲
        float x;
        if (transform.position.x - range >= am.area_top_l.position.x) x = transform.position.x - range;
        else x = am.area_top_l.position.x;
        float max_x;
        if (transform.position.x + range <= am.area_top_r.position.x) max_x = transform.position.x + range;
        else max_x = am.area_top_r.position.x;
        x = Random.Range(x, max_x);
        float y;
        if (transform.position.y - range >= am.area_bottom.position.y) y = transform.position.y - range;
        else y = am.area_bottom.position.y;
        float max_y;
        if (transform.position.y + range <= am.area_top_l.position.y) max_y = transform.position.y + range;
        else max_y = am.area_top_l.position.y;
        y = Random.Range(y, max_y);

        return new Vector3(x, y,
                            transform.position.z);
    }
    /// <summary>
    /// Heads 1.2 units away from am.norvezo horizontally and 0.7 up, going right when their x
    /// values are equal. ChangeNorvezo with the character's own position leaves facing unchanged,
    /// so ChangeDir(target) is what turns it; am.Down then receives food_id.
    /// </summary>
    public virtual void Damage() {  //アルパカ(達?)にダメージを与える(移動する)
        state = STATE.DAMAGE;
        ChangeNorvezo(state, transform.position);
        if (am.norvezo.transform.position.x <= transform.position.x) {
            target = new Vector3(transform.position.x + 1.2f, transform.position.y + 0.7f, transform.position.z);
        } else {
            target = new Vector3(transform.position.x - 1.2f, transform.position.y + 0.7f, transform.position.z);
        }
        ChangeDir(target);
        am.Down(food_id);
    }
}
