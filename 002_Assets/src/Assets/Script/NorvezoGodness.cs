/*
 * Drives a character that rises to a point 4 units below its start, fights through the base class,
 * and sinks to a point 8 units below once Data.god_hp reaches zero. Run only acts when
 * Data.god_enable is YES. Each Damage updates the shared god and power gauges, pushes the
 * character back and blinks it. OnDamage then moves it to the push-back point and either resumes
 * targeting or, at zero hp, switches it to DOWN and notifies am. In DOWN, Update only slides it
 * toward down_target and skips base.Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NorvezoGodness : Norvezo {
	public GameObject parts;
	
	public bool appear = false;
	
	public Vector3 appear_target; //나오는 곳
	public Vector3 down_target; //내려가는 곳
	public ParticleSystem beam; //공격시 보여주는 광선
	
	public override void Start(){
		base.Start();
		// Both points keep the start x and z; for example, a start y of 10 gives an appear y of 6
		// and a down y of 2.
		appear_target = new Vector3(transform.position.x, transform.position.y - 4f, transform.position.z);//나오는 위치
		down_target = new Vector3(transform.position.x, transform.position.y - 8, transform.position.z);//숨어 있는 위치
		// The beam parts stay hidden until Attack or Beam shows them.
		parts.renderer.enabled = false;
	}
	
	public override void Run(){
		//부활조건 충족
		if(Data.god_enable==Data.YES){
			appear = false;
			base.Run();
			level = 0;
			transform.position = appear_target;
			gameObject.layer = 0;
			// If hp is already zero, it goes straight to DOWN at down_target, so the DOWN branch
			// in Update has no distance left to cover.
			if(Data.god_hp==0){//조건이 충족 안됨
				state = STATE.DOWN;
				transform.renderer.material.mainTexture = Textures.norvezo_god_down;
				transform.position = down_target;
				target = down_target;
			}
		}
	}
	
	public override void Update(){
		float z;
		Vector3 v;
		if(appear){
			transform.position = Vector3.MoveTowards(transform.position, target, (1 * Time.deltaTime * 0.5f));
			z = GetZ();
			v = transform.position;
			v.z = z;
			transform.position = v;
			target.z = z;
			if(transform.position==target)Run();
			return;
		}else if(state==STATE.DOWN){
			transform.position = Vector3.MoveTowards(transform.position, target, (1 * Time.deltaTime * 0.5f));
			z = GetZ();
			v = transform.position;
			v.z = z;
			transform.position = v;
			target.z = z;
			return;
		}
		base.Update();
	}
	
	public override void OnDamage(){
		// The push-back speed is 1 unit per second (2 × 0.5).
		transform.position = Vector3.MoveTowards(transform.position, target, 2 * Time.deltaTime * 0.5f);
		if(Vector3.Distance(transform.position, target)<1){
			//최종 하강 조건
			if(state!=STATE.DOWN){
				// On defeat, the character drops 0.5 in y. Target becomes down_target, so Update's
				// DOWN branch then sinks it there. am is told to stop the angel and start humans,
				// and Textures starts other character 3.
				if(Data.god_hp==0){
					state = STATE.DOWN;
					transform.renderer.material.mainTexture = Textures.norvezo_god_down;
					ChangeScale(SCALE.DOWN, 0);
					ChangeDir(target);
					Vector3 v = transform.position;
					v.y -= 0.5f;
					transform.position = v;
					target = down_target;
					Debug.Log("ANGEL STOP");
					am.AngelStop();
					Textures.StartOtherNorvezo(3);
					am.HumanStart(false);
				}else{
					// With hp left, it picks a new target and carries on.
					StartCoroutine(ChangeTarget(true));
				}
			}
		}else{
			if(transform.position==target && state!=STATE.DOWN && Data.god_hp==0){
				state = STATE.DOWN;
				transform.renderer.material.mainTexture = Textures.norvezo_god_down;
				ChangeScale(SCALE.DOWN, 0);
				ChangeDir(target);
				Vector3 v = transform.position;
				v.y -= 0.5f;
				transform.position = v;
				target = down_target;
				Debug.Log("ANGEL STOP 2");
				state = STATE.DOWN;
				am.AngelStop();
				Textures.StartOtherNorvezo(3);
				am.HumanStart(false);
			}
		}
	}
	
	public override void GetWalkTexture(Transform t){
		walk_count++;
		int speed = 5;
		// The texture swaps every 5 calls, or every 3 at level 6. At speed 5, walk_count 0–4 shows
		// walk_1 and 5–9 shows walk_2.
		if(level==6)speed = 3;
		if((walk_count / speed)%2==0) t.renderer.material.mainTexture = Textures.norvezo_god_walk_1;
		else                      t.renderer.material.mainTexture = Textures.norvezo_god_walk_2;
	}
	
	/// <summary>
	/// Empty, so the ChangeScale calls in OnDamage change nothing.
	/// </summary>
	public override void ChangeScale(SCALE type, int rare){
	}
	
	public override void ChangeNorvezo(Norvezo.STATE s, Vector3 t){
		// base.ChangeNorvezo runs first, and the texture is then overridden per state; MOVE keeps
		// whatever the base set.
		base.ChangeNorvezo(s, t);
		if(s==STATE.MOVE){
		}else if(s==STATE.STAY){
			transform.renderer.material.mainTexture = Textures.norvezo_god_walk_1;
		}else if(s==STATE.DOWN){
			transform.renderer.material.mainTexture = Textures.norvezo_god_down;
		}
		ChangeDir(t);
	}
	
	public override void Damage(){
		// Hits during push-back are ignored, so one knockback costs hp only once.
		if(state!=STATE.DAMAGE){
			// The push-back point is 1.2 units along x away from am.norvezo and 0.7 units up.
			if(transform.position.x < am.norvezo.transform.position.x)target = new Vector3(transform.position.x - 1.2f,transform.position.y + 0.7f,transform.position.z);
			else target = new Vector3(transform.position.x + 1.2f,transform.position.y + 0.7f,transform.position.z);
			state = STATE.DAMAGE;
			am.game_main.PlayAttack();
			ChangeDir(target);
			StartCoroutine(Blink());
			Data.GodDamage();
			// The gauges receive the values as they stand after Data.GodDamage.
			GuiResources.god_gauge.SetNextValue(Data.god_hp, false);
			GuiResources.power_gauge.SetNextValue(Data.power, false);
		}
	}
	
	/// <summary>
	/// Two half-alpha flashes of 0.1 s each, 0.4 s in total, ending fully opaque.
	/// </summary>
	public virtual IEnumerator Blink(){
		float time = 0.1f;
		gameObject.renderer.material.color = new Color(1, 1, 1, 0.5f);
		yield return new WaitForSeconds(time);
		gameObject.renderer.material.color = new Color(1, 1, 1, 1);
		yield return new WaitForSeconds(time);
		gameObject.renderer.material.color = new Color(1, 1, 1, 0.5f);
		yield return new WaitForSeconds(time);
		gameObject.renderer.material.color = new Color(1, 1, 1, 1);
		yield return new WaitForSeconds(time);
	}
	
	/// <summary>
	/// Shows the parts; unlike Beam, it never hides them again.
	/// </summary>
	public virtual void Attack(){
		parts.renderer.enabled = true;
	}
	
	public virtual void Appear(){//부활 시작
		print("Appear");
		renderer.enabled = true;
		gameObject.layer = 0;
		ChangeDir(appear_target);
		float z = GetZ();
		Vector3 v = transform.position;
		v.z = z;
		transform.position = v;
		target = appear_target;
		appear = true;
	}
	
	/// <summary>
	/// The parts are shown for 0.5 s while the particle system plays, and the system is not stopped
	/// here.
	/// </summary>
	public virtual IEnumerator Beam(){
		parts.transform.renderer.enabled = true;
		beam.Play();
		yield return new WaitForSeconds(0.5f);
		parts.transform.renderer.enabled = false;
	}
	
	public override Vector3 GetNextTarget(){
		Vector3 v = base.GetNextTarget();
		// Targets from the base class are raised 2 units in y.
		v.y = v.y + 2f;
		return v;
	}
}
