// The start: does the host's part on the engine stand-in. It lays out each level, plays a frame for
// each line of standard input and shows what the scripts did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the arena level through its scripts' public fields. Each test lays out a fresh arena with
/// the start's layout through Level.Begin and runs one frame so every script has started. It then
/// plays key frames and Engine.Touch contacts and checks positions, clone counts, scores, health
/// and the evolution stage. Clones are counted by name, since Instantiate names each copy with
/// "(Clone)" and prefabs are out of the level.
/// </summary>
public static class Program {

	/// <summary>
	/// Engine.Load calls LayOut, so the layout must be handed over first. The level is the first
	/// argument or the title, and lines are played until ReadLine gives null at the end of input.
	/// </summary>
	public static void Main (string[] args) {
		Engine.LayOut = LayOut;
		Engine.Load(args.Length > 0 ? args[0] : "title");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Play(line);
		}
	}

	// Lays a level out as its scene would; a level with no layout here loads empty
	public static void LayOut (string level) {
		// The names are checked in turn with no else, so a name matching none lays nothing out and
		// the level holds only objects kept from before.
		if (level == "title") {
			GameObject music = Make("MusicManager", "Untagged", 0f, 0f);
			// The emitter goes on first, so it is already there when AddComponent calls
			// MusicManager's Awake.
			music.AddComponent<FMOD_StudioEventEmitter>();
			music.AddComponent<MusicManager>();
			Make("TitleScreen", "Untagged", 0f, 0f).AddComponent<ToNextScreen>();
		}
		if (level == "welteria_scene1darkness") {
			Make("DarknessScreen", "Untagged", 0f, 0f).AddComponent<ToGreyScreen>();
		}
		if (level == "welteria_greyworld") {
			Explorer();
			ColorTheWorld grass = Make("Grass", "Untagged", 10f, 0f).AddComponent<ColorTheWorld>();
			grass.target = Make("GrassTarget", "Untagged", 10f, 20f).transform;
			grass.speed = 2f;
			ColorTheWorld2 water = Make("Water", "Untagged", -10f, 0f).AddComponent<ColorTheWorld2>();
			water.target = Make("WaterTarget", "Untagged", -10f, 20f).transform;
			water.speed = 2f;
			Make("LushGate", "Untagged", 0f, 0f).AddComponent<toLushScreen>();
			Make("CreditsGate", "Untagged", 0f, 0f).AddComponent<toCredits>();
			Make("Wall", "InnerWall", 0f, 30f);
		}
		if (level == "welteria_testWorld") {
			Explorer();
			Make("Cutie", "Untagged", 5f, 5f).AddComponent<CutieAI>();
			Make("HungerBar", "Untagged", 0f, 0f).AddComponent<hungerbar>();
			Make("CreditsGate", "Untagged", 0f, 0f).AddComponent<toCredits>();
		}
		if (level == "arena") {
			GameObject playerObject = Make("Player", "Player", 0f, 0f);
			Player player = playerObject.AddComponent<Player>();
			playerObject.AddComponent<Renderer>();
			player.total = Make("TotalScore", "Untagged", 0f, 0f).AddComponent<TextMesh>();
			player.firetotal = Make("FireScore", "Untagged", 0f, 0f).AddComponent<TextMesh>();
			player.hailtotal = Make("HailScore", "Untagged", 0f, 0f).AddComponent<TextMesh>();
			player.lightningtotal = Make("LightningScore", "Untagged", 0f, 0f).AddComponent<TextMesh>();
			player.healthtotal = Make("Health", "Untagged", 0f, 0f).AddComponent<TextMesh>();
			player.TotalScoreNumber = player.total.gameObject;
			// These prefabs and their scripts point at each other and at the live player. A
			// clone's scripts are shallow copies, so every enemy clone keeps these references.
			// Scripts added after Prefab never join the engine's update list, though their Awake
			// still runs, so only the clones start and update.
			player.Enemy = Prefab("Enemy", "Enemy");
			player.EnemyAttack = Prefab("EnemyAttack", "Enemy");
			Enemy enemy = player.Enemy.AddComponent<Enemy>();
			enemy.Player = playerObject;
			enemy.EnemyAttack = player.EnemyAttack;
			player.EnemyAttack.AddComponent<EnemyAttack>().Enemy = player.Enemy;
			player.FireArrow = Prefab("FireArrow", "FireArrow");
			player.HailBall = Prefab("HailBall", "HailBall");
			player.LightningSword = Prefab("LightningSword", "LightningSword");
			player.FireExplosion = Prefab("FireExplosion", "FireExplosion");
			player.SnowBlast = Prefab("SnowBlast", "SnowBlast");
			player.Icicle = Prefab("Icicle", "Icicle");
			player.StaticSweep = Prefab("StaticSweep", "StaticSweep");
			player.ThunderSmash = Prefab("ThunderSmash", "ThunderSmash");
			GUIPointer pointer = Make("Pointer", "Untagged", 0f, 0f).AddComponent<GUIPointer>();
			// The spots lie 10 apart along x at z -10, and the tests expect the pointer on Spot1
			// to Spot3 after keys 1 to 3.
			pointer.spot1 = Make("Spot1", "Untagged", -10f, -10f).transform;
			pointer.spot2 = Make("Spot2", "Untagged", 0f, -10f).transform;
			pointer.spot3 = Make("Spot3", "Untagged", 10f, -10f).transform;
			Make("Wall", "InnerWall", 0f, 100f);
			Make("OuterWall", "OuterWall", 0f, 1500f);
		}
	}

	// The explorer of both worlds, with its morale label and the prefabs it fires and plants
	static void Explorer () {
		GameObject explorer = Make("Player", "Player", 0f, 0f);
		CharacterController controller = explorer.AddComponent<CharacterController>();
		CameraRotate attacks = explorer.AddComponent<CameraRotate>();
		spawnDrop planting = explorer.AddComponent<spawnDrop>();
		controller.morale = Make("Morale", "Untagged", 0f, 0f);
		controller.morale.AddComponent<Text>();
		attacks.LightAttack = Shot("LightAttack");
		attacks.WaterAttack = Shot("WaterAttack");
		attacks.DeathAttack = Shot("DeathAttack");
		controller.LightAttack = attacks.LightAttack;
		planting.berrybush = Prefab("berrybush", "Food");
		planting.pine_tree = Prefab("pine_tree", "Untagged");
		planting.Cutie = Prefab("Cutie", "Untagged");
		// As with the enemy, this CutieAI runs only on clones; the Cutie laid out in the test
		// world runs its own.
		planting.Cutie.AddComponent<CutieAI>();
	}

	/// <summary>
	/// Each made object gets a Collider, which Touch hands to the other object's OnTriggerEnter,
	/// and a position with y 0.
	/// </summary>
	static GameObject Make (string name, string tag, float x, float z) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, 0f, z);
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject Prefab (string name, string tag) {
		// The constructor puts the object in the level, so Engine.Prefab takes it straight out
		// again; Find and touch lines then never reach it.
		return Engine.Prefab(Make(name, tag, 0f, 0f));
	}

	// A shot prefab, tagged with its name
	static GameObject Shot (string name) {
		GameObject shot = Prefab(name, name);
		shot.AddComponent<AttackSpawn>();
		return shot;
	}

	// One line: "show", "touch NAME NAME", or the keys held for a frame, "Nx" repeating it N times
	static void Play (string line) {
		// RemoveEmptyEntries drops repeated spaces. An empty line gives no words and plays one
		// frame with nothing held.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 1 && words[0] == "show") {
			Show();
			return;
		}
		if (words.Length == 3 && words[0] == "touch") {
			GameObject a = GameObject.Find(words[1]);
			GameObject b = GameObject.Find(words[2]);
			// If both names are missing, only the first is reported.
			if (a == null || b == null) Console.WriteLine("no live " + (a == null ? words[1] : words[2]));
			else Engine.Touch(a, b);
			return;
		}
		int times = 1;
		int first = 0;
		int count;
		// "30x W" trims to "30" and holds W for 30 frames, with the keys starting at the second
		// word. "0x" plays no frame. A lone "x" trims to an empty string, fails to parse and is
		// reported as an unknown key.
		if (words.Length > 0 && words[0].EndsWith("x") && int.TryParse(words[0].TrimEnd('x'), out count)) {
			times = count;
			first = 1;
		}
		List<KeyCode> held = new List<KeyCode>();
		float mouse = 0f;
		for (int i = first; i < words.Length; i++) {
			KeyCode key;
			// "mouse:1" sets the mouse X axis for these frames and is read with the invariant
			// culture. Key names must match the KeyCode names in case.
			if (words[i].StartsWith("mouse:")) mouse = float.Parse(words[i].Substring(6), CultureInfo.InvariantCulture);
			else if (Enum.TryParse(words[i], out key)) held.Add(key);
			else Console.WriteLine("unknown key " + words[i]);
		}
		// The same keys are held in each repeat, so GetKeyDown is true only in the first, after
		// which lastKeys equals keys.
		for (int i = 0; i < times; i++) {
			Engine.Frame(mouse, held.ToArray());
		}
	}

	static void Show () {
		Console.WriteLine("level: " + Engine.loadedLevel);
		GameObject music = GameObject.Find("MusicManager");
		// getParameter makes a parameter not yet set with the value 0, so 0 is printed before any
		// stage is set.
		if (music != null) Console.WriteLine("music stage: " + Number(music.GetComponent<FMOD_StudioEventEmitter>().getParameter("Stage").value));
		foreach (GameObject go in Engine.objects) {
			Vector3 p = go.transform.position;
			string shown = go.name + " [" + go.tag + "] at (" + Number(p.x) + ", " + Number(p.y) + ", " + Number(p.z) + ") scale " + Number(go.transform.localScale.x);
			Text text = go.GetComponent<Text>();
			TextMesh textMesh = go.GetComponent<TextMesh>();
			if (text != null) shown += " text \"" + text.text + "\"";
			if (textMesh != null) shown += " text \"" + textMesh.text + "\"";
			Renderer renderer = go.GetComponent<Renderer>();
			if (renderer != null) {
				Color c = renderer.material.color;
				shown += " colour (" + Number(c.r) + ", " + Number(c.g) + ", " + Number(c.b) + ")";
			}
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				// DeclaredOnly leaves out inherited fields. Static adds the shared statics, which
				// are printed again for every script of that type.
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)) {
					Type type = field.FieldType;
					if (type != typeof(int) && type != typeof(float) && type != typeof(bool) && type != typeof(string)) continue;
					object value = field.GetValue(script);
					shown += " " + script.GetType().Name + "." + field.Name + "=" + (value is float ? Number((float)value) : value);
				}
			}
			Console.WriteLine(shown);
		}
	}

	static string Number (float f) {
		// At most four decimals, trailing zeros dropped, and always a dot: 7.5 gives "7.5", 2
		// gives "2", and 0.99984 gives "0.9998".
		return f.ToString("0.####", CultureInfo.InvariantCulture);
	}
}
