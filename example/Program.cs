// The start: plays Unity's part for the game's scripts. It builds each scene's objects and fills the
// scripts' lists (what Unity's scene files do), runs the frames and passes the player's taps on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tap handlers keyed by object name. Load clears them before each scene is built, because the
/// delegates point at the scripts of the scene being replaced, and each Build method then fills
/// them again.
/// </summary>
public static class Program
{
	static Dictionary<string, Action> buttons = new Dictionary<string, Action>();

	/// <summary>
	/// Runs before Program is first used, including when tests call Command without Main, so Engine
	/// has its scene loader from the first load on.
	/// </summary>
	static Program()
	{
		Engine.loader = Load;
	}

	static void Main()
	{
		// This load, like any other, takes effect only at the end of the frame that Command then
		// runs.
		Command("load Scene1");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	// load SCENE, tap NAME, wait SECONDS or show.
	public static void Command(string line)
	{
		// RemoveEmptyEntries lets repeated spaces pass. A blank line leaves words empty, so the
		// switch gets "" and nothing happens, as for any unknown command.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "load":
				Application.LoadLevel(arg);
				// LoadLevel only records the name. Run(0.02f) rounds to one frame, and at the end
				// of that frame Engine clears the old objects, calls Load and runs the new
				// scripts' Awake and Start.
				Engine.Run(0.02f);
				break;
			case "tap":
				Tap(arg);
				Engine.Run(0.02f);
				break;
			case "wait":
				// Run rounds seconds / 0.02 to whole frames, so "wait 0.9" runs 45 frames, or 0.9
				// s of game time.
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "show":
				foreach (GameObject g in Engine.objects.Where(g => g.activeSelf))
				{
					Console.WriteLine(Describe(g));
				}
				break;
		}
	}

	/// <summary>
	/// Find sees only active objects, so a hidden object reports "no NAME". A registered button
	/// goes first, but only while its Button is enabled. Otherwise the object gets OnMouseDown if
	/// its collider is on, and a tap on anything else does nothing.
	/// </summary>
	static void Tap(string name)
	{
		GameObject g = GameObject.Find(name);
		if (!g)
		{
			Console.WriteLine("no " + name);
		}
		else if (buttons.ContainsKey(name) && g.GetComponent<Button>().enabled)
		{
			buttons[name]();
		}
		else if (g.GetComponent<BoxCollider>().enabled)
		{
			g.SendMessage("OnMouseDown");
		}
	}

	static string Describe(GameObject g)
	{
		// Every object made by Obj carries each component looked up below, so none of these
		// lookups gives null for them.
		string line = g.name;
		SpriteRenderer renderer = g.GetComponent<SpriteRenderer>();
		if (renderer.enabled)
		{
			line += " sprite=" + renderer.sprite.name;
		}
		Vector2 p = g.transform.localPosition;
		// A zero position is left out, so only moved objects show coordinates. Invariant keeps a
		// dot as the decimal mark.
		if (p.x != 0 || p.y != 0)
		{
			line += FormattableString.Invariant($" ({p.x}, {p.y})");
		}
		if (g.GetComponent<AudioSource>().isPlaying)
		{
			line += " sound";
		}
		if (g.GetComponent<ParticleSystem>().isPlaying)
		{
			line += " particles";
		}
		if (g.GetComponent<Animator>().enabled)
		{
			line += " animating";
		}
		return line;
	}

	static void Load(string scene)
	{
		Console.WriteLine(scene);
		buttons.Clear();
		// A name with no case builds nothing and leaves the scene empty, since Engine has already
		// cleared the objects.
		switch (scene)
		{
			case "Scene1":
				BuildScene1();
				break;
			case "Scene2":
				BuildScene2();
				break;
			case "Scene3":
				BuildScene3();
				break;
			case "Scene4":
				BuildScene4();
				break;
			case "Scene5":
				BuildScene5();
				break;
		}
	}

	static void BuildScene1()
	{
		Scene1 script = Obj("Scene1").AddComponent<Scene1>();
		// Renames only the script component. Its object keeps the name Scene1, which Find and show
		// use.
		script.name = "Scene2";
		// Objs("listofthings", 8, 1) makes listofthings0 to listofthings7, with listofthings1
		// inactive.
		script.listofthings = Objs("listofthings", 8, 1);
		script.listofchar = Objs("listofchar", 2);
		script.listofcake_sp = Sprites("cake", 5);
		buttons["listofthings3"] = script.bubble_click;
	}

	static void BuildScene2()
	{
		Scene2 script = Obj("Scene2").AddComponent<Scene2>();
		// Twenty-two objects, listofthing0 to listofthing21, seven of them inactive. Indexes 8, 9
		// and 13 then lose only their sprite renderer and stay active.
		script.listofthing = Objs("listofthing", 22, 1, 2, 3, 5, 18, 20, 21);
		Off<SpriteRenderer>(script.listofthing, 8, 9, 13);
		script.listofbtn = Objs("listofbtn", 2, 1);
		script.listofchar = Objs("listofchar", 2);
		script.listofchar1 = Objs("listofchar1", 2);
		// Each of the fourteen items counts into TriggerScript.val once, because its first tap
		// turns its collider off.
		foreach (GameObject item in Objs("item", 14))
		{
			item.AddComponent<TriggerScript>();
		}
		buttons["listofbtn0"] = script.machine_closefun;
		buttons["listofbtn1"] = script.machine_openfun;
		Next(script.listofthing[10], "Scene4");
	}

