/*
 * Moves a character to a fixed appear point, then hands it to the base-class behaviour so it can
 * walk and attack food. Resume places it on appear_target and calls Appear, which sets appear.
 * While appear is set, Update walks it toward that point, and arrival calls Run. Run clears appear
 * and sets touch_enable, which Attack requires. OnAttack closes in on the target and, within one
 * unit, starts DoDamage, which plays a two-texture swing, damages the food and restores the scale.
 * With chime, a coroutine replays the shared audio every four seconds until chime is cleared.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NorvezoGod : NorvezoMain {
	public bool appear = false;
	
	public Transform appear_target;
	
	/// <summary>
	/// DEFAULT_SCALE is read from the transform in Start and restored at the end of each swing;
	/// ATTACK_SCALE is applied while swinging.
	/// </summary>
	public Vector3 DEFAULT_SCALE;
	public Vector3 ATTACK_SCALE;
	
	public bool chime = false;
	public bool touch_enable = false;
	
	public int god_id = 0;
	
	public override void Start(){
		DEFAULT_SCALE = transform.localScale;
	}
	
	public override void Update () {
		if(appear){
			// The approach speed is a fixed 0.5 units per second, independent of level.
			transform.position = Vector3.MoveTowards(transform.position, target, (1 * Time.deltaTime * 0.5f));
			GetWalkTexture(transform);
			// z is replaced by GetZ() and copied into target, so the equality test below depends
			// only on x and y reaching the target.
			float z = GetZ();
			Vector3 v = transform.position;
			v.z = z;
			transform.position = v;
			target.z = z;
			// From the next frame, Run's clearing of appear lets base.Update take over.
			if(transform.position==target)Run();
			return;
		}
		base.Update();
	}
	
	public virtual void Resume(bool chime){//부활조건 충족
		Appear();
		transform.position = appear_target.position;
		float z = GetZ();
		Vector3 v = transform.position;
		v.z = z;
		transform.position = v;
		// With chime, the back object's material is dimmed to 40% grey before the ringing loop
		// starts.
		if(chime){
			Material back = this.back.renderer.material;
			back.color = new Color(0.4f, 0.4f, 0.4f, 1);
			StartCoroutine(ChimeRing());
		}
		
	}
	
	public override void OnAttack(){
		transform.position = Vector3.MoveTowards(transform.position, target, 5 * Time.deltaTime);
		float z = GetZ();
		Vector3 v = transform.position;
		v.z = z;
		transform.position = v;
		target.z = z;
		float dist;
		dist = Vector3.Distance(transform.position, target);
		if(dist<1.0f){
			if(current_food!=null){
				// Food already in DAMAGE is skipped, so one food is not hit by overlapping swings.
				if(current_food.state!=STATE.DAMAGE){
					StartCoroutine(DoDamage());
					SetNextAttackFood();
				}
			}
		}else{
			GetWalkTexture(transform);
			ChangeDir(target);
		}
	}
	
	public override IEnumerator DoDamage(){
		// While either attack texture is showing, the call does nothing, which stops a second
		// swing from starting mid-swing.
		if(transform.renderer.material.mainTexture != Textures.norvezo_oth_1_attack_1
		&& transform.renderer.material.mainTexture != Textures.norvezo_oth_1_attack_2){
			// current_food is copied before the first yield, so the hit still lands on this food
			// after SetNextAttackFood has moved on.
			Norvezo food = current_food;
			transform.localScale = ATTACK_SCALE;
			ChangeDir(current_food.transform.position);
			transform.renderer.material.mainTexture = Textures.norvezo_oth_1_attack_2;
			// Timeline: 0.5 s wind-up, then the hit with sound, then a 1 s hold before the scale
			// is restored.
			yield return new WaitForSeconds(0.5f);
			am.game_main.PlayAttack();
			transform.renderer.material.mainTexture = Textures.norvezo_oth_1_attack_1;
			food.Damage();
			yield return new WaitForSeconds(1.0f);
			if(current_food==null)StartCoroutine(ChangeTarget(true));//공격당한 음식
			transform.localScale = DEFAULT_SCALE;
		}//중복방지
	}
	
	public override void GetWalkTexture(Transform t){
		// With speed 8, walk_count values 0–7 show walk_1, 8–15 show walk_2, and so on.
		walk_count++;
		int speed = 8;
		if((walk_count / speed)%2==0) t.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_1;
		else                      t.renderer.material.mainTexture = Textures.norvezo_oth_1_walk_2;
	}
	
	public virtual void Appear(){//부활 시작
		renderer.enabled = true;
		gameObject.layer = 0;
		ChangeDir(appear_target.position);
		float z = GetZ();
		Vector3 v = transform.position;
		v.z = z;
		transform.position = v;
		target = appear_target.position;
		appear = true;
	}
	
	public override void OnMove(){
		GetWalkTexture(transform);
		transform.position = Vector3.MoveTowards(transform.position, target, WALK_SPEED[level] * Time.deltaTime * 0.5f);
		float z = GetZ();
		Vector3 v = transform.position;
		v.z = z;
		transform.position = v;
		target.z = z;
		float dist;
		dist = Vector3.Distance(transform.position, target);
		// Within half a unit of its walk target, it asks ChangeTarget for the next one.
		if(dist<0.5f){
			StartCoroutine(ChangeTarget(false));
		}
		MoveSpeech(1, false);
	}
	
	public override void Run(){
		appear = false;
		touch_enable = true;
		base.Run();
		// level is reset after base.Run; on Data.level 8 it is also snapped back to appear_target.
		level = 0;
		if(Data.level==8)transform.position = appear_target.position;
		gameObject.layer = 0;
	}
	
	public override bool Attack (Norvezo food) {
		// Attack is refused before Run has enabled touch and while already attacking; in those
		// cases base.Attack is not reached.
		return touch_enable && state!=STATE.ATTACK && base.Attack(food);
	}
	
	/// <summary>
	/// The base class is not called, so s is ignored and only the facing changes.
	/// </summary>
	public override void ChangeNorvezo(Norvezo.STATE s, Vector3 t){
		ChangeDir(t);
	}
	
	/// <summary>
	/// Empty, so base-class scale requests have no effect; scale changes only in DoDamage.
	/// </summary>
	public override void ChangeScale(Norvezo.SCALE type, int rare){
	}
	
	public virtual IEnumerator ChimeRing(){
		chime = true;
		while(chime){
			// Sound plays only when Data.volume_off equals Data.NO, but the four-second loop keeps
			// running while muted.
			if(Data.volume_off==Data.NO)am.audio.Play();
			yield return new WaitForSeconds(4);
		}
	}
	
	public virtual void Main() {
	}
}
