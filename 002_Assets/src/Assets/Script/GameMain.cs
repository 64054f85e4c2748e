/*
 * Runs the main play screen: it loads level-dependent textures and HUD gauges, routes each tap to
 * an on-screen icon, a confirmation dialog or a touched creature, and draws the matching GUI every
 * frame. Update starts TouchEvent as a coroutine each frame while running is true, and TouchEvent
 * hands creature touches to norvezo_manager. The bool fields (review_desc, reward_prompt_enabled,
 * giraffe_desc, retry_query and others) are the shared state that TouchEvent and OnGUI both read,
 * so a panel drawn by OnGUI is the one whose buttons TouchEvent answers. ShowLastStage is a timed
 * coroutine that fades the lighting and music, then sets ENDING, which hides the HUD, and starts
 * the ending sequence.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class GameMain: GameAbstruct{

	/// <summary>
	/// While false, Update ignores all input; the book, album and help screens set it false while
	/// they are open.
	/// </summary>
	public bool running;
	public NorvezoManager norvezo_manager;
	public GameHelp help;
	public Manager m;
	public AudioClip clip_attack;
	public AudioClip clip_mix;
	public GameObject bgm;
	public Book book;
	public Album album;
	/// <summary>
	/// Counts taps on the final-query "yes" button; the action fires only on the second release, so
	/// a single tap cannot trigger it.
	/// </summary>
	public int last_query_count;
	public bool ENDING;
	public Ending ending;
	public bool ending_desc;
	/// <summary>
	/// True while the retry confirmation is shown; it reuses the last-query yes/no buttons and
	/// drawing.
	/// </summary>
	public bool retry_query;
	public bool retry_icon;
	/// <summary>
	/// Makes Data.GameRetry run at most once, even if "yes" is released again during the
	/// half-second wait before quitting.
	/// </summary>
	public bool retry_touched;
	public bool review_desc;
	/// <summary>
	/// One counter per review button, in the order yes, no, refuse; each button acts only on its
	/// second tap, and acting resets all three counters.
	/// </summary>
	public int[] review_click_count;
	public bool giraffe_touched;
	public bool giraffe_desc;
	public int last_level;
	/// <summary>
	/// The reward offer works in two steps: tapping the icon clears this flag and sets
	/// reward_prompt_enabled, and the prompt's yes or no button then clears the prompt.
	/// </summary>
	public bool reward_icon_enabled;
	public bool reward_prompt_enabled;
	/// <summary>
	/// Blocks a second screenshot request until the current capture-and-tweet attempt has finished
	/// or failed.
	/// </summary>
	public bool chk_screenshot;


	public GameMain()
	{
		// Sized to three to match the yes, no and refuse review buttons.
		review_click_count = new int[3];	
	}

	public virtual void Start()
	{
		// Chooses one StartOtherNorvezo variant: 0 for levels other than 9 and 10; 3 for level 10
		// with god enabled and god_hp at 0; 1 for every other level 9 or 10 case.
		if(Data.level != 9 && Data.level != 10)
		{
			Textures.StartOtherNorvezo(0);
		}
		else if(Data.level == 10 && Data.god_enable == Data.YES && Data.god_hp == 0)
		{
			Textures.StartOtherNorvezo(3);	
		}
		else
		{
			Textures.StartOtherNorvezo(1);
		}
		
		if(Data.level == 10)
		{
			Textures.StartNorvezoParts();
			Textures.StartGodFight();
		}
		
		if(Data.god_enable == Data.YES)
		{
			Textures.StartNorvezoGodness();
		}
		
		// Resume sets running to true, so it has to come before the help check below, which may
		// set running back to false while help is open.
		Resume(true);
		
		if(PlayerPrefs.GetInt(".HELP") != GameHelp.HELP_ENABLED)
		{
			running = false;
			help.Open(this);
		}
		
		// A zero value means the key has never been set; storing a nonzero value and saving makes
		// this intro dialog appear only once.
		if(PlayerPrefs.GetInt(".GAME_FIRST") == 0)
		{
			Textures.GameFirst();
			GuiResources.game_desc.ShowDialog(12);
			PlayerPrefs.SetInt(".GAME_FIRST", 9999);
			PlayerPrefs.Save();
		}
		
		WebMediator.Install();
		
		if(Data.level == 7 && Data.level_8_plus > 0)
		{
			norvezo_manager.norvezo_god[0].Resume(true);
			norvezo_manager.norvezo_god[1].Resume(false);
		}

		StartCoroutine(PlayBGM());
		
		// Here the StartOtherNorvezo variant chosen above is replaced with variant 3, and the
		// retry icon is enabled.
		if(Data.level >= Data.LAST_GOD)
		{
			Textures.StartOtherNorvezo(3);	
			retry_icon = true;
		}
		
		if(Data.level == Data.LAST_CHAOS)
		{
			norvezo_manager.norvezo.back.renderer.material.color = new Color(0.4f, 0.4f, 0.4f, 1);
			norvezo_manager.norvezo.ENDING = true;
		}	
	}
	
	/// <summary>
	/// With first true it builds the HUD gauges and starts norvezo_manager; with false it only
	/// clears book and album and turns input back on.
	/// </summary>
	public virtual void Resume(bool first)
	{
		if(first)
		{
			GuiResources.StartMain();
			
			// Here the gauge's next value and number show GetNextExp rather than exp, while the
			// gauge range is the same in both branches.
			if(Data.level == 7 && Data.level_8_plus > 0)
			{
				GuiResources.SetEnergyGauge(Data.exp, Data.GetNextExp());
				GuiResources.energy_gauge.SetNextValue(Data.GetNextExp(), false);
				GuiResources.energy_num.SetNumber(Data.GetNextExp(), false);
			}
			else
			{
				GuiResources.SetEnergyGauge(Data.exp, Data.GetNextExp());
				GuiResources.energy_gauge.SetNextValue(Data.exp, false);
				GuiResources.energy_num.SetNumber(Data.exp, false);
			}
			
			if(Data.level == 10)
			{
				GuiResources.StartPowerGauge(Data.power, Data.POWER_MAX);
				GuiResources.power_gauge.SetNextValue(Data.power, false);
				
				GuiResources.StartGodGauge(Data.god_hp, Data.GOD_HP_MAX);
				GuiResources.god_gauge.SetNextValue(Data.god_hp, false);
			}
			
			norvezo_manager.Run();
			norvezo_manager.FoodNorvezoEnable(true);
		}

		// Clearing these references lets OnGUI draw the icon row again, because OnGUI draws the
		// icons only when both are null.
		book = null;
		album = null;
		running = true;
	}
	
	/// <summary>
	/// While the giraffe panel is open, every tap goes to TouchedGiraffeInfo instead of TouchEvent.
	/// </summary>
	public virtual void Update()
	{
		if(running)
		{
			if(!giraffe_desc)
			{
				StartCoroutine(TouchEvent());
			}
			else
			{
				TouchedGiraffeInfo();
			}
		}
	}
	
	/// <summary>
	/// Button release is checked first, for the final and retry dialogs only. On press, the icons
	/// are tested in a fixed order and the first hit ends the coroutine. Then, on press or hold,
	/// the 3D object under the pointer is raycast.
	/// </summary>
	public virtual IEnumerator TouchEvent()
	{
		Vector3 pos;
		
		if(Input.GetMouseButtonUp(0))
		{
			// The y value is flipped because Input.mousePosition counts up from the bottom of the
			// screen, while GUI rects count down from the top.
			pos = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			
			if(norvezo_manager.norvezo.last_query != 0 || retry_query)
			{
				if(GuiResources.last_query_yes.rect.Contains(pos))
				{
					last_query_count++;
					
					// For example, the first release on yes makes the count 1 and nothing happens;
					// the second makes it 2 and the action runs.
					if(last_query_count >= 2)
					{
						if(!retry_query)
						{
							StartCoroutine(norvezo_manager.norvezo.DoLastTouch());
						}
						else
						{
							if(!retry_touched)
							{
								retry_touched = true;
								Data.GameRetry();
							}
							
							// The coroutine waits half a second after GameRetry before it quits
							// the application.
							yield return new WaitForSeconds(0.5f);
							Application.Quit();
						}
					}
				}
				else if(GuiResources.last_query_no.rect.Contains(pos))
				{
					// Pressing "no" resets the count, so the next "yes" again needs two releases.
					last_query_count = 0;
					norvezo_manager.norvezo.last_query = 0;
					retry_query = false;
					Textures.StopLastQuery();
				}
			}
		}
		else if(Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
		{
			// Icon tests run only on the frame the button goes down, so holding the press over an
			// icon does not repeat its action.
			if(Input.GetMouseButtonDown(0)) 
			{
				pos = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	
				if(GuiResources.icon_status.rect.Contains(pos))
				{
					if(norvezo_manager.norvezo.last_query == 0 && !review_desc && !reward_prompt_enabled)
					{
						running = false;
						PlayClick();
						GameObject book_obj = GameObject.Instantiate(Resources.Load("prefab/Book")) as GameObject;
						book = book_obj.GetComponent<Book>();
						book.Open(this);
					}
					yield break;
				}
				
				if(GuiResources.icon_album.rect.Contains(pos))
				{
					// The album condition must stay the same as the one in OnGUI; otherwise a tap
					// could open an album whose icon is not drawn.
					if(Application.systemLanguage == SystemLanguage.Japanese 
					&& Data.last_god == Data.YES && Data.last_chaos == Data.YES && Data.last_norvezo == Data.YES
					&& norvezo_manager.norvezo.last_query == 0 && !review_desc && !reward_prompt_enabled)
					{
						running = false;
						PlayClick();
						GameObject album_obj = GameObject.Instantiate(Resources.Load("prefab/Album")) as GameObject;
						album = album_obj.GetComponent<Album>();
						album.Open(this);
					}
					yield break;
				}
				
				if(GuiResources.icon_retry != null && GuiResources.icon_retry.rect.Contains(pos) && !review_desc && !reward_prompt_enabled)
				{
					if(retry_icon)
					{
						PlayClick();
						Textures.StartLastQuery(Data.LEVEL_ALL_MAX);
						GuiResources.StartLastQuery();
						retry_query = true;
					}
					yield break;
				}
			
				if(GuiResources.tweet.rect.Contains(pos))
				{
					if(norvezo_manager.norvezo.last_query == 0 && !review_desc && !reward_prompt_enabled && !chk_screenshot)
					{
						chk_screenshot = true;
						PlayClick();
						
						string file = "screenshot.png";
						string path = Application.persistentDataPath+"/"+file;
						
						// Any old screenshot is deleted first. Its absence is then checked up to
						// ten times, one second apart, so a stale file is not taken for the new
						// capture.
						bool file_exists = false;
						if(System.IO.File.Exists(path))
						{
							Debug.Log("File exists");
							file_exists = true;
							System.IO.File.Delete(path);
							
							for(int i = 0; i < 10; i++)
							{
								if(!System.IO.File.Exists(path))
								{
									Debug.Log("File not exists");
									file_exists = false;
									break;
								}
								
								yield return new WaitForSeconds(1);
							}
						}
						
						// If the old file still exists after ten checks, the capture is skipped
						// and chk_screenshot is cleared so the user can try again.
						if(!file_exists)
						{
							Application.CaptureScreenshot(file);
							Debug.Log("ALPACA : "+path);
							StartCoroutine(ChkScreenShotAndTweet(path));
						}
						else
						{
							Debug.Log("Lose file deletes");
							chk_screenshot = false;
						}
					}
					
					yield break;
				}
				
				// The tap counts only while norvezo_manager still reports a reward is available
				// and the icon is in its enabled state.
				if(GuiResources.reward_icon.rect.Contains(pos) && norvezo_manager.ChkVideoReward() && reward_icon_enabled)
				{
					if(norvezo_manager.norvezo.last_query == 0 && !review_desc && !reward_prompt_enabled)
					{
						PlayClick();
						reward_icon_enabled = false;
						reward_prompt_enabled = true;
					}
					yield break;
				}

				if(GuiResources.icon_volume.rect.Contains(pos)) // sound
				{
					PlayClick();
					// Data.ChangeVolume's result decides the branch: true stops the BGM, false
					// fades it back in.
					if(Data.ChangeVolume())
					{
						bgm.audio.Stop();
					}
					else
					{
						StartCoroutine(PlayBGM());
					}
					
					yield break;
				}
				
				if(GuiResources.icon_review.rect.Contains(pos))
				{
					if(norvezo_manager.norvezo.last_query == 0 && !reward_prompt_enabled) 
					{
						if(CheckReview())
						{
							PlayClick();
							review_desc = true;
						}
					}
					yield break;
				}
				
				if(GuiResources.icon_giraffe.rect.Contains(pos))
				{
					if(norvezo_manager.norvezo.last_query == 0) 
					{
						PlayClick();
						giraffe_desc = true;
					}
					yield break;
				}
	
				// On press these branches only play the click sound; the yes and no actions
				// themselves happen on release, above.
				if(norvezo_manager.norvezo.last_query != 0 || retry_query)
				{
					if(GuiResources.last_query_yes.rect.Contains(pos) && !review_desc && !reward_prompt_enabled)
					{
						if(last_query_count == 1)
						{
							PlayClick();
						}
					}
					else if(GuiResources.last_query_no.rect.Contains(pos) && !review_desc && !reward_prompt_enabled)
					{
						PlayClick();
					}
				}
			}

			// The raycast uses raw screen coordinates with no y flip, unlike the GUI rect tests.
			pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			GameObject obj = GetRaycastObj(Camera.main, pos);
			
			if(obj != null && !review_desc && !reward_prompt_enabled)
			{
				// Each object name is accepted only on certain levels. Because this also runs
				// while the button is held, holding over a creature calls TouchFoodNorvezo on
				// every frame.
				if(Data.level < Data.LEVEL_MAX && norvezo_manager.norvezo.last_query == 0 && !retry_query)
				{
					if(obj.name == "norvezo")
					{
						norvezo_manager.TouchFoodNorvezo(obj);
					}
					else if(obj.name == "norvezo_main")
					{
						if(Data.level == 7 && Data.level_8_plus > 0)
						{
							norvezo_manager.TouchFoodNorvezo(obj);
						}
					}
					else if(obj.name == "norvezo_god")
					{
						if(Data.level == 8)
						{
							norvezo_manager.TouchFoodNorvezo(obj);
						}
					}
					else if(obj.name == "norvezo_angel")
					{
						if(Data.level == 9 || Data.level == 10)
						{
							norvezo_manager.TouchFoodNorvezo(obj);
						}
					}
					else if(obj.name == "godness")
					{
						if(Data.level == 10 && Data.god_enable == Data.YES)
							norvezo_manager.TouchFoodNorvezo(obj);
					}
					else if(obj.name == "human")
					{
						if(Data.level == 10 && Data.god_enable == Data.YES && Data.god_hp == 0)
						norvezo_manager.TouchFoodNorvezo(obj);
					}
				}
			}
			else if(Input.GetMouseButtonDown(0))
			{
				pos = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				if(reward_prompt_enabled)
				{
					if(norvezo_manager.norvezo.last_query == 0)
					{
						if(GuiResources.reward_yes.rect.Contains(pos))
						{
							PlayClick();
							reward_prompt_enabled = false;
							WebMediator.ShowVideo();
						}
						else if(GuiResources.reward_no.rect.Contains(pos))
						{
							PlayClick();
							reward_prompt_enabled = false;
							norvezo_manager.check_reward = false;
							norvezo_manager.ShowVideoReward();
						}
					}
				}
				else if(review_desc)
				{
					if(norvezo_manager.norvezo.last_query == 0)
					{
						if(GuiResources.review_yes.rect.Contains(pos)) 
						{
							// The first tap only arms the button, and the second tap opens the
							// store page.
							if(review_click_count[0] == 0)
							{
								review_click_count[0]++;
							}
							else
							{
								PlayClick();
								review_click_count[0] = 0;
								review_click_count[1] = 0;
								review_click_count[2] = 0;
								review_desc = false;
								
								if(Data.amazon)
								{
									if(Application.systemLanguage == SystemLanguage.Japanese)
									{
										Application.OpenURL("http://www.amazon.co.jp/gp/mas/dl/android?p=com.Renlevel.Norvezo");
									}
									else
									{
										Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.Renlevel.Norvezo");
									}
								}
								else
								{
									if(Application.systemLanguage == SystemLanguage.Japanese)
									{
										Application.OpenURL("market://details?id=com.Renlevel.Norvezo&hl=ja");
									}
									else if(Application.systemLanguage == SystemLanguage.Spanish)
									{
										Application.OpenURL("market://details?id=com.Renlevel.Norvezo&hl=es");
									}
									else if(Application.systemLanguage == SystemLanguage.Portuguese)
									{
										Application.OpenURL("market://details?id=com.Renlevel.Norvezo&hl=pt");
									}
									else
									{
										Application.OpenURL("market://details?id=com.Renlevel.Norvezo&hl=en");
									}
								}
								Debug.Log("REVIEW");
							}
						}
						else if(GuiResources.review_no.rect.Contains(pos))
						{
							if(review_click_count[1] == 0)
							{
								review_click_count[1]++;
							}
							else
							{
								PlayClick();
								review_click_count[0] = 0;
								review_click_count[1] = 0;
								review_click_count[2] = 0;
								review_desc = false;
							}
						}
						else if(GuiResources.review_refuse.rect.Contains(pos))
						{
							if(review_click_count[2] == 0)
							{
								review_click_count[2]++;
							}
							else
							{
								PlayClick();
								// Only refuse records a choice in Data; yes and no just close the
								// panel, so CheckReview can still show the icon later.
								Data.RefuseReview();
								review_click_count[0] = 0;
								review_click_count[1] = 0;
								review_click_count[2] = 0;
								review_desc = false;
							}
						}
					}
					yield break;
				}
			}
		}
	}
	
	/// <summary>
	/// Tapping the back area only closes the panel; tapping the description opens the giraffe store
	/// page for the system language and also closes it.
	/// </summary>
	public virtual void TouchedGiraffeInfo()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 pos = Input.mousePosition;
			
			pos = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

			if(GuiResources.giraffe_info_back.rect.Contains(pos))
			{
				giraffe_desc = false;
			}
			else if(GuiResources.giraffe_desc.rect.Contains(pos))
			{
				if(Data.amazon)
				{
					if(Application.systemLanguage == SystemLanguage.Japanese)
					{
						Application.OpenURL("http://www.amazon.co.jp/gp/mas/dl/android?p=com.Renlevel.Giraffe");
					}
					else
					{
						Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.Renlevel.Giraffe");
					}
				}
				else
				{
					if(Application.systemLanguage == SystemLanguage.Japanese)
					{
						Application.OpenURL("market://details?id=com.Renlevel.Giraffe&hl=ja");
					}
					else if(Application.systemLanguage == SystemLanguage.Spanish)
					{
						Application.OpenURL("market://details?id=com.Renlevel.Giraffe&hl=es");
					}
					else if(Application.systemLanguage == SystemLanguage.Portuguese)
					{
						Application.OpenURL("market://details?id=com.Renlevel.Giraffe&hl=pt");
					}
					else
					{
						Application.OpenURL("market://details?id=com.Renlevel.Giraffe&hl=en");
					}
				}
				
				giraffe_desc = false;
			}
		}
	}
	
	/// <summary>
	/// Checks for the capture up to ten times, one second apart. chk_screenshot is cleared whether
	/// or not the file appeared, and the tweet is sent only if it did.
	/// </summary>
	public virtual IEnumerator ChkScreenShotAndTweet(string path)
	{
		bool file_exists = false;
		
		for(int i = 0; i < 10; i++)
		{
			if(System.IO.File.Exists(path))
			{
				Debug.Log("ChkScreenShotAndTweet file exists");
				file_exists = true;
				break;
			}
			else
			{
				Debug.Log("ChkScreenShotAndTweet file does not exists");
			}
			
			yield return new WaitForSeconds(1);
		}
		
		chk_screenshot = false;
		
		if(file_exists)
		{
			string str = Data.GetTweetStr();
			
			WebMediator.DoTweet(str, path);
		}
	}
	
	/// <summary>
	/// Always restarts the attack clip from the beginning, cutting off whatever this object's audio
	/// was playing.
	/// </summary>
	public virtual void PlayAttack()
	{
		if(Data.volume_off == Data.NO)
		{
			this.audio.Stop();
			this.audio.clip = clip_attack;
			this.audio.Play();
		}
	}
	
	/// <summary>
	/// If the mix clip is already loaded, it is left alone while it plays, so repeated calls do not
	/// restart it.
	/// </summary>
	public virtual void PlayMix()
	{
		if(Data.volume_off == Data.NO)
		{
			if(this.audio.clip == clip_mix)
			{
				if(!this.audio.isPlaying)
				{
					this.audio.Play();
				}
			}
			else
			{
				this.audio.Stop();
				this.audio.clip = clip_mix;
				this.audio.Play();
			}
		}
	}
	
	/// <summary>
	/// Plays the audio on m unless the volume is off.
	/// </summary>
	public virtual void PlayClick()
	{
		if(Data.volume_off == Data.NO)
		{
			m.audio.Play();
		}
	}
	
	/// <summary>
	/// Fades in from 0.5 to full volume in steps of 0.1, with five 0.1-second waits, about half a
	/// second in all; nothing plays when the volume is off.
	/// </summary>
	public virtual IEnumerator PlayBGM()
	{
		if(Data.volume_off == Data.NO)
		{
			bgm.audio.volume = 0.5f;
			bgm.audio.Play();
			yield return new WaitForSeconds(0.1f);

			bgm.audio.volume = 0.6f;
			yield return new WaitForSeconds(0.1f);

			bgm.audio.volume = 0.7f;
			yield return new WaitForSeconds(0.1f);

			bgm.audio.volume = 0.8f;
			yield return new WaitForSeconds(0.1f);

			bgm.audio.volume = 0.9f;
			yield return new WaitForSeconds(0.1f);
			
			bgm.audio.volume = 1;
		}
	}

	/// <summary>
	/// Fades from 0.9 down to 0.5 over about half a second, then stops the music and puts the
	/// volume back to 1.
	/// </summary>
	public virtual IEnumerator StopBGM()
	{
		bgm.audio.volume = 0.9f;
		yield return new WaitForSeconds(0.1f);

		bgm.audio.volume = 0.8f;
		yield return new WaitForSeconds(0.1f);

		bgm.audio.volume = 0.7f;
		yield return new WaitForSeconds(0.1f);

		bgm.audio.volume = 0.6f;
		yield return new WaitForSeconds(0.1f);

		bgm.audio.volume = 0.5f;
		yield return new WaitForSeconds(0.1f);
		
		bgm.audio.Stop();
		bgm.audio.volume = 1;
	}
	
	/// <summary>
	/// Timeline: 1 s, then 5 s more if an ending description texture exists, a 1.2 s brighten with
	/// the BGM, 8 s, norvezo ENDING, 3 s, a 1.5 s dim, then ENDING and 0.5 s before
	/// ending.EndingStart.
	/// </summary>
	public virtual IEnumerator ShowLastStage(int _level)
	{
		if(_level == Data.LAST_CHAOS)
		{
			norvezo_manager.ChaosArea();
			norvezo_manager.norvezo.back.renderer.material.color = new Color(0.4f, 0.4f, 0.4f, 1);
		}
		
		Textures.StartEndingDesc(_level);
		GuiResources.StartEnding();
		last_level = _level;
		
		yield return new WaitForSeconds(1);
		
		// ending_desc is true only while the five-second wait runs, and OnGUI draws the
		// description for that long.
		if(Textures.ending_desc_1 != null)
		{
			ending_desc = true;
			yield return new WaitForSeconds(5);
			ending_desc = false;
		}
		
		// Ambient light rises in steps of 0.2, every 0.3 seconds, from 0.2 to full white.
		RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		yield return new WaitForSeconds(0.3f);

		RenderSettings.ambientLight = new Color(0.4f, 0.4f, 0.4f, 1);
		yield return new WaitForSeconds(0.3f);

		RenderSettings.ambientLight = new Color(0.6f, 0.6f, 0.6f, 1);
		yield return new WaitForSeconds(0.3f);

		RenderSettings.ambientLight = new Color(0.8f, 0.8f, 0.8f, 1);
		yield return new WaitForSeconds(0.3f);

		RenderSettings.ambientLight = new Color(1, 1, 1, 1);
		StartCoroutine(PlayBGM());

		yield return new WaitForSeconds(8);
		
		norvezo_manager.norvezo.ENDING = true;
		yield return new WaitForSeconds(3);
		
		RenderSettings.ambientLight = new Color(0.8f, 0.8f, 0.8f, 1);
		yield return new WaitForSeconds(0.5f);

		RenderSettings.ambientLight = new Color(0.6f, 0.6f, 0.6f, 1);
		yield return new WaitForSeconds(0.5f);
		
		RenderSettings.ambientLight = new Color(0.4f, 0.4f, 0.4f, 1);
		yield return new WaitForSeconds(0.5f);
		
		// Setting ENDING here hides the HUD in OnGUI while the fade to black finishes.
		StartCoroutine(StopBGM());
		norvezo_manager.AllNorvezoStop();
		ENDING = true;

		RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		yield return new WaitForSeconds(0.5f);

		RenderSettings.ambientLight = new Color(0, 0, 0, 1);
		StartCoroutine(ending.EndingStart());
	}
	
	/// <summary>
	/// Example: at level 1 with game_turn 0 this returns false, so the review icon appears only
	/// after a turn has been played or on a later level, and never after a refusal.
	/// </summary>
	public virtual bool CheckReview()
	{
		return Data.review_no == Data.NO && (Data.game_turn > 0 || Data.level > 1);
	}
	
	/// <summary>
	/// While ENDING is true the whole HUD is hidden; the ending description and the retry dialog
	/// are still drawn after that block.
	/// </summary>
	public virtual void OnGUI()
	{
		if(!ENDING)
		{
			if(GuiResources.energy_str != null)
			{
				GuiResources.energy_str.Draw(Textures.energy_str);
				GuiResources.energy_gauge.Draw(false);
				GuiResources.energy_num.Draw(false);
			}
			
			// The icon row is hidden while the book or the album is open.
			if(book == null)
			{
				if(album == null)
				{
					GuiResources.icon_status.Draw(Textures.icon_status);
				
					if(Application.systemLanguage == SystemLanguage.Japanese 
					&& Data.last_god == Data.YES && Data.last_chaos == Data.YES && Data.last_norvezo == Data.YES) 
					GuiResources.icon_album.Draw(Textures.icon_album);
					
					GuiResources.tweet.Draw(Textures.tweet);
					
					if(norvezo_manager.ChkVideoReward())
					{
						if(reward_icon_enabled)
						{
							GuiResources.reward_icon.Draw(Textures.reward_icon);
						}
						else if(reward_prompt_enabled)
						{
							GuiResources.reward_prompt.Draw(Textures.reward_prompt);
						}
					}
					
					GuiResources.icon_volume.Draw(Textures.icon_volume);
					
					// The retry icon needs both the level check and retry_icon, and both are set
					// together in Start.
					if(Data.level >= Data.LAST_GOD && retry_icon)
						GuiResources.icon_retry.Draw(Textures.icon_retry);
					
					if(CheckReview())
					{
						GuiResources.icon_review.Draw(Textures.icon_review);
						if(review_desc)
						GuiResources.review_desc.Draw(Textures.review_desc);
					}
					
					GuiResources.icon_giraffe.Draw(Textures.icon_giraffe);
					if(giraffe_desc)
					GuiResources.giraffe_desc.Draw(Textures.giraffe_desc);
				}
			}
			
			GuiResources.game_desc.Draw(Textures.game_desc, Time.deltaTime);
			
			if(Data.level == 10)
			{
				if(GuiResources.power_str != null)
				{
					GuiResources.power_str.Draw(Textures.power_str);
					GuiResources.power_gauge.Draw(false);
				}
				
				if(Data.god_enable == Data.YES && GuiResources.god_str != null)
				{
					GuiResources.god_str.Draw(Textures.god_str);
					GuiResources.god_gauge.Draw(false);
				}
				
				if(norvezo_manager.norvezo.last_query != 0)
				{
					GuiResources.last_query_back.Draw(Textures.last_query_back);
					GuiResources.last_query_yes.Draw(Textures.query_yes);
					GuiResources.last_query_no.Draw(Textures.query_no);
				}
			}
		}
		
		// This is drawn outside the ENDING check so it stays visible during the ending.
		if(ending_desc)
		GuiResources.ending_desc.Draw(Textures.ending_desc_1);
		
		if(retry_query)
		{
			GuiResources.last_query_back.Draw(Textures.last_query_back);
			GuiResources.last_query_yes.Draw(Textures.query_yes);
			GuiResources.last_query_no.Draw(Textures.query_no);
		}

	}
}
