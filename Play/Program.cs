// The start: does the host's part of the Unity engine. It builds the game's scenes out of its scripts,
// with blank placeholder textures (a name and a size) and named clips, and runs frames on typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	static readonly string[] fruits = { "apple", "banana", "cherry", "grape", "lemon", "mango", "orange", "peach", "pear", "plum", "strawberry" };

	public static void Main(string[] args)
	{
		// With no argument the game opens on the MainMenu scene.
		Open(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		// ReadLine gives null at end of input, so the host runs until its input closes.
		while((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Open(string scene)
	{
		// LoadLevel only records the scene name; the Frame that follows calls Engine.Build to make
		// it, so Build must be set first.
		Engine.Build = Build;
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	public static void Command(string line)
	{
		var words = line.Split(' ');
		// Each word after the first is parsed as an invariant-culture float, so a non-number
		// throws, and a command given too few numbers throws when it indexes n; an unknown command
		// does nothing.
		var n = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
		switch(words[0])
		{
			case "click":
				// The click lasts one frame: Frame clears GUI.click after the first OnGUI pass,
				// and a button that takes it clears it sooner.
				GUI.click = new Vector2(n[0], n[1]);
				Engine.Frame();
				break;
			case "touch":
				Input.touches.Add(new Touch { position = new Vector2(n[0], n[1]) });
				Engine.Frame();
				break;
			case "tilt":
				// Tilt runs no frame and stays in force until the next tilt command.
				Input.acceleration = new Vector3(n[0], 0, 0);
				break;
			case "wait":
				// Each frame advances 0.02 s at timeScale 1, so "wait 1" runs 50 frames and "wait
				// 0.5" runs 25.
				for(int i = 0; i < Math.Round(n[0] / 0.02f); i++)
					Engine.Frame();
				break;
			case "look":
				Engine.Look();
				break;
		}
	}

	static Texture2D Texture(string name, int width = 100, int height = 100) => new Texture2D(width, height) { name = name };

	static AudioClip Clip(string name) => new AudioClip { name = name };

	// A falling prefab: not part of the running scene.
	static Transform Prefab(string name, string tag)
	{
		// The GameObject constructor adds every object to Engine.objects; without this removal the
		// prefab would fall and run its scripts like any scene object.
		var prefab = new GameObject(name) { tag = tag };
		Engine.objects.Remove(prefab);
		prefab.AddComponent<Rigidbody>();
		// Half the default size: against the basket trigger's size 1 the reach is (0.5 + 1) / 2 =
		// 0.75.
		prefab.AddComponent<Collider>().size = 0.5f;
		prefab.AddComponent<FruitScript>();
		// Every prefab, bomb included, carries both scripts.
		prefab.AddComponent<EggScript>();
		return prefab.transform;
	}

	static void Build(string scene)
	{
		// A scene name matching none of these branches builds nothing, leaving an empty scene.
		if(scene == "MainMenu")
		{
			new GameObject("BG").AddComponent<GUITexture>();
			var menu = new GameObject("Menu").AddComponent<MainMenu>();
			menu.play = Texture("play", 145, 145);
			menu.help = Texture("help", 145, 145);
			menu.exit = Texture("exit", 145, 145);
			menu.fruits = fruits.Select(f => Texture(f)).ToArray();
			menu.stone = Texture("stone");
			menu.basket1 = Texture("basket");
			menu.back_back = Texture("back_back", 175, 175);
			menu.BG = Texture("BG", 1024, 768);
			menu.button_click = Clip("button_click");
		}
		else if(scene == "Settings")
		{
			var settings = new GameObject("Settings").AddComponent<ChangeValue>();
			settings.bg = Texture("bg", 1024, 768);
			settings.back = Texture("back");
			settings.done = Texture("done");
			settings.plus = Texture("plus", 80, 80);
			settings.minus = Texture("minus", 80, 80);
			settings.tilt = Texture("tilt", 160, 70);
			settings.touch = Texture("touch", 210, 70);
			settings.on = Texture("on", 150, 100);
			settings.off = Texture("off", 150, 100);
			settings.button_click = Clip("button_click");
		}
		else if(scene == "CollectFruits")
		{
			var camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<GUIScript>();
			var spawner = new GameObject("Spawner");
			spawner.transform.position = new Vector3(0, 5, 0);
			var spawn = spawner.AddComponent<SpawnerScript>();
			// Twelve prefabs: indices 0 to 10 are the fruits in list order, and index 11 is the
			// "fruit basket" tagged "basket".
			spawn.eggPrefab = fruits.Select(f => Prefab(f, "Untagged")).Append(Prefab("fruit basket", "basket")).ToArray();
			// Tagged "stone", the tag EggScript leaves out of the missed count.
			spawn.bomb = Prefab("bomb", "stone");
			spawn.excel = Clip("excel");
			spawner.AddComponent<GameOver>();
			var bucket = new GameObject("Bucket");
			bucket.transform.position = new Vector3(0, -3, 0);
			bucket.AddComponent<PlayerScript>();
			bucket.AddComponent<TouchDrag>().obj = bucket;
			var trigger = new GameObject("EggCollider");
			// With a parent, Transform.position adds the parent's position; the trigger's local
			// position stays zero, so it always sits where the bucket is.
			trigger.transform.parent = bucket.transform;
			// Frame raises OnTriggerEnter only from trigger colliders, so catches are seen by this
			// object's EggCollider script.
			trigger.AddComponent<Collider>().isTrigger = true;
			var catcher = trigger.AddComponent<EggCollider>();
			catcher.normal_fruit = Clip("normal_fruit");
			catcher.fruit_basket = Clip("fruit_basket");
			catcher.stone_sound = Clip("stone_sound");
			// Its Animation.Play prints "animation Bucket_Ani", which the tests look for.
			new GameObject("Bucket_Ani").AddComponent<Animation>();
		}
		else if(scene == "Loser")
		{
			var loser = new GameObject("Loser").AddComponent<Loser>();
			loser.bg = Texture("bg", 1024, 768);
			loser.mainm = Texture("mainm", 200, 60);
			loser.again = Texture("again", 200, 60);
			loser.scoreb = Texture("scoreb", 200, 60);
			loser.uloose = Texture("uloose", 700, 80);
			loser.button_click = Clip("button_click");
		}
	}
}
