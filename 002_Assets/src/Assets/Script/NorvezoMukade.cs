/*
 * Adds a hiding walk to the Norvezo base. Hide waits one or two seconds, makes the creature
 * visible on layer 0 at the right hide point facing left, and turns on hide mode. While hide is
 * set, Update walks it between the two hide points instead of running the base behaviour. After
 * enough waiting at the points, it calls Run, which clears hide and hands control back to the
 * base.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NorvezoMukade : Norvezo {

    public bool hide = false;

    //聖域での移動先(とりあえずこいつも死ぬ座標で・・・)
    static public int HIDE_R = 0;
    static public int HIDE_L = 1;
    /// <summary>
    /// Holds the side the next switch heads for, not the current target: Hide sets it to HIDE_R
    /// while the creature walks left, so the first switch sends it right.
    /// </summary>
    public int hide_pos = HIDE_R;
    public Transform target_hide_r;
    public Transform target_hide_l;
    public int hide_count = 0;

    // Update is called once per frame
    public override void Update () {

        if (hide) {
            //一定距離までの移動なので、嘘座標で対応(はみ出します)
            transform.position = Vector3.MoveTowards(transform.position, target, 200 * Time.deltaTime * 0.5f);
            //テクスチャ
            GetWalkTexture (transform);

            if (transform.position == target) {
                
                //一瞬消えてから移動を繰り返す
                if(Random.Range(0,2) == 0) hide_count++;

                if (hide_count % 500 == 0) {

                    if(hide_pos == HIDE_R)
                    {
                            target = target_hide_r.position;
                            hide_pos = HIDE_L;
                    }
                    else
                    {
                            target = target_hide_l.position;
                            hide_pos = HIDE_R;
                    }
                    
                        ChangeDir(target);

                }

                // When the count reaches 1000, hide mode ends and the base behaviour takes over.
                if (hide_count == 1000)
                        Run();
                    
            }

        } else {
            base.Update();
        }
    }

    public override void GetWalkTexture(Transform t) {
        //ﾃｸｽﾁｬ
        walk_count++;
        int speed = 7;
        // Swaps walk frames every 7 calls: walk_count 0 to 6 shows frame 1, and 7 to 13 shows
        // frame 2.
        if ((walk_count/speed) % 2 == 0) {
            t.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_1;
        } else {
            t.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_2;
        }
    }

    public virtual IEnumerator Hide() {

        //不可視判定の解除まで待つ
        yield return new WaitForSeconds(Random.Range(1, 3));

        //不可視解除
        renderer.enabled = true;
        // Layer 0 is Unity's Default layer.
        gameObject.layer = 0;

        //とりあえずｱｶﾙﾊﾞﾘ
        transform.position = target_hide_r.position;
        ChangeDir(target_hide_l.position);
        // Depth comes from GetZ, so only x and y are taken from the hide point.
        float z = GetZ ();
        Vector3 tmp = transform.position;
        tmp.z = z;
        transform.position = tmp;

        //移動先(とりあえず右)
        target = target_hide_l.position;

        hide_pos = HIDE_R;
        hide = true;

    }

    public override void Run() {
        hide = false;
        base.Run ();
    }

    /// <summary>
    /// For this type, a state change only turns the creature toward t.
    /// </summary>
    public override void ChangeNorvezo(STATE s, Vector3 t) {
        ChangeDir (t);
    }

    public virtual void ChangeScale(SCALE type) {
        return;
    }
}
