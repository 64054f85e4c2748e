/*
 * Runs the respawn cycle of the tappable creatures around the player's main creature: food slots,
 * two gods, six angels and three humans. Each slot moves between CHARGE (waiting out a random
 * timed delay), ENABLE (running and attackable) and DOWN (beaten and mixable). Charge start ticks
 * and wait lengths are saved to PlayerPrefs so waits carry across sessions. Run sets up the groups
 * for the current level. Update then releases charged slots and restores beaten ones each frame,
 * TouchFoodNorvezo routes a tapped object to Attack or Mix, and the rewarded-video callbacks cut
 * the remaining waits.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable()]
public class NorvezoManager : MonoBehaviour
{
	public GameMain game_main;
	
	public NorvezoMain norvezo;
	[NonSerialized()]
	public static int CHARGE_MAX = 600000000;
	/// <summary>
	/// Exclusive upper bound of the random extra wait added in each Charge method, in DateTime
	/// ticks of 100 ns, so 600000000 ticks is at most 60 seconds.
	/// </summary>
	[NonSerialized()]
	public static int CHARGE_SUB = 600000000;
	/// <summary>
	/// Sizes every food array; Update scans only the first 2 or 6 slots on some levels.
	/// </summary>
	[NonSerialized()]
	public static int FOOD_MAX = 10;
	/// <summary>
	/// Number of Update calls (frames) a DOWN slot waits before it is restored to ENABLE.
	/// </summary>
	[NonSerialized()]
	public static int RESTORE_MAX = 1000;
	public Vector3[] scale_stay = new Vector3[(Data.LEVEL_ALL_MAX + Data.RARE_MAX)];
	public Vector3[] scale_walk = new Vector3[(Data.LEVEL_ALL_MAX + Data.RARE_MAX)];
	public Vector3[] scale_attack = new Vector3[(Data.LEVEL_ALL_MAX + Data.RARE_MAX)];
	public Vector3[] scale_mix = new Vector3[(Data.LEVEL_ALL_MAX + Data.RARE_MAX)];
	public Vector3[] scale_trans = new Vector3[Data.LEVEL_ALL_MAX];
	public Vector3 scale_down;
	public Vector3[] scale_damage = new Vector3[Data.LEVEL_ALL_MAX];
	/// <summary>
	/// Parallel arrays indexed by food slot: state, charge start tick, wait in ticks, object and
	/// frames spent DOWN. A CHARGE slot is ready once DateTime.Now.Ticks reaches time plus limit.
	/// </summary>
	public FOOD_STATE[] food_state = new FOOD_STATE[FOOD_MAX];
	public long[] food_time = new long[FOOD_MAX];
	public long[] food_limit = new long[FOOD_MAX];
	public Norvezo[] foods = new Norvezo[FOOD_MAX];
	public int[] down_count = new int[FOOD_MAX];
	
	/// <summary>
	/// Same slot pattern for the two gods, which have no DOWN counter and are never restored from
	/// DOWN here.
	/// </summary>
	public FOOD_STATE[] god_state = new FOOD_STATE[2];
	public long[] god_time = new long[2];
	public long[] god_limit = new long[2];
	public NorvezoGod[] norvezo_god = new NorvezoGod[2];
	
	public FOOD_STATE[] angel_state = new FOOD_STATE[6];
	public long[] angel_time = new long[6];
	public long[] angel_limit = new long[6];
	public NorvezoAngel[] norvezo_angel = new NorvezoAngel[6];
	public int[] angel_down_count = new int[6];
	
	public FOOD_STATE[] human_state = new FOOD_STATE[3];
	public long[] human_time = new long[3];
	public long[] human_limit = new long[3];
	public NorvezoHuman[] human = new NorvezoHuman[3];
	public int[] human_down_count = new int[3];
	
	/// <summary>
	/// Gates Update; set by Run and cleared by AllNorvezoStop.
	/// </summary>
	public bool running = false;
	public Transform area_top_l;
	public Transform area_top_r;
	public Transform area_bottom;
	
	public NorvezoGodness godness;
	
	/// <summary>
	/// Set when a video load is requested so ShowVideoReward asks only once, until a failure or
	/// play callback clears it.
	/// </summary>
	public bool check_reward = false;
	
	/// <summary>
	/// On the LAST_CHAOS level, widens the play area by 30 units: top-left moves left and up,
	/// top-right moves right and up, bottom moves down.
	/// </summary>
	public virtual void ChaosArea()
	{
		if (Data.level == Data.LAST_CHAOS)
		{
			float x = (area_top_l.position.x - 30.0f);
			Vector3 pos = area_top_l.position;
			pos.x = x;
			area_top_l.position = pos;
			
			x = (area_top_r.position.x + 30.0f);
			pos = area_top_r.position;
			pos.x = x;
			area_top_r.position = pos;
			
			x = (area_top_l.position.y + 30.0f);
			pos = area_top_l.position;
			pos.y = x;
			area_top_l.position = pos;
			
			x = (area_top_r.position.y + 30.0f);
			pos = area_top_r.position;
			pos.y = x;
			area_top_r.position = pos;
			
			x = (area_bottom.position.y - 30.0f);
			pos = area_bottom.position;
			pos.y = x;
			area_bottom.position = pos;
		}
	}
	
	public virtual void Run()
	{
		ChaosArea();
		
		running = true;
		
		Textures.StartNorvezo(Data.level);
		norvezo.Run();
		norvezo.Enable(true);
		
		// Food slots are restored on every level except LAST_CHAOS. A missing key leaves the array
		// value as it was, and a zero time starts a fresh charge of 1 tick plus the random extra.
		// The limit is read after Charge, so it picks up the value Charge just saved.
		if (Data.level != Data.LAST_CHAOS)
		{
			int i = 0;
			for (i = 0; i < FOOD_MAX; i++)
			{
				string str = PlayerPrefs.GetString((".FOOD_CHARGE_TIME_" + i));
				if (str != string.Empty)
				{
					food_time[i] = global::System.Convert.ToInt64(str);
				}
				
				if ((int)food_time[i] == 0)
				{
					Charge(i, 1);
				}
				else
				{
					food_state[i] = FOOD_STATE.CHARGE;
				}
				
				// Tags each food object with its slot index.
				foods[i].food_id = i;
				foods[i].Stop();
				
				str = PlayerPrefs.GetString((".FOOD_CHARGE_LIMIT_" + i));
				if (str != string.Empty)
				{
					food_limit[i] = global::System.Convert.ToInt64(str);
				}
			}
		}
		
		// Level 8 uses gods; levels 9 and 10 (the latter only while the god still has hp) use
		// angels; any other level hides the angels.
		if (Data.level == 8)
		{
			int i = 0;
			for (i = 0; i < norvezo_god.Length; i++)
			{
				string str = PlayerPrefs.GetString((".GOD_CHARGE_TIME_" + i));
				if (str != string.Empty)
				{
					god_time[i] = global::System.Convert.ToInt64(str);
				}
				
				if ((int)god_time[i] == 0)
				{	
					ChargeGod(i, 1);
				}
				else
				{
					god_state[i] = FOOD_STATE.CHARGE;
				}
				
				norvezo_god[i].Stop();
				
				str = PlayerPrefs.GetString((".GOD_CHARGE_LIMIT_" + i));
				if (str != string.Empty)
				{
					god_limit[i] = global::System.Convert.ToInt64(str);
				}
			}
		}
		else if (Data.level == 9 || (Data.level == 10 && Data.god_hp > 0))
		{
			AngelStart();
		}
		else
		{
			AngelStop();
		}
		
		if (Data.level == 10)
		{
			godness.Run();
		}
		
		// After the god is beaten on level 10, humans start from saved charge state; on LAST_GOD
		// and LAST_NORVEZO every human starts a fresh charge; otherwise humans are hidden.
		if ((Data.level == 10 && Data.god_enable == Data.YES && Data.god_hp == 0))
		{
			HumanStart(false);
		}
		else if (Data.level == Data.LAST_GOD || Data.level == Data.LAST_NORVEZO)
		{
			HumanStart(true);
		}
		else
		{
			HumanStop();
		}
	}
	
	public virtual void Update ()
	{
		if (running)
		{
			// Clears the reward icon and prompt on levels where ChkVideoReward is false, that is
			// 7, 8 and above 10.
			if (!ChkVideoReward())
			{
				game_main.reward_icon_enabled = false;
				game_main.reward_prompt_enabled = false;
			}
			
			if (Data.level == 9 || (Data.level == 10 && Data.god_enable == Data.YES && Data.god_hp > 0))
			{
				// Random.Range with ints excludes the maximum, so this is a 1 in 300 chance per
				// frame.
				if (10 == UnityEngine.Random.Range(0, 300))
				{
					norvezo.Beam();
					StartCoroutine(godness.Beam());
				}
			}
			
			// Levels 9 and 10 scan only slots 0 and 1 (10 - 8); LAST_GOD and LAST_NORVEZO scan
			// slots 0 to 5.
			int max = FOOD_MAX;
			
			if (Data.level == 9 || Data.level == 10)
			{
				max = (FOOD_MAX - 8);
			}
			else if (Data.level == Data.LAST_GOD || Data.level == Data.LAST_NORVEZO)
			{
				max = (FOOD_MAX - 4);
			}
			
			int i = 0;
			for (i = 0; i < max; i++)
			{
				if (foods[i].transform.gameObject.activeSelf)
				{	
					if (food_state[i] == FOOD_STATE.CHARGE)
					{
						if (global::System.DateTime.Now.Ticks >= food_time[i] + food_limit[i])
						{
							food_state[i] = FOOD_STATE.ENABLE;
							
							down_count[i] = 0;
							
							foods[i].ScreenOut();
							foods[i].Run();
							
							// The break releases at most one charged slot per frame; later ready
							// slots come out on following frames.
							break;
						}
					}
					else if (food_state[i] == FOOD_STATE.DOWN)
					{
						// A beaten slot counts frames. After RESTORE_MAX it returns to ENABLE, but
						// not while it is being mixed; in that case the count keeps growing and it
						// is retried each frame.
						down_count[i] = (down_count[i] + 1);
						
						if (down_count[i] >= RESTORE_MAX && foods[i].state != Norvezo.STATE.MIX)
						{
							foods[i].Stop();
							
							food_state[i] = FOOD_STATE.ENABLE;
							
							down_count[i] = 0;
							
							foods[i].ScreenOut();
							foods[i].Run();
						}
					}
				}
			}
			
			// Gods are only released from CHARGE. There is no active check and no DOWN restore for
			// them.
			if (Data.level == 8)
			{
				i = 0;
				for (i = 0; i < norvezo_god.Length; i++)
				{
					if (god_state[i] ==  FOOD_STATE.CHARGE)
					{				
						if (global::System.DateTime.Now.Ticks >= god_time[i] + god_limit[i])
						{
							god_state[i] = FOOD_STATE.ENABLE;
							
							norvezo_god[i].Run();

							break;
						}
					}
				}
			}
			else if (Data.level == 9 || Data.level == 10)
			{
				i = 0;
				for (i = 0; i < norvezo_angel.Length; i++)
				{
					// Angels follow the food pattern: one release per frame, and restore after
					// RESTORE_MAX frames unless mixing.
					if (norvezo_angel[i].transform.gameObject.activeSelf)
					{	
						if (angel_state[i] == FOOD_STATE.CHARGE)
						{				
							if (global::System.DateTime.Now.Ticks >= angel_time[i] + angel_limit[i])
							{
								angel_state[i] = FOOD_STATE.ENABLE;
								angel_down_count[i] = 0;
								norvezo_angel[i].Run();
								
								break;
							}
						}
						else if (angel_state[i] == FOOD_STATE.DOWN)
						{
							angel_down_count[i] = (angel_down_count[i] + 1);					
							
							if (angel_down_count[i] >= RESTORE_MAX)
							{
								if (norvezo_angel[i].state != Norvezo.STATE.MIX)
								{
									norvezo_angel[i].Stop();
									
									angel_state[i] = FOOD_STATE.ENABLE;
									angel_down_count[i] = 0;
									
									norvezo_angel[i].Run();
								}
							}
						}
					}
				}
			}
			
			i = 0;
			// Humans are checked on every level, but only active ones are touched, and those are
			// active only where Run called HumanStart.
			for (i = 0; i < human.Length; i++)
			{
				if (human[i].transform.gameObject.activeSelf)
				{	
					if (human_state[i] == FOOD_STATE.CHARGE)
					{				
						if (global::System.DateTime.Now.Ticks >= human_time[i] + human_limit[i])
						{
							human_state[i] = FOOD_STATE.ENABLE;
							
							human_down_count[i] = 0;
							
							human[i].Run();
							
							break;
						}
					}
					else if (human_state[i] == FOOD_STATE.DOWN)
					{
						human_down_count[i] = (human_down_count[i] + 1);
						
						if (human_down_count[i] >= RESTORE_MAX )
						{
							if (human[i].state != Norvezo.STATE.MIX)
							{
								human[i].Stop();
								
								human_state[i] = FOOD_STATE.ENABLE;
								
								human_down_count[i] = 0;
								
								human[i].Run();
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Shows each angel, then loads its saved time and limit with the same zero-time rule as food
	/// slots in Run.
	/// </summary>
	public virtual void AngelStart()
	{
		int i = 0;
		for (i = 0; i < norvezo_angel.Length; i++)
		{
			norvezo_angel[i].transform.gameObject.SetActive(true);
			
			string str = PlayerPrefs.GetString((".ANGEL_CHARGE_TIME_" + i));
			if (str != string.Empty)
			{
				angel_time[i] = global::System.Convert.ToInt64(str);
			}
			
			if ((int)angel_time[i] == 0)
			{
				ChargeAngel(i, 1);
			}
			else
			{
				angel_state[i] = FOOD_STATE.CHARGE;
			}
			
			norvezo_angel[i].Stop();
			
			str = PlayerPrefs.GetString((".ANGEL_CHARGE_LIMIT_" + i));
			if (str != string.Empty)
			{
				angel_limit[i] = global::System.Convert.ToInt64(str);
			}
		}
	}
	
	public virtual void AngelStop()
	{
		int i = 0;
		for (i = 0; i < norvezo_angel.Length; i++)
		{
			norvezo_angel[i].Stop();
			norvezo_angel[i].transform.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// With first set, every human begins a fresh charge of 1 tick plus the random extra. In both
	/// cases the limit is read back from PlayerPrefs after any charge was saved.
	/// </summary>
	public virtual void HumanStart(bool first)
	{
		int i = 0;
		for (i = 0; i < human.Length; i++)
		{
			human[i].transform.gameObject.SetActive(true);
			
			string str;
			if (first)
			{
				ChargeHuman(i, 1);
			}
			else
			{
				PlayerPrefs.DeleteKey((".HUMAN_CHARGE_TIME_" + i));
				str = PlayerPrefs.GetString((".HUMAN_CHARGE_TIME_" + i));
				if (str != string.Empty)
				{
					human_time[i] = global::System.Convert.ToInt64(str);
				}
				
				if ((int)human_time[i] == 0)
				{
					ChargeHuman(i, 1);
				}
				else
				{
					human_state[i] = FOOD_STATE.CHARGE;
				}
			}
			
			human[i].Stop();
			
			str = PlayerPrefs.GetString((".HUMAN_CHARGE_LIMIT_" + i));
			if (str != string.Empty)
			{
				human_limit[i] = global::System.Convert.ToInt64(str);
			}
		}
	}
	
	public virtual void HumanStop()
	{
		int i = 0;
		for (i = 0; i < human.Length; i++)
		{
			human[i].Stop();
			human[i].transform.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Stops and hides every food object, whatever its state.
	/// </summary>
	public virtual void NorvezoStop()
	{
		int i = 0;
		for (i = 0; i < foods.Length; i++)
		{
			foods[i].Stop();
			foods[i].transform.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns true when a creature accepted an Attack or Mix on the tapped object, and false
	/// otherwise. A matching food slot ends the food scan even when nothing is accepted. On level 7
	/// with level_8_plus above zero, the gods attack enabled food instead of the main creature.
	/// They do so only while neither god holds food, and god 1 is used when god 0 is already
	/// attacking. Beaten food cannot be mixed in that mode.
	/// </summary>
	public virtual bool TouchFoodNorvezo(GameObject food)
	{
		int i = 0;
		for (i = 0; i < FOOD_MAX; i++)
		{
			if (foods[i].transform.gameObject == food.gameObject)
			{
				if (food_state[i] == FOOD_STATE.ENABLE)
				{
					if (Data.level == 7 && Data.level_8_plus > 0)
					{
						int index = 0;
									
						if (norvezo_god[0].current_food == null && norvezo_god[1].current_food == null)
						{	
							if (norvezo_god[0].state == Norvezo.STATE.ATTACK)
							{
								index = 1;
							}
							
							if (norvezo_god[index].state != Norvezo.STATE.ATTACK)
							{
								if (norvezo_god[index].Attack(foods[i]))
								{
									return true;
								}
							}
						}
					}
					else
					{
						if (norvezo.Attack(foods[i]))
						{
							return true;
						}
					}
				}
				else if (food_state[i] == FOOD_STATE.DOWN)
				{
					if (Data.level != 7 || Data.level_8_plus == 0)
					{
						if (norvezo.Mix(foods[i]))
						{
							return true;
						}
					}
				}
				break;
			}
		}
		
		// In that level-7 mode, tapping the main creature itself lets an idle god attack it.
		if (food.gameObject == norvezo.transform.gameObject)
		{
			if (Data.level == 7 && Data.level_8_plus > 0)
			{
				NorvezoMain food_god = ((NorvezoMain)(food.GetComponent(typeof(NorvezoMain))));
				
				int index = 0;
								
				if (norvezo_god[0].current_food == null && norvezo_god[1].current_food == null)
				{	
					if (norvezo_god[0].state == Norvezo.STATE.ATTACK)
					{
						index = 1;
					}
					
					if (norvezo_god[index].Attack(food_god))
					{
						return true;
					}
				}
			}
		}
		else
		{
			// Any other tap is tested against gods (mix), angels (attack or mix by state), the
			// godness and then humans; the human scan runs only when the godness was not tapped.
			i = 0;
			for (i = 0; i < norvezo_god.Length; i++)
			{
				if (norvezo_god[i].transform.gameObject == food.gameObject)
				{
					if (norvezo.Mix(norvezo_god[i]))
					{
						return true;
					}
				}
			}
			
			i = 0;
			for (i = 0; i < norvezo_angel.Length; i++)
			{
				if (norvezo_angel[i].transform.gameObject == food.gameObject)
				{
					if (angel_state[i] == FOOD_STATE.ENABLE)
					{
						if (norvezo.Attack(norvezo_angel[i]))
						{
							return true;
						}
					}
					else if (angel_state[i] == FOOD_STATE.DOWN)
					{
						if (norvezo.Mix(norvezo_angel[i]))
						{
							return true;
						}
					}
					
					break;
				}
			}
			
			if (godness.transform.gameObject == food.gameObject)
			{
				if (godness.state == Norvezo.STATE.DOWN)
				{
					if (norvezo.Mix(godness))
					{
						return true;
					}
				}
				else if (Data.power == Data.POWER_MAX && Data.god_hp > 0 && !godness.appear)
				{
					StartCoroutine(norvezo.PowerBeam());
				}
			}
			else
			{
				i = 0;
				for (i = 0; i < human.Length; i++)
				{
					if (human[i].transform.gameObject == food.gameObject)
					{
						if (human_state[i] == FOOD_STATE.ENABLE)
						{
							if (norvezo.Attack(human[i]))
							{
								return true;
							}
						}
						else if (human_state[i] == FOOD_STATE.DOWN)
						{
							if (norvezo.Mix(human[i]))
							{
								return true;
							}
						}
						
						break;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Picks the exp gain for the level (god on 8, angel on 9, otherwise the default). When the
	/// gain fills the gauge, the gauge is set to the next level's threshold and LevelUp receives
	/// the creature type read before Data.UpdateExp. Otherwise the gauge shows the new exp and a
	/// video reward may be offered.
	/// </summary>
	public virtual void UpdateExp ()
	{
		int exp = Data.NORVEZO_EXP;
		
		if (Data.level == 8)
		{
			exp = Data.GOD_EXP;
		}
		else if (Data.level == 9)
		{
			exp = Data.ANGEL_EXP;
		}
		
		Data.UpdateNorvezoCount();
		
		if (Data.CheckGaugeMax(exp))
		{
			GuiResources.energy_gauge.SetNextValue(Data.LEVEL_EXP[(Data.level + 1)], false);					
			GuiResources.energy_num.SetNumber(Data.LEVEL_EXP[(Data.level + 1)], false);
			
			int norvezo_type = Data.norvezo_type;
			Data.UpdateExp(exp);
			
			StartCoroutine(norvezo.LevelUp(norvezo_type));
		}
		else
		{
			Data.UpdateExp(exp);
			GuiResources.energy_gauge.SetNextValue(Data.exp, false);					
			GuiResources.energy_num.SetNumber(Data.exp, false);
		
			ShowVideoReward();
		}
	}
	
	/// <summary>
	/// Requests a video only when the main creature's level is above 0, every food, god, angel,
	/// godness and human object is on layer 2, and no request is pending. The loops stop at the
	/// first object on another layer.
	/// </summary>
	public virtual void ShowVideoReward ()
	{
		if (norvezo.level > 0)
		{
			Debug.Log("ShowCBInterstitial");
			
			bool not_attack = false;
			
			int i = 0;
			for (i = 0; i < FOOD_MAX && !not_attack; i++)
			{
				if (foods[i].gameObject.layer != 2) not_attack = true;
			}
		
			i = 0;
			for (i = 0; i < norvezo_god.Length && !not_attack; i++)
			{
				if (norvezo_god[i].gameObject.layer != 2) not_attack = true;
			}
			
			i = 0;
			for (i = 0; i < norvezo_angel.Length && !not_attack; i++)
			{
				if (norvezo_angel[i].gameObject.layer != 2) not_attack = true;
			}
			
			if (godness.gameObject.layer != 2) not_attack = true;
			
			i = 0;
			for (i = 0; i < human.Length && !not_attack; i++)
			{
				if (human[i].gameObject.layer != 2) not_attack = true;
			}
			
			if (!not_attack && !check_reward)
			{
				check_reward = true;
				
				WebMediator.LoadVideo();
			}
		}
	}
	
	/// <summary>
	/// Starts a timed wait for a food slot: limit = charge_max + Random.Range(0, CHARGE_SUB). With
	/// charge_max 1 that is 1 to 600000000 ticks, up to 60 seconds. Both values are saved before
	/// the object is stopped.
	/// </summary>
	public virtual void Charge (int index, int charge_max)
	{
		food_state[index] = FOOD_STATE.CHARGE;
		
		food_time[index] = global::System.DateTime.Now.Ticks;
		food_limit[index] = charge_max + UnityEngine.Random.Range(0, CHARGE_SUB);
		
		PlayerPrefs.SetString((".FOOD_CHARGE_TIME_" + index), food_time[index].ToString());
		PlayerPrefs.SetString((".FOOD_CHARGE_LIMIT_" + index), food_limit[index].ToString());
		PlayerPrefs.Save();
		
		foods[index].Stop();
	}
	
	/// <summary>
	/// Resetting the counter makes Update restore the slot RESTORE_MAX frames from now.
	/// </summary>
	public virtual void Down (int index)
	{
		food_state[index] = FOOD_STATE.DOWN;
		down_count[index] = 0;
	}
	
	public virtual void DownAngel (int index)
	{
		angel_state[index] = FOOD_STATE.DOWN;
		angel_down_count[index] = 0;
	}
	
	public virtual void DownHuman (int index)
	{
		human_state[index] = FOOD_STATE.DOWN;
		human_down_count[index] = 0;
	}
	
	/// <summary>
	/// Same timed wait as Charge, using the god arrays and GOD keys.
	/// </summary>
	public virtual void ChargeGod (int index, int charge_max)
	{
		god_state[index] = FOOD_STATE.CHARGE;
		
		god_time[index] = global::System.DateTime.Now.Ticks;
		god_limit[index] = charge_max + UnityEngine.Random.Range(0, CHARGE_SUB);
		
		PlayerPrefs.SetString((".GOD_CHARGE_TIME_" + index), god_time[index].ToString());
		PlayerPrefs.SetString((".GOD_CHARGE_LIMIT_" + index), god_limit[index].ToString());
		PlayerPrefs.Save();
		
		norvezo_god[index].Stop();
	}
	
	public virtual void ChargeAngel (int index, int charge_max)
	{
		angel_state[index] = FOOD_STATE.CHARGE;
		
		angel_time[index] = global::System.DateTime.Now.Ticks;
		angel_limit[index] = charge_max + UnityEngine.Random.Range(0, CHARGE_SUB);
		
		PlayerPrefs.SetString((".ANGEL_CHARGE_TIME_" + index), angel_time[index].ToString());
		PlayerPrefs.SetString((".ANGEL_CHARGE_LIMIT_" + index), angel_limit[index].ToString());
		PlayerPrefs.Save();
		
		norvezo_angel[index].Stop();
	}
	
	public virtual void ChargeHuman (int index, int charge_max)
	{
		human_state[index] = FOOD_STATE.CHARGE;
		
		human_time[index] = global::System.DateTime.Now.Ticks;
		human_limit[index] = charge_max + UnityEngine.Random.Range(0, CHARGE_SUB);
		
		PlayerPrefs.SetString((".HUMAN_CHARGE_TIME_" + index), human_time[index].ToString());
		PlayerPrefs.SetString((".HUMAN_CHARGE_LIMIT_" + index), human_limit[index].ToString());
		PlayerPrefs.Save();
		
		human[index].Stop();
	}
	
	/// <summary>
	/// Returns the lowest-index food slot in DOWN, whether active or not, or null when none is.
	/// </summary>
	public virtual Norvezo GetDownNorvezo ()
	{
		int i = 0;
		for (i = 0; i < FOOD_MAX; i++)
		{
			if (food_state[i] == FOOD_STATE.DOWN)
			{
				return foods[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Runs only enabled slots when enable is true and stops every other slot; false stops all of
	/// them.
	/// </summary>
	public virtual void FoodNorvezoEnable (bool enable)
	{
		int i = 0;
		for (i = 0; i < FOOD_MAX; i++)
		{
			if (enable && food_state[i] == FOOD_STATE.ENABLE)
			{
				foods[i].Run();
			}
			else
			{
				foods[i].Stop();
			}
		}
	}
	
	/// <summary>
	/// Clears running so Update stops, then destroys each child named norvezo, each NorvezoMain
	/// child marked chaos_sub, and every human object.
	/// </summary>
	public virtual void AllNorvezoStop ()
	{
		running = false;
		
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);

		while (enumerator.MoveNext())
		{
			Transform child = (Transform) enumerator.Current;

			if (child.gameObject.name == "norvezo")
			{
				Norvezo norvezo = ((Norvezo)(child.gameObject.GetComponent(typeof(Norvezo))));
				
				if (norvezo.food_id != 0)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
				else
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
			else
			{
				NorvezoMain norvezo = ((NorvezoMain)(child.gameObject.GetComponent(typeof(NorvezoMain))));
				
				if (norvezo != null && norvezo.chaos_sub)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
		}
		
		int i = 0;
		for (i = 0; i < human.Length; i++)
		{
			UnityEngine.Object.Destroy(human[i].transform.gameObject);
		}
	}
	
	/// <summary>
	/// True on levels up to 6 and on levels 9 and 10.
	/// </summary>
	public virtual bool ChkVideoReward ()
	{
		return (Data.level <= 6 || Data.level == 9 || Data.level == 10) ? true : false;
	}
	
	/// <summary>
	/// Shows the reward icon once a video is ready.
	/// </summary>
	public virtual void rvAdLoaded ()
	{
		Debug.Log("rvAdLoaded");
		game_main.reward_icon_enabled = true;
	}
	
    /// <summary>
    /// Clearing check_reward lets ShowVideoReward request again.
    /// </summary>
    public virtual void rvAdFailedToLoad ()
	{
		Debug.Log("rvAdFailedToLoad");
		check_reward = false;
		game_main.reward_icon_enabled = false;
	}
	
    /// <summary>
    /// Sets the start tick of every active charging food slot (levels up to 7) or angel (levels 9
    /// and 10) to 1. Since time plus limit is then far in the past, Update releases them one per
    /// frame. Level 8 gets nothing.
    /// </summary>
    public virtual void rvAdPlayed ()
	{
		Debug.Log("rvAdPlayed");
		
		check_reward = false;
		game_main.reward_icon_enabled = false;
		
		if (Data.level <= 7)
		{
			int i = 0;
			for (i = 0; i < FOOD_MAX; i++)
			{
				if (foods[i].transform.gameObject.activeSelf && food_state[i] == FOOD_STATE.CHARGE)
				{
					food_time[i] = 1;
					PlayerPrefs.SetString((".FOOD_CHARGE_TIME_" + i), food_time[i].ToString());
					PlayerPrefs.SetString((".FOOD_CHARGE_LIMIT_" + i), food_limit[i].ToString());
				}
			}
		}
		else if (Data.level == 9 || Data.level == 10)
		{
			int i = 0;
			for (i = 0; i < norvezo_angel.Length; i++)
			{
				if (norvezo_angel[i].transform.gameObject.activeSelf && angel_state[i] == FOOD_STATE.CHARGE)
				{
					angel_time[i] = 1;
					PlayerPrefs.SetString((".ANGEL_CHARGE_TIME_" + i), angel_time[i].ToString());
					PlayerPrefs.SetString((".ANGEL_CHARGE_LIMIT_" + i), angel_limit[i].ToString());
				}
			}
		}
		
		PlayerPrefs.Save();
	}
	
	public virtual void rvAdFailedToPlay ()
	{
		Debug.Log("rvAdFailedToPlay");
		check_reward = false;
		game_main.reward_icon_enabled = false;
	}

    public virtual void Main () {}
}
