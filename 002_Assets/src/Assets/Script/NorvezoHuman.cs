/*
 * A character that falls when hit. Damage sets DAMAGE, aims a push-back point 1.2 units away from
 * am.norvezo and 0.7 units up, and reports human_id to am.DownHuman. OnDamage moves it toward that
 * point and, within one unit, switches it to DOWN with the down texture and scale_down.
 * ChangeNorvezo picks the texture and scale for each state, taking scales from the two inspector
 * fields.
 */
using UnityEngine;

[System.Serializable]
public class NorvezoHuman : Norvezo {
	public int human_id = 0;
	
	public Vector3 scale_default;
	public Vector3 scale_down;
	
	public override void OnDamage(){
		transform.position = Vector3.MoveTowards(transform.position, target, 2 * Time.deltaTime * 0.5f);
		if(Vector3.Distance(transform.position, target)<1){
			// The state check makes the switch, and its 0.5 y drop, happen only once.
			if(state!=STATE.DOWN){
				state = STATE.DOWN;
				transform.renderer.material.mainTexture = Textures.norvezo_oth_1_down;
				ChangeScale(SCALE.DOWN);
				ChangeDir(target);
				Vector3 v = transform.position;
				v.y -= 0.5f;
				transform.position = v;
			}
		}else{
			if(transform.position==target && state!=STATE.DOWN){
				state = STATE.DOWN;
				transform.renderer.material.mainTexture = Textures.norvezo_oth_1_down;
				ChangeScale(SCALE.DOWN);
				ChangeDir(target);
				Vector3 v = transform.position;
				v.y -= 0.5f;
				transform.position = v;
			}
		}
	}
	
	public override void GetWalkTexture(Transform t){
		walk_count++;
		int speed = 5;
		// The texture swaps every 5 calls, or every 3 at level 6.
		if(level==6)speed = 3;
		if((walk_count / speed)%2==0) t.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_1;
		else                      t.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_2;
	}
	
	public virtual void ChangeScale(SCALE type){
		// Only DOWN uses scale_down; WALK, STAY and any other type get scale_default.
		if(type==SCALE.DOWN)transform.localScale = scale_down;
		else                transform.localScale = scale_default;
	}
	
	public override void ChangeNorvezo(Norvezo.STATE s, Vector3 t){
		base.ChangeNorvezo(s, t);
		if(s==STATE.MOVE){
			ChangeScale(SCALE.WALK);
		}else if(s==STATE.STAY){
			transform.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_1;
			ChangeScale(SCALE.STAY);
		}else if(s==STATE.DAMAGE){
			transform.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_1;
		}else if(s==STATE.DOWN){
			transform.renderer.material.mainTexture = Textures.norvezo_oth_1_down;
			ChangeScale(SCALE.DOWN);
		}
		ChangeDir(t);
	}
	
	public override void Damage(){
		state = STATE.DAMAGE;
		// ChangeNorvezo faces the current position before the push-back point exists, so
		// ChangeDir(target) below sets the real facing.
		ChangeNorvezo (state, transform.position);
		if(transform.position.x < am.norvezo.transform.position.x)target = new Vector3(transform.position.x - 1.2f,transform.position.y + 0.7f,transform.position.z);
		else target = new Vector3(transform.position.x + 1.2f,transform.position.y + 0.7f,transform.position.z);
		ChangeDir(target);
		// There is no state guard, so every call recomputes the push-back from the current
		// position and reports human_id again.
		am.DownHuman(human_id);
	}
}
