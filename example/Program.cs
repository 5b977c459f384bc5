// The start, doing the engine's part: it registers the three scenes, builds their objects with the scripts'
// public fields wired as a scene would (placeholder art and sound, each named), and runs frames from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The transform that the turn command rotates. Each scene builder sets it, to the menu's
	/// camera, the run's rig or the walker's camera, so it belongs to the scene just loaded.
	/// </summary>
	static Transform cam;
	/// <summary>
	/// Set only by Run and read only while the run scene is loaded, so a value left from an earlier
	/// run is not printed.
	/// </summary>
	static lambi_lagataar_anim runner;
	static bhagne_wala_dushman chaser;

	public static void Main(string[] args)
	{
		// Start registers the scenes and loads one before any command is read. The loop then ends
		// at end of input or once Application.Quit has set Engine.quit.
		Start(args);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	// Arguments: the scene to start in, then the names of any connected gamepads (with one, as on a device).
	public static void Start(string[] args)
	{
		(Screen.width, Screen.height, Screen.sleepTimeout) = (1280, 800, SleepTimeout.SystemSetting);
		// Everything after the scene name is a pad name: "1st_patch_LOD pad" gives one pad and so
		// isEditor false, while no pads leaves isEditor true.
		Input.pads = args.Skip(1).ToArray();
		(Application.isEditor, Engine.quit) = (Input.pads.Length == 0, false);
		(Engine.scenes["main_menu"], Engine.scenes["1st_patch_LOD"], Engine.scenes["walk"]) = (Menu, Run, Walk);
		// With no arguments FirstOrDefault gives null and the menu loads; a name that was not
		// registered throws from the scenes lookup in Engine.Load.
		Engine.Load(args.FirstOrDefault() ?? "main_menu");
	}

	public static void Do(string line)
	{
		// Runs of spaces are dropped, so a blank line gives no words and falls to the default
		// case.
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Numbers parse with a dot as the decimal mark whatever the machine's locale; a missing
		// argument throws.
		float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
		switch (a.FirstOrDefault())
		{
			// Frame clears the key set at its end, so the key counts as down, held and up in the
			// one frame that follows. The name must match a KeyCode member exactly.
			case "key": Input.keys.Add(Enum.Parse<KeyCode>(a[1])); break;
			case "click": Input.tap = new Vector3(F(1), F(2), 0); break;
			// Pitch first, then yaw; the setter wraps each into 0..360, so turn -20 0 reads back
			// as 340.
			case "turn": cam.eulerAngles = new Vector3(F(1), F(2), 0); break;
			// Runs one frame fewer than the rounded count, since the shared frame below adds the
			// last. For example, wait 1 gives 49 here plus 1, so 50 frames of 0.02 s. Wait 0.02
			// runs none here, and wait 0 still gets the one shared frame.
			case "wait": for (var n = Math.Round(F(1) / 0.02); n > 1; n--) Engine.Frame(); break;
			// Unknown commands run no frame and print nothing.
			default: return;
		}
		Engine.Frame();
		var r = runner;
		// GUI.drawn was refilled by this frame's OnGUI calls, so the line shows only what is on
		// screen now.
		var s = "gui: " + string.Join(" ", GUI.drawn);
		if (Engine.scene == "walk") s += $" | walker {Z("walker", 0)} {Z("walker", 1)} {Z("walker", 2)}";
		// A text or sprite that no script has set yet prints as empty, which makes an unstepped
		// HUD read "speed  | step ".
		if (Engine.scene == "1st_patch_LOD")
			s += $" | {r.dis_txt.text} {r.cal_txt.text} {r.time_txt.text} speed {r.speed_txt.text} | step {r.paon.sprite?.name}"
				+ $" pad {r.bt_status.sprite?.name} quit text {(r.quit_text.active ? "shown" : "hidden")} | z player {Z("player")}"
				+ $" chaser {Z("chaser")} at {chaser.speed} road {Z("road0")} {Z("road1")} fox {Z("ffox(Clone)")} {Z("bfox(Clone)")} elephant {Z("elephant")}";
		Console.WriteLine(s);
	}

	// One coordinate of the named object's position, or "-" when it is not in the scene.
	static string Z(string n, int axis = 2) =>
		Engine.objects.FirstOrDefault(o => o.name == n)?.transform.position is Vector3 p ? new[] { p.x, p.y, p.z }[axis].ToString("F1") : "-";

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so everything built here is
	/// part of the scene being loaded.
	/// </summary>
	static GameObject Obj(string n, float y = 0, float z = 0)
	{
		var g = new GameObject(n);
		g.transform.position = new Vector3(0, y, z);
		return g;
	}

	static GUIStyle Style(string n) => new() { name = n };
	static Sprite Sprite(string n) => new() { name = n };

	static void Menu()
	{
		cam = Obj("camera").transform;
		var g = Obj("menu");
		var m = g.AddComponent<menu>();
		(m.patti, m.quit_bg) = (new() { name = "patti", width = 1280, height = 143 }, new() { name = "quit_bg", width = 500, height = 300 });
		(m.loading_, m.play_btn, m.mgames, m.yes, m.no) = (Style("loading_"), Style("play_btn"), Style("mgames"), Style("yes"), Style("no"));
		// On the menu's own object, since GameObject.SendMessage only reaches components of that
		// object.
		g.AddComponent<Banner>();
	}

	static void Run()
	{
		var p = Obj("player", 1);
		var r = runner = p.AddComponent<lambi_lagataar_anim>();
		r.anim = p.AddComponent<Animation>();
		(r.idle, r.runn, r.slow) = (new() { name = "idle" }, new() { name = "run" }, new() { name = "slow" });
		// Each clip is registered under its own name before CrossFade, which enables only the
		// state with that name.
		foreach (var c in new[] { r.idle, r.runn, r.slow }) r.anim.AddClip(c, c.name);
		r.anim.CrossFade("idle");
		// The player's scripts reach it through Component.audio, which looks for an AudioSource on
		// the same object.
		p.AddComponent<AudioSource>();
		(r.run_fast, r.run_slow) = (new() { name = "run_fast" }, new() { name = "run_slow" });
		r.quit_text = Obj("quit_text");
		r.quit_text.SetActive(false);

		var rig = Obj("rig");
		// The rig, not a separate camera object, is what turn rotates.
		cam = rig.transform;
		rig.AddComponent<nikkah>().ref_obj = p;
		rig.AddComponent<clamp_angle>();
		var hud = Obj("hud");
		(r.time_txt, r.speed_txt, r.dis_txt, r.cal_txt) = (hud.AddComponent<Text>(), hud.AddComponent<Text>(), hud.AddComponent<Text>(), hud.AddComponent<Text>());
		(r.paon, r.bt_status) = (hud.AddComponent<Image>(), hud.AddComponent<Image>());
		(r.paon_on, r.paon_off, r.bt_on, r.bt_off) = (Sprite("paon_on"), Sprite("paon_off"), Sprite("bt_on"), Sprite("bt_off"));
		// Four texts and two images share the hud object; each AddComponent makes a separate
		// instance, so the fields do not alias.
		var h = hud.AddComponent<height_factor>();
		(h.banda, h.cameras) = (p, rig);

		var road = Obj("road").AddComponent<RoadInfinite>();
		(road.road_, road.inc_, road.cam_) = (new[] { Obj("road0"), Obj("road1", 0, 100) }, 100, rig);
		// Twenty behind the player at the same height; at speed 12 the tests see it at -8 after
		// one second.
		chaser = Obj("chaser", 1, -20).AddComponent<bhagne_wala_dushman>();
		(chaser.khilari, chaser.speed) = (p, 12);
		Obj("elephant", 0, 300).AddComponent<move_elephant>().speet = 0.1f;
		var birds = Obj("birds");
		birds.AddComponent<AudioSource>();
		// Added after the AudioSource so that Component.audio finds it on the same object.
		var b = birds.AddComponent<sound_delay>();
		(b.s, b.dela) = (new() { name = "birds" }, 5);
		var spawner = Obj("controller").AddComponent<controller>();
		(spawner.ffox, spawner.bfox) = (Fox("ffox", 200, false), Fox("bfox", -100, true));
	}

	// A prefab: built like the others, then kept out of the scene.
	static GameObject Fox(string n, float z, bool back)
	{
		var f = Obj(n, 0, z);
		f.AddComponent<Animator>();
		f.AddComponent<fox_speed>();
		var m = f.AddComponent<move_elephant>();
		(m.speet, m.back) = (0.2f, back);
		// Out of the object list, the prefab gets no Awake, Update or other calls. Instantiate
		// copies its components, field values included, into a scene object named with "(Clone)".
		Engine.objects.Remove(f);
		return f;
	}

	static void Walk()
	{
		var w = Obj("walker");
		var s = w.AddComponent<walk_simple>();
		(s.speed, s.btn_walk, s.btn_stop) = (2, Style("btn_walk"), Style("btn_stop"));
		cam = Obj("camera").transform;
		w.transform.kids.Add(cam);
	}
}
