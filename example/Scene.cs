// Does what Unity's scene file does: makes the game's objects with the components and inspector fields that the
// scripts read. The field is 6 by 5 world units in front of an orthographic camera that shows 6.7 by 10.
using System;
using System.IO;
using UnityEngine;
using UnityStandIn;

public static class Scene
{
	// Options: --data DIR, --lang NAME, --android, --size WxH.
	public static GameMain Load(string[] args)
	{
		// Empties the scene lists and engine state of any earlier run; it precedes every
		// GameObject, whose constructor adds it to those lists.
		Player.Reset();
		// Defaults come before the options so that each option overrides them; setting DataPath
		// also drops PlayerPrefs already read.
		Player.DataPath = Directory.GetCurrentDirectory();
		Player.Language = SystemLanguage.Japanese;
		Player.Platform = RuntimePlatform.LinuxPlayer;
		Player.SetScreen(640, 960);
		// A value option takes args[++i], so one given last with no value throws; --lang ignores
		// case, so english works.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data") Player.DataPath = Path.GetFullPath(args[++i]);
			else if (args[i] == "--lang") Player.Language = Enum.Parse<SystemLanguage>(args[++i], true);
			else if (args[i] == "--android") Player.Platform = RuntimePlatform.Android;
			else if (args[i] == "--size") { var wh = args[++i].Split('x'); Player.SetScreen(int.Parse(wh[0]), int.Parse(wh[1])); }
			else throw new ArgumentException("unknown option " + args[i]);
		}
		// Climbs from the build folder to the first ancestor holding 002_Assets, where the game's
		// Resources sit.
		var dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (!Directory.Exists(Path.Combine(dir.FullName, "002_Assets"))) dir = dir.Parent;
		Player.ResourcesFolder = Path.Combine(dir.FullName, "002_Assets", "src", "Assets", "Resources");
		return Build();
	}

	static GameMain Build()
	{
		// At the origin with orthographicSize 5 on 640 by 960, a pixel is 10/960 units, so pixel
		// (320, 480) from the bottom-left maps to world (0, 0).
		Make("Main Camera", 0, 0, -10).AddComponent<Camera>();

		var manager = Make("Manager", 0, 0, 0).AddComponent<Manager>();
		Sound(manager.gameObject, "click", 0.2f);
		// At x ±4 the walls lie just past the view's edges near ±3.33.
		manager.side_wall = new[] { Make("side_wall_l", -4, 0, 0), Make("side_wall_r", 4, 0, 0) };

		// Deepest object, 7 by 10 to cover the view; without a Collider it never takes a tap.
		var back = Make("back", 0, 0, 20, 7, 10, true);
		var am = Make("NorvezoManager", 0, 0, 0).AddComponent<NorvezoManager>();
		Sound(am.gameObject, "chime", 2);
		am.area_top_l = Make("area_top_l", -3, 2.5f, 0).transform;
		am.area_top_r = Make("area_top_r", 3, 2.5f, 0).transform;
		am.area_bottom = Make("area_bottom", 0, -2.5f, 0).transform;
		// Stage i scales by 1.2 + 0.05i (1.3 for i = 2); the guard lets scale_trans and
		// scale_damage be shorter than scale_stay.
		for (int i = 0; i < am.scale_stay.Length; i++)
		{
			var s = new Vector3(1.2f + 0.05f * i, 1.2f + 0.05f * i, 1);
			am.scale_stay[i] = am.scale_walk[i] = am.scale_attack[i] = am.scale_mix[i] = s;
			if (i < am.scale_trans.Length) am.scale_trans[i] = am.scale_damage[i] = s;
		}
		am.scale_down = new Vector3(1.2f, 0.6f, 1);

		var main = Alpaca<NorvezoMain>(am, "norvezo_main", 0, 0);
		main.main = true;
		main.back = back;
		main.speech = Make("speech", 0, 0, 0);
		Make("text_speech", 0, 0, 0, 1.5f, 0.8f, true).transform.parent = main.speech.transform;
		main.se = Make("se", 0, 0, 0);
		main.se.transform.parent = main.transform;
		main.norvezo_se = Make("norvezo_se", 0, 0, 0, 1, 1, true);
		main.norvezo_se.transform.parent = main.se.transform;
		main.parts = Make("parts", 0, 0, 0, 1.5f, 1.5f, true);
		main.parts.transform.parent = main.transform;
		main.beam = Particles(main, "beam");
		main.power_beam = Particles(main, "power_beam");
		main.power_up = Particles(main, "power_up");
		main.level_8_scale = new[] { new Vector3(1.6f, 1.2f, 1), new Vector3(1.8f, 1f, 1), new Vector3(2f, 1.6f, 1) };
		foreach (var a in new[] { main.scale_walk, main.scale_attack_1, main.scale_attack_2, main.scale_mix_1, main.scale_mix_2 })
			for (int i = 0; i < a.Length; i++) a[i] = new Vector3(1, 1, 1);
		am.norvezo = main;

		// Rows of five: x = -2.5 + 1.2 × (i mod 5), y 1.5 for i < 5, else -1.5; i = 7 sits at
		// (-0.1, -1.5).
		for (int i = 0; i < NorvezoManager.FOOD_MAX; i++)
			am.foods[i] = Alpaca<Norvezo>(am, "norvezo", -2.5f + 1.2f * (i % 5), i < 5 ? 1.5f : -1.5f);
		for (int i = 0; i < am.norvezo_god.Length; i++)
		{
			var god = am.norvezo_god[i] = Alpaca<NorvezoGod>(am, "norvezo_god", i == 0 ? -2.5f : 2.5f, 3.5f);
			god.god_id = i;
			god.back = back;
			god.appear_target = Make("appear_target", i == 0 ? -1.5f : 1.5f, 1.5f, 0).transform;
			god.ATTACK_SCALE = new Vector3(1.5f, 1.5f, 1);
		}
		for (int i = 0; i < am.norvezo_angel.Length; i++)
		{
			var angel = am.norvezo_angel[i] = Alpaca<NorvezoAngel>(am, "norvezo_angel", -2.5f + i, 2);
			angel.angel_id = i;
			angel.scale_default = angel.scale_damage = new Vector3(1, 1, 1);
			angel.scale_down = new Vector3(1, 0.5f, 1);
		}
		for (int i = 0; i < am.human.Length; i++)
		{
			var human = am.human[i] = Alpaca<NorvezoHuman>(am, "human", -2 + 2 * i, -2);
			human.human_id = i;
			human.scale_default = new Vector3(1, 1.4f, 1);
			human.scale_down = new Vector3(1.4f, 0.7f, 1);
		}
		// Its 1.2-unit box spans y 6.4 to 7.6, above the default view's top edge at y 5, so it
		// starts unseen.
		am.godness = Alpaca<NorvezoGodness>(am, "godness", 0, 7);
		am.godness.parts = Make("godness_parts", 0, 0, 0, 2, 2, true);
		am.godness.parts.transform.parent = am.godness.transform;
		am.godness.beam = Particles(am.godness, "godness_beam");

		var ending = Make("Ending", 0, 0, 0).AddComponent<Ending>();
		Sound(ending.gameObject, "ending_bgm", 60, true);
		ending.norvezo = main;
		ending.am = am;

		// At z -1 the coin is nearer than the alpacas at 0, so where it overlaps god 0 (y 2.9 to
		// 3.5) a tap hits the coin.
		var coin = Make("Coin", -2.5f, 3.2f, -1, 0.6f, 0.6f, true).AddComponent<Coin>();
		coin.gameObject.AddComponent<Collider>();
		Sound(coin.gameObject, "coin", 0.5f);

		Make("FromNative", 0, 0, 0).AddComponent<FromNative>();
		var help = Make("GameHelp", 0, 0, 0).AddComponent<GameHelp>();

		// Made outside Make and given to Register, which takes them off the scene lists: they
		// never update and come only through Resources.Load.
		var book = new GameObject("Book");
		book.AddComponent<Book>();
		Player.Register("prefab/Book", book);
		var album = new GameObject("Album");
		album.AddComponent<Album>();
		Player.Register("prefab/Album", album);

		var game_main = Make("GameMain", 0, 0, 0).AddComponent<GameMain>();
		Sound(game_main.gameObject, "attack", 0.5f);
		game_main.bgm = Make("bgm", 0, 0, 0);
		Sound(game_main.bgm, "bgm", 60, true);
		game_main.clip_attack = new AudioClip("attack", 0.5f);
		game_main.clip_mix = new AudioClip("mix", 0.5f);
		game_main.m = manager;
		game_main.norvezo_manager = am;
		game_main.ending = ending;
		game_main.help = help;
		manager.game_main = am.game_main = coin.game_main = game_main;
		return game_main;
	}

	/// <summary>
	/// w and h are both the size Print reports and the box Physics.Raycast tests for a hit.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, float w = 1, float h = 1, bool renderer = false)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.localScale = new Vector3(w, h, 1);
		if (renderer) o.AddComponent<Renderer>();
		return o;
	}

	static T Alpaca<T>(NorvezoManager am, string name, float x, float y) where T : Norvezo, new()
	{
		var o = Make(name, x, y, 0, 1.2f, 1.2f, true);
		o.AddComponent<Collider>();
		o.transform.parent = am.transform;
		var alpaca = o.AddComponent<T>();
		alpaca.am = am;
		return alpaca;
	}

	/// <summary>
	/// Made at the world origin and then parented, so under the godness at y 7 the beam's local
	/// position is (0, -7).
	/// </summary>
	static ParticleSystem Particles(Component owner, string name)
	{
		var o = Make(name, 0, 0, 0);
		o.transform.parent = owner.transform;
		return o.AddComponent<ParticleSystem>();
	}

	static void Sound(GameObject o, string clip, float length, bool loop = false)
	{
		var source = o.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip, length);
		source.loop = loop;
	}
}
