/*
 * Shares the Level helpers with the arena tests and checks the title, the darkness and both
 * explorer worlds. Begin clears the engine, puts the scripts' statics back and lays a level out
 * with Program.LayOut. World first plays a title frame, so the kept MusicManager reaches the later
 * level. The tests then play key frames and Touch contacts and read positions, texts, the loaded
 * level and the music Stage parameter.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lays levels out with the start's own layout, on a fresh stand-in
static class Level {

	public static void Begin (string level) {
		Engine.Reset();
		// Statics outlive Engine.Reset, so each goes back to its starting value. LayOut is set
		// here because Main does not run in the tests.
		CharacterController.moraleMeter = 100;
		CharacterController.attackChoice = 1;
		ColorTheWorld.lightCount = 0;
		CutieAI.justAte = false;
		Engine.LayOut = Program.LayOut;
		Engine.Load(level);
	}

	// A world after the title, whose music manager has run a frame and is kept
	public static void World (string level) {
		Begin("title");
		Engine.Frame();
		Engine.Load(level);
	}

	public static float Stage () {
		// getParameter makes a parameter on first use, so one that was never set reads 0.
		return GameObject.Find("MusicManager").GetComponent<FMOD_StudioEventEmitter>().getParameter("Stage").value;
	}

	public static int Count (string name) {
		int count = 0;
		foreach (GameObject go in Engine.objects) {
			if (go.name == name) count++;
		}
		return count;
	}

	// A choice key, then Space on the next frame
	public static void Press (KeyCode choice) {
		// The choice key is newly down on the first frame. On the second frame only Space is held,
		// and it counts as newly down because it was not held just before.
		Engine.Frame(choice);
		Engine.Frame(KeyCode.Space);
	}

	public static void Near (Vector3 expected, Vector3 actual) {
		// Each axis must lie within 0.001 of the expected value.
		Assert.Equal(expected.x, actual.x, 0.001f);
		Assert.Equal(expected.y, actual.y, 0.001f);
		Assert.Equal(expected.z, actual.z, 0.001f);
	}
}

public class ExplorerTests {

	[Fact]
	public void SpaceOnTheTitleLoadsTheDarknessWithLightMusic () {
		Level.Begin("title");
		// The load happens at the end of this same frame, after the Updates.
		Engine.Frame(KeyCode.Space);
		Assert.Equal("welteria_scene1darkness", Engine.loadedLevel);
		Assert.True(GameObject.Find("MusicManager").GetComponent<FMOD_StudioEventEmitter>().playing);
		Assert.Equal(1f, Level.Stage());
	}

	[Fact]
	public void SpaceInTheDarknessLoadsTheGreyWorldAndKeepsTheMusic () {
		Level.Begin("title");
		Engine.Frame(KeyCode.Space);
		// The empty frame releases Space, so the next Space is newly down in the darkness.
		Engine.Frame();
		Engine.Frame(KeyCode.Space);
		Assert.Equal("welteria_greyworld", Engine.loadedLevel);
		Assert.NotNull(GameObject.Find("MusicManager"));
		Assert.Equal(2f, Level.Stage());
	}

	[Fact]
	public void TheExplorerWalksWithWasdAndShowsMorale () {
		Level.World("welteria_greyworld");
		Transform explorer = GameObject.Find("Player").transform;
		KeyCode[] keys = { KeyCode.W, KeyCode.A, KeyCode.S, KeyCode.D };
		Vector3[] moves = { Vector3.forward, Vector3.left, Vector3.back, Vector3.right };
		for (int i = 0; i < keys.Length; i++) {
			explorer.position = new Vector3(0f, 0f, 0f);
			for (int frame = 0; frame < 50; frame++) Engine.Frame(keys[i]);
			// 50 frames give 7.5: 0.15 a frame, or 7.5 a second.
			Level.Near(moves[i] * 7.5f, explorer.position);
		}
		Engine.Touch(explorer.gameObject, GameObject.Find("Wall"));
		// The wall touch moves the explorer from (7.5, 0, 0) by 0.15 along -z, one frame's walk.
		Level.Near(new Vector3(7.5f, 0f, -0.15f), explorer.position);
		Assert.Equal("Morale : 100", GameObject.Find("Morale").GetComponent<Text>().text);
	}

	[Fact]
	public void AttacksLeaveShotsThatTravelAndExpire () {
		Level.World("welteria_greyworld");
		Level.Press(KeyCode.Alpha2);
		Assert.Equal(1, Level.Count("WaterAttack(Clone)"));
		// Only the light shot counts towards lightCount.
		Assert.Equal(0, ColorTheWorld.lightCount);
		Level.Press(KeyCode.Alpha1);
		Assert.Equal(1, Level.Count("LightAttack(Clone)"));
		Assert.Equal(1, ColorTheWorld.lightCount);
		Level.Press(KeyCode.Alpha6);
		GameObject shot = GameObject.Find("DeathAttack(Clone)");
		Engine.Frame();
		// A frame after firing, the shot is 0.075 along z from the explorer at the origin.
		Level.Near(new Vector3(0f, 0f, 0.075f), shot.transform.position);
		for (int frame = 1; frame < 200; frame++) Engine.Frame();
		Assert.Contains(shot, Engine.objects);
		Engine.Frame();
		// The shot is still live after 200 frames and gone after the 201st.
		Assert.DoesNotContain(shot, Engine.objects);
	}

	[Fact]
	public void LightShotsRecolourGrassThenWaterThenLoadTheLushWorld () {
		Level.World("welteria_greyworld");
		Transform grass = GameObject.Find("Grass").transform;
		Transform water = GameObject.Find("Water").transform;
		Engine.Frame(KeyCode.Alpha1);
		for (int shot = 1; shot <= 13; shot++) {
			Assert.Equal("welteria_greyworld", Engine.loadedLevel);
			Engine.Frame(KeyCode.Space);
			// The empty frame makes each Space a fresh press. The 13th shot loads the lush world,
			// so no frame follows it.
			if (shot < 13) Engine.Frame();
			// Grass starts moving with the 4th light shot and water with the 10th.
			if (shot == 3) Assert.Equal(0f, grass.position.z);
			if (shot == 4) {
				Assert.True(grass.position.z > 0f);
				Assert.Equal(0f, water.position.z);
			}
			if (shot == 9) Assert.Equal(0f, water.position.z);
			if (shot == 10) Assert.True(water.position.z > 0f);
		}
		Assert.Equal("welteria_testWorld", Engine.loadedLevel);
		Assert.Equal(3f, Level.Stage());
		// Turned a little towards targets to their right, both keep that heading once there
		Level.World("welteria_greyworld");
		// Ten is past both points, the 4th and 10th shots above.
		ColorTheWorld.lightCount = 10;
		string[] names = { "Grass", "Water" };
		foreach (string name in names) {
			GameObject.Find(name + "Target").transform.position = GameObject.Find(name).transform.position + Vector3.right;
		}
		for (int frame = 0; frame < 60; frame++) Engine.Frame();
		foreach (string name in names) Assert.True(GameObject.Find(name).transform.forward.x > 0.01f);
	}

	[Fact]
	public void PlantingLeavesBushTreeAndAWalkingCutie () {
		Level.World("welteria_testWorld");
		GameObject.Find("Player").transform.position = new Vector3(3f, 0f, 4f);
		Level.Press(KeyCode.Alpha3);
		Level.Near(new Vector3(3f, 0f, 4f), GameObject.Find("berrybush(Clone)").transform.position);
		Level.Press(KeyCode.Alpha4);
		Level.Near(new Vector3(3f, 0f, 4f), GameObject.Find("pine_tree(Clone)").transform.position);
		Level.Press(KeyCode.Alpha5);
		Transform cutie = GameObject.Find("Cutie(Clone)").transform;
		Engine.Frame();
		// One frame after planting, the cutie has dropped 1.75 in y and moved 0.02 along z.
		Level.Near(new Vector3(3f, -1.75f, 4.02f), cutie.position);
		Engine.Frame();
		Assert.True(cutie.position.z > 4.02f);
	}

	[Fact]
	public void CutiesHungerEatAndDie () {
		Level.World("welteria_testWorld");
		GameObject cutie = GameObject.Find("Cutie");
		CutieAI ai = cutie.GetComponent<CutieAI>();
		Transform bar = GameObject.Find("HungerBar").transform;
		Text morale = GameObject.Find("Morale").GetComponent<Text>();
		Level.Press(KeyCode.Alpha3);
		Assert.Equal(0.9998f, ai.hunger, 0.00001f);
		Assert.Equal(0.9998f, bar.localScale.x, 0.00001f);
		GameObject food = GameObject.Find("berrybush(Clone)");
		Engine.Touch(cutie, food);
		// The meal adds 2 morale during the touch itself.
		Assert.Equal(102, CharacterController.moraleMeter);
		Engine.Frame();
		// 0.9998 + 0.05 - 0.0001 = 1.0497: the numbers fit a 0.05 meal less 0.0001 for the frame,
		// and the bar's x scale follows hunger.
		Assert.Equal(1.0497f, ai.hunger, 0.00001f);
		Assert.Equal(1.0497f, bar.localScale.x, 0.00001f);
		Assert.DoesNotContain(food, Engine.objects);
		Assert.Equal("Morale : 102", morale.text);
		Level.Press(KeyCode.Alpha6);
		Engine.Touch(cutie, GameObject.Find("DeathAttack(Clone)"));
		Engine.Frame();
		Assert.DoesNotContain(cutie, Engine.objects);
		// Killing the cutie with the death shot costs 10 morale, from 102 to 92.
		Assert.Equal("Morale : 92", morale.text);
		Level.Press(KeyCode.Alpha5);
		GameObject starving = GameObject.Find("Cutie(Clone)");
		starving.GetComponent<CutieAI>().hunger = 0.0001f;
		// With hunger at 0.0001, one frame is enough for the cutie to die, costing another 10
		// morale, from 92 to 82.
		Engine.Frame();
		Assert.DoesNotContain(starving, Engine.objects);
		Assert.Equal(82, CharacterController.moraleMeter);
	}

	[Fact]
	public void PLoadsTheCredits () {
		Level.World("welteria_greyworld");
		Engine.Frame(KeyCode.P);
		Assert.Equal("welteria_credits", Engine.loadedLevel);
		// The credits level has no layout, so only the kept MusicManager remains.
		Assert.Equal("MusicManager", Assert.Single(Engine.objects).name);
	}
}