	static void BuildScene3()
	{
		Scene3 script = Obj("Scene3").AddComponent<Scene3>();
		script.listofthings = Objs("listofthings", 14, 1);
		Off<Button>(script.listofthings, 0);
		Off<SpriteRenderer>(script.listofthings, 7);
		script.listofthings[10].GetComponent<AudioSource>().Play();
		script.listofwheel = Objs("listofwheel", 2).Select(g => g.GetComponent<Animator>()).ToList();
		script.listofcakebase = Sprites("base", 5);
		script.listofcakeshape = Sprites("shape", 5);
		buttons["listofthings0"] = script.machineon_fun;
		buttons["listofthings1"] = script.machineoff_fun;
		Next(script.listofthings[12], "Scene5");
	}

	static void BuildScene4()
	{
		Scene4 scene = Obj("Scene4").AddComponent<Scene4>();
		scene.listofthing = Objs("listofthing", 4);
		// Renamed so the tray is found as fruitesObj, while index 3 keeps its own name and is
		// keyed as listofthing3.
		scene.listofthing[0].name = "fruitesObj";
		Next(scene.listofthing[3], "Scene3");
		s4btn script = Obj("s4btn").AddComponent<s4btn>();
		script.fruitebtn = Obj("fruitebtn");
		script.fruiteObj = Obj("fruiteObj", false);
		buttons["fruitebtn"] = script.fruite_btn;
		for (int i = 0; i < 3; i++)
		{
			// A copy for each pass is needed, because lambdas capturing i itself would all share
			// one variable and call btn_fun(3).
			int fruit = i;
			buttons[Obj("fruit" + i).name] = () =>
			{
				// Taps on fruit0 to fruit2 do nothing while the fruiteObj panel is hidden, as it
				// is at first.
				if (script.fruiteObj.activeSelf)
				{
					script.btn_fun(fruit);
				}
			};
		}
		script.listofbc_false = Objs("listofbc_false", 6);
		foreach (GameObject step in script.listofbc_false)
		{
			step.AddComponent<TriggerScript>();
		}
		script.listofbc_true = Objs("listofbc_true", 3);
		// All three fruit slots start with their renderer and collider off.
		Off<SpriteRenderer>(script.listofbc_true, 0, 1, 2);
		Off<BoxCollider>(script.listofbc_true, 0, 1, 2);
		foreach (GameObject fruit in script.listofbc_true)
		{
			// Added disabled so the pulse does not run yet. Awake still runs and records the scale
			// that Update pulses around.
			fruit.AddComponent<Scale_script>().enabled = false;
			script.listoffruite_sp.Add(fruit.GetComponent<SpriteRenderer>());
		}
		script.listoffruite_par = Objs("listoffruite_par", 3).Select(g => g.GetComponent<ParticleSystem>()).ToList();
		script.listoffruite_texture = Sprites("fruit", 3);
		script.listofsp0 = Sprites("sp0fruit", 3);
		script.listofsp1 = Sprites("sp1fruit", 3);
		script.listofsp2 = Sprites("sp2fruit", 3);
		script.listofthings = Objs("listofthings", 5);
	}

	static void BuildScene5()
	{
		Scene5 script = Obj("Scene5").AddComponent<Scene5>();
		script.listofthings = Objs("listofthings", 20, 2, 9);
		Off<SpriteRenderer>(script.listofthings, 11, 13);
		Off<BoxCollider>(script.listofthings, 4);
		script.listofbody = Sprites("body", 5);
		script.listofmix0 = Sprites("mix0_", 5);
		script.listofmix1 = Sprites("mix1_", 5);
		script.listofmix2 = Sprites("mix2_", 5);
		buttons["listofthings1"] = script.door_onbtn;
		buttons["listofthings0"] = script.door_offbtn;
		buttons["listofthings6"] = script.machine_onbtn;
		buttons["listofthings7"] = script.machine_offbtn;
		Next(script.listofthings[19], "Scene1");
	}

	// A plain object: its sprite is a blank placeholder named after it; the Animator starts off.
	static GameObject Obj(string name, bool shown = true)
	{
		GameObject g = new GameObject(name);
		// Every object gets one of each component, so callers can switch any of them without null
		// checks. The sprite is named after the object.
		g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		g.AddComponent<AudioSource>();
		g.AddComponent<ParticleSystem>();
		g.AddComponent<Animator>().enabled = false;
		g.AddComponent<BoxCollider>();
		g.AddComponent<Button>();
		g.SetActive(shown);
		return g;
	}

	static List<GameObject> Objs(string list, int count, params int[] hidden)
	{
		// Names are list plus index, and an index listed in hidden makes that object start
		// inactive. Hidden indexes at or above count match nothing.
		return Enumerable.Range(0, count).Select(i => Obj(list + i, !hidden.Contains(i))).ToList();
	}

	static List<Sprite> Sprites(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToList();
	}

	static void Off<T>(List<GameObject> list, params int[] indexes) where T : Behaviour
	{
		// Each index must be below the list's length or the list throws. Only the component of
		// type T goes off, and the object stays active.
		foreach (int i in indexes)
		{
			list[i].GetComponent<T>().enabled = false;
		}
	}

	static void Next(GameObject button, string scene)
	{
		nxt_btn next = button.AddComponent<nxt_btn>();
		next.scene_name = scene;
		// The handler is keyed by the object's name at this moment.
		buttons[button.name] = next.nxt_fun;
	}
}
