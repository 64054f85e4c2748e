/*
 * Controls the player creature in a Unity scene: it walks to a target, attacks or eats other
 * Norvezo objects, and plays timed level-up and ending sequences. Foods waiting to be handled sit
 * in a queue made of current_food and the next_food array. Attack and Mix decide whether a food is
 * accepted, SetAttackFood adds it to the queue, and SetNextAttackFood takes the next one after
 * each bite. OnAttack and OnMix move toward target and, within 1 unit, start the DoDamage or DoMix
 * coroutine. Level changes run as long coroutines (LevelUp, LastLevelUp, Blink) that swap textures
 * and dim the background or ambient light, and they read and update the static Data, Textures and
 * GuiResources.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NorvezoMain : Norvezo {
	public bool main;
	/// <summary>
	/// The food currently being attacked or eaten; target is set to its position whenever it is
	/// assigned.
	/// </summary>
	public Norvezo current_food;					// たべてるアルパカ
	/// <summary>
	/// Waiting foods, in order from index 0, with nulls only at the end; CheckAttackFood and
	/// SetNextAttackFood stop at the first null, so any entry after a gap would not be seen.
	/// </summary>
	public Norvezo[] next_food = new Norvezo[NorvezoManager.FOOD_MAX]; // たべるアルパカ
	public GameObject back;
	/// <summary>
	/// Index 0, 1 and 2 are applied by Damage at level_8_plus stages 1, 2 and 3; LevelUp also uses
	/// index 2 when level_8_plus is 5.
	/// </summary>
	public
	Vector3[] level_8_scale = new	Vector3[3];	// レベル8とだめーじのスケール
 	public ParticleSystem beam;					// ビーム
	public GameObject parts;					// 羽・ツノ
	public ParticleSystem power_beam;			// パワービーム
	public ParticleSystem power_up;				// パワーアップ
	public bool last;							// ラスト
	public int last_chaos_time;					// カオスをだす
	/// <summary>
	/// Static, so the original and every clone spawned in Update share one count.
	/// </summary>
	[System.NonSerializedAttribute] public static int last_chaos_count;	// カオスの数
	public int last_query;						// 最後の問題・肉
	public int last_id;							// 肉の番号
	public bool ENDING;							// エンディング
	public bool chaos_sub;						// 子供
	public int ending_count;					// エンディングカウント
	public GameObject se;						// 効果音

	/// <summary>
	/// Cap on last_chaos_count; because the count is shared, this limits the total number of clones
	/// across all copies.
	/// </summary>
	[System.NonSerializedAttribute] public static int LAST_CHAOS_MAX = 30;	// カオスの数の最大


	/// <summary>
	/// Each of these per-pose arrays is indexed by GetSeIndex: slots below LEVEL_ALL_MAX are levels
	/// for norvezo_type 0, and the RARE_MAX slots after them cover each nonzero type.
	/// </summary>
	public	Vector3[]	scale_walk	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];		// たたかうとき
	public 	Vector3[]	pos_walk	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];		// たたかうとき
	public 	Vector3[]	rotate_walk	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];		// たたかうとき
	public	Vector3[]	scale_attack_1	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];	// こうげき
	public 	Vector3[]	pos_attack_1	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];	// こうげき
	public 	Vector3[]	rotate_attack_1	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];	// こうげき
	public	Vector3[]	scale_attack_2	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];	// こうげき2
	public 	Vector3[]	pos_attack_2	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];	// こうげき2
	public 	Vector3[]	rotate_attack_2	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];	// こうげき2
	public	Vector3[]	scale_mix_1	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];		// きゅうしゅう
	public 	Vector3[]	pos_mix_1	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];		// きゅうしゅう
	public 	Vector3[]	rotate_mix_1	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];	// きゅうしゅう
	public	Vector3[]	scale_mix_2	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];		// きゅうしゅう2
	public 	Vector3[]	pos_mix_2	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];		// きゅうしゅう2
	public 	Vector3[]	rotate_mix_2	= new Vector3[ Data.LEVEL_ALL_MAX + Data.RARE_MAX ];	// きゅうしゅう2
	public GameObject norvezo_se;				// アルパカのこうかおん・アニメ
	
	// アルパカのステータス
	public override void Run() {
		// Level comes from Data.level, and the speech bubble is shown only at level 6; both are
		// set before base.Run.
		level			= Data.level;
		food_id			= -1;
		if ( speech != null ) {
			if ( level == 6 ) speech.SetActive( true );
			else			  speech.SetActive( false );
		}
		base.Run();

		// At level 7 once the level-8 stages have started (level_8_plus > 0), the object goes on
		// layer 0 and into STATE.NONE with its effect renderer hidden; otherwise it uses layer 2,
		// Unity's built-in Ignore Raycast layer.
		if ( level == 7 && Data.level_8_plus > 0 ) { 
			gameObject.layer = 0;
			state			= STATE.NONE;
			if ( norvezo_se != null ) norvezo_se.renderer.enabled	= false;
		}
		else
			gameObject.layer = 2;
		// The parts overlay stays hidden until the last branch of DoMix enables it.
		if ( parts != null ) parts.renderer.enabled	= false;
	}
	
	// 更新
	public override void Update() {
		// ラストでみゅーてっくすカオスが出てくる
		if ( level == Data.LAST_CHAOS && last_chaos_count < LAST_CHAOS_MAX ) {
			// last_chaos_time counts frames, so a clone appears every 100 Update calls.
			// Instantiate copies this component with its field values, so the clone's counter is
			// reset to 0 explicitly, and chaos_sub marks it so it skips the ending block below.
			if ( last_chaos_time == 100 ) {
				NorvezoMain chaos	= Instantiate( this, transform.position, transform.rotation ) as NorvezoMain;
				chaos.Run();
				chaos.chaos_sub	= true;
				chaos.transform.parent	= transform.parent;
				chaos.last_chaos_time	= 0;
				last_chaos_time		= 0;
				// Clones run this same check, but since the counter is static the spawns stop once
				// the shared total reaches LAST_CHAOS_MAX.
				last_chaos_count++;
			}
			last_chaos_time++;
		}
		// Only the original runs the ending: the background turns black, the orthographic camera
		// widens by 0.01 per frame until its size goes past 10, and ending_count counts the
		// frames.
		if ( ENDING && !chaos_sub ) {
			back.renderer.material.color	= new Color( 0, 0, 0, 1 );
			if ( Camera.main.orthographicSize <= 10 ) Camera.main.orthographicSize	+= 0.01f;
			ending_count++;
		}
		base.Update();
	}

	// セフの番号を取得
	public virtual int GetSeIndex() {
		// Example: with norvezo_type 2 the index is LEVEL_ALL_MAX + 1; with type 0 it is simply
		// the current level.
		if ( Data.norvezo_type != 0 ) return Data.LEVEL_ALL_MAX + Data.norvezo_type - 1;
		return level;
	}
	
	// ダメージあたえる
	public virtual IEnumerator DoDamage() {
		// Runs only if the second attack texture is not already on the body, so a call made while
		// that pose is showing does nothing.
		if ( transform.renderer.material.mainTexture != Textures.norvezo_attack_2 &&
					transform.renderer.material.mainTexture != Textures.norvezo_attack_2 ) {
			Textures.ChangeSpeech( speech.transform.GetChild( 0 ).gameObject, state );
			// The food is captured before the first yield. OnAttack calls SetNextAttackFood right
			// after starting this coroutine, which replaces current_food, so this local keeps the
			// food that was actually hit.
			Norvezo	food	= this.current_food;
			Textures.ChangeSpeech( speech.transform.GetChild( 0 ).gameObject, state );
			// こりゃ！
			if ( Textures.norvezo_attack_2 ) {
				ChangeScale( SCALE.ATTACK, Data.norvezo_type );
				transform.renderer.material.mainTexture	= Textures.norvezo_attack_2;
				// At level 7 the effect sprite shows the empty texture instead of an attack
				// effect.
				if ( level != 7 ) {
					norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_attack_2_se;
					se.transform.localScale			= scale_attack_2[GetSeIndex()];
					se.transform.localPosition		= pos_attack_2[GetSeIndex()];
					se.transform.localEulerAngles	= rotate_attack_2[GetSeIndex()];
				}
				else
					norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_se_none;
				ChangeDir( target );
				yield return new WaitForSeconds( 0.1f );
			}
			am.game_main.PlayAttack();
			// やっつけた！
			if ( Textures.norvezo_attack_1 && state == STATE.ATTACK ) {
				ChangeScale( SCALE.ATTACK, Data.norvezo_type );
				transform.renderer.material.mainTexture	= Textures.norvezo_attack_1;
				if ( level != 7 ) {
					norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_attack_1_se;
					se.transform.localScale			= scale_attack_1[GetSeIndex()];
					se.transform.localPosition		= pos_attack_1[GetSeIndex()];
					se.transform.localEulerAngles	= rotate_attack_1[GetSeIndex()];
				}
				else
					norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_se_none;
			}
			ChangeDir( target );
			// The hit lands after the poses; after a 1 s pause, retargeting starts only if the
			// queue has run empty by then.
			food.Damage();
			yield return new WaitForSeconds( 1 );
			if ( current_food == null ) {
				StartCoroutine(	ChangeTarget( true ));
			}
		}
	}
	
	// 食べる
	public virtual IEnumerator DoMix( Norvezo food ) {
		// Level 8 can eat any food; at other levels the food must already be DOWN. Otherwise the
		// else branch at the end skips this food.
		if ( level == 8 || food.state == STATE.DOWN ) {
			// Ignores the call while either mix texture is showing, which prevents two eats from
			// overlapping.
			if ( transform.renderer.material.mainTexture != Textures.norvezo_mix_1 &&
						transform.renderer.material.mainTexture != Textures.norvezo_mix_2 ) {
				// 食べる時は必ず攻撃
				if ( level != 10 && !this.last && level > 0 && level != Data.LEVEL_MAX - 1 ) food.Stop();
				// At LEVEL_MAX the food is refused and the else branch below runs instead.
				if ( level != Data.LEVEL_MAX ) {
					food.state	= STATE.MIX;
					// 食べられる
					if ( level != 10 && !last ) {
						transform.renderer.material.mainTexture	= Textures.norvezo_mix_1;
						// セブ
						norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_mix_1_se;
						se.transform.localScale			= scale_mix_1[GetSeIndex()];
						se.transform.localPosition		= pos_mix_1[GetSeIndex()];
						se.transform.localEulerAngles	= rotate_mix_1[GetSeIndex()];
						ChangeScale( SCALE.MIX, Data.norvezo_type );
						// Snaps onto the food and then moves 0.7 to the side the food faces (the
						// sign of its localScale.x). It turns toward the food, then moves up 0.6
						// and 0.5 closer in z so it is drawn over the food.
						transform.position	= food.transform.position;
						// じょうはふり
						if ( food.transform.localScale.x >= 0 ) transform.position	= new Vector3( transform.position.x + 0.7f, transform.position.y, transform.position.z );
						else 									transform.position	= new Vector3( transform.position.x - 0.7f, transform.position.y, transform.position.z );
						ChangeDir( food.transform.position );
						transform.position	= new Vector3( transform.position.x, transform.position.y + 0.6f, transform.position.z );
						transform.position	= new Vector3( transform.position.x, transform.position.y, transform.position.z - 0.5f );
						MoveSpeech( 0, true );
						// The sound plays here only when there is no second mix frame; otherwise
						// the branches below play it.
						if ( Textures.norvezo_mix_2 == null ) am.game_main.PlayMix();
						// The type is read before am.UpdateExp so that the ChangeScale call at the
						// end of the meal uses the value from before that call.
						int		type	= Data.norvezo_type;
						am.UpdateExp();
						// At level 5 with type 0, the two mix frames alternate 10 times at 0.03 s
						// each, about 0.6 s in total.
						if ( level == 5 && Data.norvezo_type == 0 && Textures.norvezo_mix_2 != null ) {
							am.game_main.PlayMix();
							norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_mix_1_se;
							se.transform.localScale			= scale_mix_1[GetSeIndex()];
							se.transform.localPosition		= pos_mix_1[GetSeIndex()];
							se.transform.localEulerAngles	= rotate_mix_1[GetSeIndex()];
							for ( int	i=0; i<10; i++ ) {
								transform.renderer.material.mainTexture	= Textures.norvezo_mix_1;
								yield return new WaitForSeconds( 0.03f );
								transform.renderer.material.mainTexture	= Textures.norvezo_mix_2;
								yield return new WaitForSeconds( 0.03f );
							}
						}
						else {
							// Otherwise each mix frame stays 0.3 s at level 8 and 1 s at other
							// levels; the second frame appears only for type 0 and only when that
							// texture exists.
							if ( level == 8 ) yield return new WaitForSeconds( 0.3f );
							else			  yield return new WaitForSeconds( 1 );
							if ( Data.norvezo_type == 0 && Textures.norvezo_mix_2 != null ) {
								transform.renderer.material.mainTexture	= Textures.norvezo_mix_2;
								norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_mix_2_se;
								se.transform.localScale			= scale_mix_2[GetSeIndex()];
								se.transform.localPosition		= pos_mix_2[GetSeIndex()];
								se.transform.localEulerAngles	= rotate_mix_2[GetSeIndex()];
								am.game_main.PlayMix();
								if ( level == 8 ) yield return new WaitForSeconds( 0.3f );
								else			  yield return new WaitForSeconds( 1 );
							}
						}
						// The charge call is chosen by the food's GameObject name, so renaming
						// scene objects changes which branch runs.
						if ( food.gameObject.name == "norvezo_god" ) {
							NorvezoGod	god	= food as NorvezoGod;
							am.ChargeGod( god.god_id, NorvezoManager.CHARGE_MAX );
						}
						else if ( food.gameObject.name == "norvezo_angel" ) {
							NorvezoAngel	angel	= food as NorvezoAngel;
							am.ChargeAngel( angel.angel_id, NorvezoManager.CHARGE_MAX );
						}
						else am.Charge( food.food_id, NorvezoManager.CHARGE_MAX );
						// Levels 4, 5, 7 and 8 go back to the standing pose after eating; other
						// levels go back to walking.
						if ( level == 4 || level == 5 || level == 7 || level == 8 ) { 
							transform.renderer.material.mainTexture	= Textures.norvezo_stay_1;
							ChangeScale( SCALE.STAY, type );
							norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_se_none;
						}
						else {
							transform.renderer.material.mainTexture	= Textures.norvezo_walk_1;
							ChangeScale( SCALE.WALK, type );
							norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_se_none;
						}
						if ( level == 7 ) {
							// Each meal at level 7 darkens the background by an equal step.
							// Example: if LEVEL_EXP[7] / NORVEZO_EXP is 10, each meal subtracts
							// 0.05 from r, g and b, so ten meals take off 0.5 in total.
							float	darker	= 0.5f / ( Data.LEVEL_EXP[7] / Data.NORVEZO_EXP );
							Color	col	= back.renderer.material.color;
							back.renderer.material.color	= new Color( col.r-darker, col.g-darker, col.b-darker, 1 );
						}
					}
					// ラスト
					else {
						// Last sequence: the parts overlay shows a texture chosen by the food's
						// name while the food is absorbed.
						food.Stop();
						parts.renderer.enabled	= true;
						if ( food.gameObject.name == "norvezo_angel" ) {
							parts.transform.renderer.material.mainTexture	= Textures.norvezo_parts_angel;
							// Eating an angel can also trigger a power-up, update the power gauge
							// and charge that angel.
							if ( Data.PowerUp() ) {
								am.godness.Appear();
								Textures.StartNorvezoGodness();
							}
							GuiResources.power_gauge.SetNextValue( Data.power, false );
							NorvezoAngel	angel	= food.gameObject.GetComponent( typeof( NorvezoAngel )) as NorvezoAngel;
							am.ChargeAngel( angel.angel_id, NorvezoManager.CHARGE_MAX );
							am.ShowVideoReward();
						}
						else if ( food.gameObject.name == "norvezo" ) parts.transform.renderer.material.mainTexture	= Textures.norvezo_parts_angel;
						else if ( food.gameObject.name == "godness" ) parts.transform.renderer.material.mainTexture	= Textures.norvezo_parts_god;
						else if ( food.gameObject.name == "human" ) parts.transform.renderer.material.mainTexture	= Textures.norvezo_parts_human;
						norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_mix_1_se;
						se.transform.localScale			= scale_mix_1[GetSeIndex()];
						se.transform.localPosition		= pos_mix_1[GetSeIndex()];
						se.transform.localEulerAngles	= rotate_mix_1[GetSeIndex()];
						// Uses the same placement as a normal meal: onto the food, then 0.7 to the
						// side the food faces.
						transform.position	= food.transform.position;
						if ( food.transform.localScale.x >= 0 ) transform.position	= new Vector3( transform.position.x + 0.7f, transform.position.y, transform.position.z );
						else 									transform.position	= new Vector3( transform.position.x - 0.7f, transform.position.y, transform.position.z );
						ChangeDir( food.transform.position );
						am.game_main.PlayMix();
						// The overlay is shown for 0.5 s. Eating godness then leads, after another
						// 1 s, to the chaos ending if last is set and to the god ending if not;
						// eating norvezo leads to the norvezo ending.
						yield return new WaitForSeconds( 0.5f );
						parts.renderer.enabled	= false;
						if ( food.gameObject.name == "godness" ) {
							yield return new WaitForSeconds( 1 );
							if ( last ) StartCoroutine( LastLevelUp( Data.LAST_CHAOS ));
							else		StartCoroutine( LastLevelUp( Data.LAST_GOD ));
						}
						else if ( food.gameObject.name == "norvezo" ) StartCoroutine( LastLevelUp( Data.LAST_NORVEZO ));
					}
				}
				else {
					// At LEVEL_MAX the creature just stands still and shows the MIX reaction in
					// its speech bubble for 1 s.
					state	= STATE.STAY;
					ChangeNorvezo( state, target );
					Textures.ChangeSpeech( speech.transform.GetChild( 0 ).gameObject, STATE.MIX );
					yield return new WaitForSeconds( 1 );
				}
				// Whatever happened, the next queued food becomes current. Retargeting waits if a
				// level-up has taken over the state.
				SetNextAttackFood();
				if ( current_food == null && state != STATE.LEVEL_UP ) StartCoroutine(	ChangeTarget( true ));
				// After a human has been eaten and the overlay hidden again, last is set and
				// godness is offered to Mix, so the next meal goes through the last branch.
				if ( !parts.renderer.enabled && food.gameObject.name == "human" ) {
					last	= true;
					Mix( am.godness );
				}
			}
		}
		else {
			// A food that could not be eaten is dropped from the queue in the same way.
			SetNextAttackFood();
			if ( current_food == null && state != STATE.LEVEL_UP ) StartCoroutine(	ChangeTarget( true ));
		}
	}

	// こうげき中はアルパカの所にいく
	public override void OnAttack() {
		// Moves at 50 units/s at level 3 and 20 units/s otherwise. The z from GetZ is copied to
		// both position and target, so the distance check below measures only x and y.
		if ( level == 3 ) transform.position	= Vector3.MoveTowards( transform.position, target, 50 * Time.deltaTime );
		else			  transform.position	= Vector3.MoveTowards( transform.position, target, 20 * Time.deltaTime );
		float	z	= GetZ();
		transform.position	= new Vector3( transform.position.x, transform.position.y, z );
		target.z	= z;
		float	distance	= Vector3.Distance( transform.position, target );
		if ( distance < 1f ) {
			// Within 1 unit, the hit starts and the queue moves on straight away. DoDamage has
			// already captured the food before its first yield, and the DAMAGE check stops a
			// second hit on a food that is already hurt.
			if ( current_food != null && current_food.state != STATE.DAMAGE ) {
				StartCoroutine( DoDamage());
				SetNextAttackFood();
			}
		}
		else {
			// While still walking, the walk texture, walk effect placement and walk scale are
			// refreshed each call.
			GetWalkTexture( transform );
			norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_walk_se;
			se.transform.localScale			= scale_walk[GetSeIndex()];
			se.transform.localPosition		= pos_walk[GetSeIndex()];
			se.transform.localEulerAngles	= rotate_walk[GetSeIndex()];
			ChangeScale( SCALE.WALK, Data.norvezo_type );
			ChangeDir( target );
		}
		// Speed 10 makes the bubble follow at 100 units/s (speed * 10).
		MoveSpeech( 10, false );
	}
	
	// きゅうしゅう中はアルパカの所にいく
	public override void OnMix() {
		// Moves to the food at 20 units/s with the same z handling as OnAttack. The queue is not
		// advanced here because DoMix does that itself.
		transform.position	= Vector3.MoveTowards( transform.position, target, 20 * Time.deltaTime );
		float	z	= GetZ();
		transform.position	= new Vector3( transform.position.x, transform.position.y, z );
		target.z	= z;
		float	distance	= Vector3.Distance( transform.position, target );
		if ( distance < 1f ) {
			// The MIX check stops a food that is already being eaten from starting another DoMix.
			if ( current_food != null && current_food.state != STATE.MIX ) {
				StartCoroutine( DoMix( current_food ));
			}
		}
		MoveSpeech( 10, false );
	}
	public override void OnTrans() {
	}
	public override void OnStay() {
		base.OnStay();
		// Clears the effect texture while idle.
		if ( se != null ) norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_se_none;
	}
	public override void OnMove() {
		base.OnMove();
		// While moving, the effect sprite uses the walk texture and the walk placement for the
		// current GetSeIndex slot.
		norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_walk_se;
		se.transform.localScale			= scale_walk[GetSeIndex()];
		se.transform.localPosition		= pos_walk[GetSeIndex()];
		se.transform.localEulerAngles	= rotate_walk[GetSeIndex()];
	}

	// だめーじ中はゆれるだけ
	public override void OnDamage() {
		// Only levels 9 and 10 move while hurt, drifting at 2.5 units/s (5 * 0.5) toward the
		// knock-back point that Damage set. MoveTowards stops exactly on the target, so the
		// equality check fires on arrival and restarts targeting.
		if ( Data.level == 9 || Data.level == 10 ) {
			transform.position	= Vector3.MoveTowards( transform.position, target, 5 * Time.deltaTime * 0.5f );
			if ( transform.position == target ) StartCoroutine( ChangeTarget( true ));
		}
	}

	// たべれるかチェック
	public virtual bool Attack( Norvezo food ) {
		// Refused if the food is already hurt or down, or if this creature is levelling up or
		// eating.
		if ( food.state != STATE.DAMAGE && state != STATE.LEVEL_UP && food.state != STATE.DOWN && state != STATE.MIX ) {
			// A food already in next_food is rejected. current_food is not checked, so that food
			// passes, and SetAttackFood then only re-aims at it.
			if ( CheckAttackFood( food )) {
				SetAttackFood( food );
				state	= STATE.ATTACK;
				return true;
			}
			return false;
		}
		return false;
	}

	// 食べれるかチェック
	public virtual bool Mix( Norvezo food ) {
		// Refused if the food is already being eaten or hurt, or if this creature is levelling up
		// or attacking.
		if ( food.state != STATE.MIX && state != STATE.LEVEL_UP && food.state != STATE.DAMAGE && state != STATE.ATTACK ) {
			// && binds tighter than ||, so each clause pairs a food name with the levels where it
			// can be eaten: norvezo below level 8 and the rest outside 8–10, norvezo_god at 8,
			// norvezo_angel at 9 or 10, godness and human at any level, and norvezo at 10 only
			// when the god is enabled and at 0 hp.
			if ( food.gameObject.name == "norvezo" && level != 8 && level != 9 && level != 10 || food.gameObject.name == "norvezo_god" && level == 8 ||
						food.gameObject.name == "norvezo_angel" && ( level == 9 || level == 10 ) ||
						food.gameObject.name == "godness" || food.gameObject.name == "human" ||
						food.gameObject.name == "norvezo" && level == 10 && Data.god_enable == Data.YES && Data.god_hp == 0 ) {
				if ( CheckAttackFood( food )) {
					// Once a last question is pending, further foods are refused unless last is
					// set.
					if ( last_query == 0 || last ) {
						bool	ok	= true;
						// At level 10 with the god beaten, picking norvezo, godness or human opens
						// the last question instead of eating. It stores the choice in last_query
						// and, where needed, the food's id in last_id, and DoLastTouch later puts
						// that food in the queue.
						if ( Data.level == 10 && Data.god_enable == Data.YES && Data.god_hp == 0 && !last ) {
							if ( food.gameObject.name == "norvezo" ) {
								last_query	= Data.LAST_NORVEZO;
								last_id		= food.food_id;
								GuiResources.StartLastQuery();
								Textures.StartLastQuery( Data.LAST_NORVEZO );
								ok			= false;
							}
							else if ( food.gameObject.name == "godness" ) {
								last_query	= Data.LAST_GOD;
								GuiResources.StartLastQuery();
								Textures.StartLastQuery( Data.LAST_GOD );
								ok			= false;
							}
							else if ( food.gameObject.name == "human" ) {
								last_query	= Data.LAST_CHAOS;
								NorvezoHuman	human	= food.gameObject.GetComponent( typeof( NorvezoHuman )) as NorvezoHuman;
								last_id		= human.human_id;
								GuiResources.StartLastQuery();
								Textures.StartLastQuery( Data.LAST_CHAOS );
								ok			= false;
							}
						}
						if ( ok ) {
							SetAttackFood( food );
							state	= STATE.MIX;
							return true;
						}
						else
							return false;
					}
					else
						return false;
				}
				return false;
			}
			return false;
		}
		return false;
	}
	
	// 食べてるかチェック
	public virtual bool CheckAttackFood( Norvezo food ) {
		// Identity scan up to the first null; returns true when the food is not waiting in
		// next_food.
		for ( int i=0; i<next_food.Length && next_food[i] != null; i++ ) {
			if ( next_food[i] == food ) return false;
		}
		return true;
	}
	
	// にくをセット
	public virtual void SetAttackFood( Norvezo food ) {
		// If nothing is current or waiting, the food becomes current at once. If it already is
		// current, only target is refreshed to its present position.
		if ( current_food == null ) {
			if ( next_food[0] == null ) {
				current_food	= food;
				target			= food.transform.position;
				return;
			}
		}
		else {
			if ( current_food == food ) {
				current_food	= food;
				target			= food.transform.position;
				return;
			}
		}
		// Otherwise it goes into the first empty slot. Example: with current A and next_food [B,
		// null, ...], C lands at index 1. If every slot is full, the loop ends and the food is not
		// stored.
		for ( int i=0; i<next_food.Length; i++ ) {
			if ( next_food[i] == null ) {
				next_food[i]	= food;
				break;
			}
		}
	}
	
	// にくをセット
	public virtual void SetNextAttackFood() {
		// Pops the queue. Example: [A, B, C, null] leaves current A and [B, C, null, null]. The
		// loop stops at the first null index i, and next_food[i-1] clears the old last copy; a
		// completely full array has its final slot cleared.
		current_food	= next_food[0];
		next_food[0]	= null;
		int	i;
		for ( i=1; i<next_food.Length && next_food[i] != null; i++ ) {
			next_food[i-1]	= next_food[i];
		}
		next_food[i-1]	= null;
		if ( current_food != null ) target	= current_food.transform.position;
	}

	public virtual IEnumerator LevelUp( int rare_already ) {
		// The LEVEL_UP check makes repeated calls do nothing while a level-up is running.
		if ( state != STATE.LEVEL_UP ) {
			state	= STATE.LEVEL_UP;
			StartCoroutine( am.game_main.StopBGM());
			// The normal transformation runs for every level except 7; at level 7 it runs only
			// once level_8_plus reaches 5. The else-if further down handles level 7 with
			// level_8_plus at 0.
			if ( level != 7 || ( level == 7 && Data.level_8_plus >= 5 )) { 
				if ( level == 8 ) {
					am.norvezo_god[0].Stop();
					am.norvezo_god[1].Stop();
					Textures.StartOtherNorvezo( 1 );
				}
				else if ( level == 9 ) Textures.StartNorvezoParts();
				// Layer 2 is held during the animation, and the background then dims 0.8 → 0.6 →
				// 0.4 over the waits that follow.
				gameObject.layer	= 2;
				yield return new WaitForSeconds( 1 );
				back.renderer.material.color	= new Color( 0.8f, 0.8f, 0.8f, 1 );
				yield return new WaitForSeconds( 0.1f );
				back.renderer.material.color	= new Color( 0.6f, 0.6f, 0.6f, 1 );
				yield return new WaitForSeconds( 0.1f );
				back.renderer.material.color	= new Color( 0.4f, 0.4f, 0.4f, 1 );
				yield return new WaitForSeconds( 2 );
				// trans_2 defaults to the walk frame. trans_1 gets a texture only for type 0 below
				// level 3 and otherwise stays null.
				Texture2D	trans_2	= Textures.norvezo_walk_1;
				Texture		trans_1	= null;
				if ( Data.norvezo_type == 0 && level < 3 ) {
					trans_1	= Textures.norvezo_trans_1;
				}
				if ( Data.norvezo_type == 0 ) {
					if ( level == 7 || level == 8 ) trans_2	= Textures.norvezo_stay_1;
					if ( level == 7 && Data.level_8_plus == 5 ) {
						trans_2	= Textures.norvezo_damage_3;
					}
				}

				// The two frames alternate every 0.1 s. State is set back to LEVEL_UP at every
				// step, so it is LEVEL_UP at each frame even if something changed it during a
				// wait.
				gameObject.renderer.material.mainTexture	= trans_1;
				ChangeScale( SCALE.TRANS, Data.norvezo_type );
				yield return new WaitForSeconds( 0.1f );

				state	= STATE.LEVEL_UP;
				gameObject.renderer.material.mainTexture	= trans_2;
				// At level 7 with level_8_plus 5, the fixed level_8_scale[2] is used instead of
				// ChangeScale.
				if ( level == 7 && Data.level_8_plus == 5 )
					transform.localScale	= level_8_scale[ 2 ];
				else
					ChangeScale( SCALE.WALK, rare_already );
				ChangeDir( target );
				yield return new WaitForSeconds( 0.1f );

				state	= STATE.LEVEL_UP;
				gameObject.renderer.material.mainTexture	= trans_1;
				ChangeScale( SCALE.TRANS, Data.norvezo_type );
				ChangeDir( target );
				yield return new WaitForSeconds( 0.1f );

				state	= STATE.LEVEL_UP;
				gameObject.renderer.material.mainTexture	= trans_2;
				if ( level == 7 && Data.level_8_plus == 5 )
					transform.localScale	= level_8_scale[ 2 ];
				else
					ChangeScale( SCALE.WALK, rare_already );
				ChangeDir( target );
				yield return new WaitForSeconds( 0.1f );

				state	= STATE.LEVEL_UP;
				gameObject.renderer.material.mainTexture	= trans_1;
				ChangeScale( SCALE.TRANS, Data.norvezo_type );
				ChangeDir( target );
				yield return new WaitForSeconds( 0.1f );

				state	= STATE.LEVEL_UP;
				gameObject.renderer.material.mainTexture	= trans_2;
				if ( level == 7 && Data.level_8_plus == 5 )
					transform.localScale	= level_8_scale[ 2 ];
				else
					ChangeScale( SCALE.WALK, rare_already );
				ChangeDir( target );
				yield return new WaitForSeconds( 0.1f );

				state	= STATE.LEVEL_UP;
				gameObject.renderer.material.mainTexture	= trans_1;
				ChangeScale( SCALE.TRANS, Data.norvezo_type );
				ChangeDir( target );
				yield return new WaitForSeconds( 0.1f );

				state	= STATE.LEVEL_UP;
				gameObject.renderer.material.mainTexture	= trans_2;
				if ( level == 7 && Data.level_8_plus == 5 )
					transform.localScale	= level_8_scale[ 2 ];
				else
					ChangeScale( SCALE.WALK, rare_already );
				ChangeDir( target );
				yield return new WaitForSeconds( 0.1f );

				state	= STATE.LEVEL_UP;
				gameObject.renderer.material.mainTexture	= trans_1;
				ChangeScale( SCALE.TRANS, Data.norvezo_type );
				yield return new WaitForSeconds( 0.5f );
				state	= STATE.LEVEL_UP;
				// New textures are loaded for Data.level, and the field level is then taken from
				// Data.
				Textures.StartNorvezo( Data.level );
				level			= Data.level;
				if ( level == 9 ) { 
					gameObject.renderer.material.mainTexture	= Textures.norvezo_walk_1;
					ChangeScale( SCALE.WALK, Data.norvezo_type );
				}
				else { 
					gameObject.renderer.material.mainTexture	= Textures.norvezo_stay_1;
					ChangeScale( SCALE.STAY, Data.norvezo_type );
				}
				// After a 1 s pause the music restarts and the background brightens back 0.6 → 0.8
				// → 1 over two 0.1 s steps.
				yield return new WaitForSeconds( 1 );
				StartCoroutine( am.game_main.PlayBGM());
				back.renderer.material.color	= new Color( 0.6f, 0.6f, 0.6f, 1 );
				yield return new WaitForSeconds( 0.1f );
				back.renderer.material.color	= new Color( 0.8f, 0.8f, 0.8f, 1 );
				yield return new WaitForSeconds( 0.1f );
				back.renderer.material.color	= new Color( 1, 1, 1, 1 );
				yield return new WaitForSeconds( 1 );
				// After another 1 s, it resumes eating if a food is already current and otherwise
				// looks for a new target.
				if ( current_food == null )	StartCoroutine(	ChangeTarget( false ));
				else						state	= STATE.MIX;
				float	z	= GetZ();
				transform.position	= new Vector3( transform.position.x, transform.position.y, z );
				// The energy gauge is rebuilt for the new level, reset to 0 and then animated up
				// to the current exp; this is skipped at LEVEL_MAX - 1.
				if ( level != Data.LEVEL_MAX-1 ) {
					GuiResources.SetEnergyGauge( Data.exp, Data.GetNextExp());
					GuiResources.energy_gauge.SetNextValue( 0, true );
					GuiResources.energy_gauge.SetNextValue( Data.exp, false );
					GuiResources.energy_num.SetNumber( Data.exp, false );
				}
				// Level 10 starts the god fight and sets up the power and god hp gauges.
				if ( level == 10 ) {
					Textures.StartGodFight();
					GuiResources.StartPowerGauge( Data.power, Data.POWER_MAX );
					GuiResources.power_gauge.SetNextValue( Data.power, false );
					GuiResources.StartGodGauge( Data.god_hp, Data.GOD_HP_MAX );
					GuiResources.god_gauge.SetNextValue( Data.god_hp, false );
				}
				if ( level == 6 || level == 7 ) speech.SetActive( true );
				else							speech.SetActive( false );
				am.norvezo_god[0].chime	= false;
				// Entering level 9 stops foods at indices 2 to 9 and starts the angel stage.
				if ( level == 9 ) {
					am.foods[2].Stop();
					am.foods[3].Stop();
					am.foods[4].Stop();
					am.foods[5].Stop();
					am.foods[6].Stop();
					am.foods[7].Stop();
					am.foods[8].Stop();
					am.foods[9].Stop();
					am.AngelStart();
				}
			}
			// レベルは常に7なので特別に8を降臨させる
			else if ( Data.level_8_plus == 0 ) {
				// First level-8 appearance: the ambient light fades to black in 0.3 s steps, the
				// audio source plays five times in total, once the volume_off setting is NO, and
				// the light comes back. The two gods appear, the chime rings, and after about 26 s
				// the object returns to layer 0 and retargets.
				Data.UpdateLevel8Plus();
				yield return new WaitForSeconds( 1 );
				RenderSettings.ambientLight	= new Color( 0.8f, 0.8f, 0.8f, 1 );
				yield return new WaitForSeconds( 0.3f );
				RenderSettings.ambientLight	= new Color( 0.6f, 0.6f, 0.6f, 1 );
				yield return new WaitForSeconds( 0.3f );
				RenderSettings.ambientLight	= new Color( 0.4f, 0.4f, 0.4f, 1 );
				yield return new WaitForSeconds( 0.3f );
				RenderSettings.ambientLight	= new Color( 0.2f, 0.2f, 0.2f, 1 );
				yield return new WaitForSeconds( 0.3f );
				RenderSettings.ambientLight	= new Color( 0, 0, 0, 1 );
				yield return new WaitForSeconds( 2 );
				if ( Data.volume_off == Data.NO ) am.audio.Play();
				yield return new WaitForSeconds( 4 );
				if ( Data.volume_off == Data.NO ) am.audio.Play();
				yield return new WaitForSeconds( 4 );
				if ( Data.volume_off == Data.NO ) am.audio.Play();
				yield return new WaitForSeconds( 2.8f );
				back.renderer.material.color	= new Color( 0.4f, 0.4f, 0.4f, 1 );
				RenderSettings.ambientLight	= new Color( 0.2f, 0.2f, 0.2f, 1 );
				yield return new WaitForSeconds( 0.3f );
				RenderSettings.ambientLight	= new Color( 0.4f, 0.4f, 0.4f, 1 );
				yield return new WaitForSeconds( 0.3f );
				RenderSettings.ambientLight	= new Color( 0.6f, 0.6f, 0.6f, 1 );
				yield return new WaitForSeconds( 0.3f );
				RenderSettings.ambientLight	= new Color( 0.8f, 0.8f, 0.8f, 1 );
				yield return new WaitForSeconds( 0.3f );
				RenderSettings.ambientLight	= new Color( 1, 1, 1, 1 );
				Debug.Log( RenderSettings.ambientLight );
				if ( Data.volume_off == Data.NO ) am.audio.Play();
				yield return new WaitForSeconds( 4 );
				if ( Data.volume_off == Data.NO ) am.audio.Play();
				am.norvezo_god[0].Appear();
				am.norvezo_god[1].Appear();
				yield return new WaitForSeconds( 4 );
				StartCoroutine( am.norvezo_god[0].ChimeRing());
				yield return new WaitForSeconds( 2 );
				gameObject.layer	= 0;
				StartCoroutine(	ChangeTarget( false ));
			}
		}
	}
	
	// ラスト・エンディング
	public virtual IEnumerator LastLevelUp( int _level ) {
		// Switching state to NONE at the start makes a second call do nothing. The ambient light
		// fades to black over 1.2 s before the level changes.
		if ( state != STATE.NONE ) {
			Debug.Log( _level );
			Textures.StopGodFight();
			Textures.StopLastQuery();
			state					= STATE.NONE;
			StartCoroutine( am.game_main.StopBGM());
			RenderSettings.ambientLight	= new Color( 0.8f, 0.8f, 0.8f, 1 );
			yield return new WaitForSeconds( 0.3f );
			RenderSettings.ambientLight	= new Color( 0.6f, 0.6f, 0.6f, 1 );
			yield return new WaitForSeconds( 0.3f );
			RenderSettings.ambientLight	= new Color( 0.4f, 0.4f, 0.4f, 1 );
			yield return new WaitForSeconds( 0.3f );
			RenderSettings.ambientLight	= new Color( 0.2f, 0.2f, 0.2f, 1 );
			yield return new WaitForSeconds( 0.3f );
			RenderSettings.ambientLight	= new Color( 0, 0, 0, 1 );
			// Data and the field level move to the ending level passed in, and that level's
			// textures are loaded.
			Data.LastLevelUp( _level );
			Data.GodDisable();
			level			= _level;
			Textures.StopNorvezoParts();
			Textures.StartNorvezo( _level );
			// The chaos ending stops the humans and the other norvezo objects; the other endings
			// stop the music instead.
			if ( _level == Data.LAST_CHAOS ) {
				am.HumanStop();
				am.NorvezoStop();
			}
			else StartCoroutine( am.game_main.StopBGM());
			am.godness.Stop();
			// The energy gauge is filled to the next-level value, and after 3 s the final stage
			// for this level is shown.
			GuiResources.SetEnergyGauge( Data.exp, Data.GetNextExp());
			GuiResources.energy_gauge.SetNextValue( Data.GetNextExp(), false );
			GuiResources.energy_num.SetNumber( Data.GetNextExp(), false );
			StartCoroutine(	ChangeTarget( false ));
			yield return new WaitForSeconds( 3 );
			StartCoroutine( am.game_main.ShowLastStage( _level ));
		}
	}
	
	// つぶやきを移動させる
	public override void MoveSpeech( int speed, bool force ) {
		// The bubble offset depends on which way the body faces (the sign of localScale.x) and on
		// the state. STAY and MIX put it 1.8 to the right and 0.5 up (0.3 up when not flipped),
		// MOVE puts it 1.8 to the right, and ATTACK puts it 1 to the left and 0.5 up. For any
		// other state target stays zero in x and y.
		Vector3	target	= Vector3.zero;
		if ( speech != null ) {
			if ( transform.localScale.x < 0 ) {
				if ( state == STATE.STAY || state == STATE.MIX ) {
					target	= new Vector3( transform.position.x+1.8f, transform.position.y+0.5f, speech.transform.position.z );
				}
				else
					if ( state == STATE.MOVE ) {
						target	= new Vector3( transform.position.x+1.8f, transform.position.y, speech.transform.position.z );
					}
					else
						if ( state == STATE.ATTACK ) {
							target	= new Vector3( transform.position.x-1f, transform.position.y+0.5f, speech.transform.position.z );
						}
			}
			else {
				if ( state == STATE.STAY || state == STATE.MIX ) {
					target	= new Vector3( transform.position.x+1.8f, transform.position.y+0.3f, speech.transform.position.z );
				}
				else
					if ( state == STATE.MOVE ) {
						target	= new Vector3( transform.position.x+1.8f, transform.position.y, speech.transform.position.z );
					}
					else
						if ( state == STATE.ATTACK ) {
							target	= new Vector3( transform.position.x-1f, transform.position.y+0.5f, speech.transform.position.z );
						}
			}
			// force snaps the bubble into place; otherwise it slides at speed * 10 units/s. In
			// both cases its z is set to 1 less than the body's.
			if ( force ) speech.transform.position	= target;
			else		 speech.transform.position	= Vector3.MoveTowards( speech.transform.position, target, speed * 10 * Time.deltaTime );
			float	z	= transform.position.z - 1f;
			speech.transform.position	= new Vector3( speech.transform.position.x, speech.transform.position.y, z );
		}
	}
	
	// やられた～
	public override void Damage() {
		// At level 7, each hit moves level_8_plus on by one stage. The DAMAGE check ignores hits
		// until Blink sets the state back to NONE.
		if ( level == 7 && Data.level_8_plus > 0 ) {
			if ( state != STATE.DAMAGE ) {
				state		= STATE.DAMAGE;
				ChangeDir( target );
				norvezo_se.transform.renderer.material.mainTexture	= Textures.norvezo_se_none;
				// Stages 1 to 3 switch to the matching damage texture and level_8_scale entry;
				// stages 2 and 3 also drop the body by 1.2 and 0.2, and z is recalculated with
				// GetZ.
				if ( Data.level_8_plus == 1 ) {
					transform.renderer.material.mainTexture	= Textures.norvezo_damage_1;
					transform.localScale	= level_8_scale[ 0 ];
					float	z	= GetZ();
					transform.position	= new Vector3( transform.position.x, transform.position.y, z );
					Data.UpdateLevel8Plus();
					StartCoroutine( Blink());
				}
				else if ( Data.level_8_plus == 2 ) {
					transform.renderer.material.mainTexture	= Textures.norvezo_damage_2;
					transform.localScale	= level_8_scale[ 1 ];
					transform.position		= new Vector3( transform.position.x, transform.position.y - 1.2f, transform.position.z );
					float	z	= GetZ();
					transform.position	= new Vector3( transform.position.x, transform.position.y, z );
					Data.UpdateLevel8Plus();
					StartCoroutine( Blink());
				}
				else if ( Data.level_8_plus == 3 ) {
					transform.renderer.material.mainTexture	= Textures.norvezo_damage_3;
					transform.localScale	= level_8_scale[ 2 ];
					transform.position		= new Vector3( transform.position.x, transform.position.y - 0.2f, transform.position.z );
					float	z	= GetZ();
					transform.position	= new Vector3( transform.position.x, transform.position.y, z );
					Data.UpdateLevel8Plus();
					StartCoroutine( Blink());
				}
				else if ( Data.level_8_plus == 4 ) {
					// Stage 4 only advances the stage and blinks. The Blink that follows starts
					// LevelUp once the stage is 5.
					Data.UpdateLevel8Plus();
					StartCoroutine( Blink());
				}
			}
		}
		else if ( level == 9 && state != STATE.DAMAGE ) {
			state		= STATE.DAMAGE;
			ChangeNorvezo( state, transform.position );
			if ( am.norvezo.transform.position.x > transform.position.x )
				target	= new Vector3( transform.position.x-0.8f, transform.position.y+0.2f, transform.position.z );
			else
				target	= new Vector3( transform.position.x+0.8f, transform.position.y+0.2f, transform.position.z );
		}
	}
	
	// 点滅させる
	public virtual IEnumerator Blink() {
		// Alternates half and full alpha twice at 0.1 s per step (0.4 s), then sets the state back
		// to NONE so the next hit counts.
		float	time	= 0.1f;
		gameObject.renderer.material.color	= new Color( 1, 1, 1, 0.5f );
		yield return new WaitForSeconds( time );
		gameObject.renderer.material.color	= new Color( 1, 1, 1, 1 );
		yield return new WaitForSeconds( time );
		gameObject.renderer.material.color	= new Color( 1, 1, 1, 0.5f );
		yield return new WaitForSeconds( time );
		gameObject.renderer.material.color	= new Color( 1, 1, 1, 1 );
		yield return new WaitForSeconds( time );
		state		= STATE.NONE;
		// Once stage 5 is reached, the gauge is filled to the next level's threshold, NORVEZO_EXP
		// is added and the level-up starts.
		if ( Data.level_8_plus == 5 ) {
			GuiResources.energy_gauge.SetNextValue( Data.LEVEL_EXP[Data.level+1], false );
			GuiResources.energy_num.SetNumber( Data.LEVEL_EXP[Data.level+1], false );
			Data.UpdateExp( Data.NORVEZO_EXP );
			StartCoroutine( LevelUp( Data.norvezo_type ));
		}
	}
	
	// アルパカビーム
	public virtual void Beam() {
		// Fires only while moving or standing, and damages this same creature through Damage.
		if ( state == STATE.MOVE || state == STATE.STAY ) {
			beam.Play();
			am.game_main.PlayAttack();
			Damage();
		}
	}
	
	// パワービーム
	public virtual IEnumerator PowerBeam() {
		// Moving to STATE.NONE blocks a second call. After a 2 s charge the beam is aimed at
		// godness, hits it, and targeting restarts.
		if ( state != STATE.NONE ) {
			state		= STATE.NONE;
			power_up.Play();
			yield return new WaitForSeconds( 2 );
			power_beam.transform.LookAt( am.godness.transform.position );
			power_beam.Play();
			am.godness.Damage();
			ChangeDir( am.godness.transform.position );
			StartCoroutine( ChangeTarget( true ));
		}
	}
	
	public override Vector3 GetNextTarget() {
		Vector3		pos	= base.GetNextTarget();
		// In the god ending, each new target is moved 3 units higher than the base choice.
		if ( level == Data.LAST_GOD ) pos.y	+= 3;
		return pos;
	}

	/// <summary>
	/// Carries out the choice stored by Mix: after 0.5 s the chosen food (godness, or human/foods
	/// indexed by last_id) goes into the queue and the state switches to MIX.
	/// </summary>
	public virtual IEnumerator DoLastTouch() {
		Textures.StopLastQuery();
		yield return new WaitForSeconds( 0.5f );
		if ( last_query == Data.LAST_GOD ) {
			SetAttackFood( am.godness );
			state	= STATE.MIX;
		}
		else if ( last_query == Data.LAST_CHAOS ) {
			SetAttackFood( am.human[ last_id ]);
			state	= STATE.MIX;
		}
		else if ( last_query == Data.LAST_NORVEZO ) {
			SetAttackFood( am.foods[ last_id ]);
			state	= STATE.MIX;
		}
	}
}
