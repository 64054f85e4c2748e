/*
 * Variant of Norvezo that keeps its own three scale vectors and uses the oth_1 textures instead of
 * the level-based ones. The one-argument ChangeScale is a new overload, not an override, so base
 * code still calls the two-argument version on am's arrays. ChangeNorvezo lets the base run first
 * and then replaces texture, scale and facing for STAY, MOVE, DAMAGE and DOWN. Damage reports to
 * am through DownAngel with angel_id instead of Down.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class NorvezoAngel : Norvezo {
    public int angel_id;
    public Vector3 scale_default;
    public Vector3 scale_damage;
    public Vector3 scale_down;

    public override void Run() {
        base.Run();
    }
    /// <summary>
    /// Same steps as the base, but with the oth_1 down image and this class's own down scale.
    /// </summary>
    public override void OnDamage() { //アルパカたちにダメージを与える際は移動しないようにする(アルパカたち → アルパカ ではない)
        transform.position = Vector3.MoveTowards(transform.position, target, 2 * Time.deltaTime * 0.5f);
        if (Vector3.Distance(transform.position, target) < 1) {
            if (state != STATE.DOWN) {
                state = STATE.DOWN;
                transform.renderer.material.mainTexture = Textures.norvezo_oth_1_down;
                ChangeScale(SCALE.DOWN);
                ChangeDir(target);
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z); //移動量はスケールの2分の1-ちょっと移動させたい
            }
        } else {
            if (transform.position == target && state != STATE.DOWN) {
                state = STATE.DOWN;
                transform.renderer.material.mainTexture = Textures.norvezo_oth_1_down;
                ChangeScale(SCALE.DOWN);
                ChangeDir(target);
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z); //移動量はスケールの2分の1-ちょっと移動させたい
            }
        }
    }
    public override void GetWalkTexture(Transform t) {
        walk_count++;
        int speed = 5;
        if (level == 6) speed = 3; //ヒツジの場合はスピードアップ
        // Flips every 5 frames, or every 3 at level 6, with no food or LAST_CHAOS cases.
        if (walk_count / speed % 2 == 0) {
            t.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_1;
        } else {
            t.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_2;
        }
    }
    public virtual void ChangeScale(SCALE type) {
        switch (type) {
            case SCALE.DOWN:
                transform.localScale = scale_down;
                break;
            case SCALE.DAMAGE:
                transform.localScale = scale_damage;
                break;
            // STAY, WALK and every other type not listed use scale_default.
            default:
                transform.localScale = scale_default;
                break;
        }
    }
    public override void ChangeNorvezo(STATE s, Vector3 t) {
        base.ChangeNorvezo(s, t);
        if (s == STATE.MOVE) {
            ChangeScale(SCALE.WALK);
        } else if (s == STATE.STAY) {
            transform.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_1;
            ChangeScale(SCALE.STAY);
        } else if (s == STATE.DAMAGE) {
            transform.renderer.material.mainTexture = Textures.norvezo_oth_1_damage;
            ChangeScale(SCALE.DAMAGE);
        } else if (s == STATE.DOWN) {
            transform.renderer.material.mainTexture = Textures.norvezo_oth_1_down;
            ChangeScale(SCALE.DOWN);
        }
        // Facing is applied again because the scale just set replaced the sign chosen in the base
        // call.
        ChangeDir(t);
    }
    public override void Damage() {  //アルパカ(達?)にダメージを与える(移動する)
        state = STATE.DAMAGE;
        ChangeNorvezo(state, transform.position);
        if (am.norvezo.transform.position.x <= transform.position.x) {
            target = new Vector3(transform.position.x + 1.2f, transform.position.y + 0.7f, transform.position.z);
        } else {
            target = new Vector3(transform.position.x - 1.2f, transform.position.y + 0.7f, transform.position.z);
        }
        ChangeDir(target);
        am.DownAngel(angel_id);
    }
}
