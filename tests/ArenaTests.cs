/*
 * Tests the arena: kills come from touching an enemy clone with a weapon clone and letting frames
 * pass for its removal and its replacement.
 */
using UnityEngine;
using Xunit;

public class ArenaTests {

	Player player;

	/// <summary>
	/// xUnit makes a new instance per test, so each test starts a fresh arena. After the one frame,
	/// five enemy clones are live.
	/// </summary>
	public ArenaTests () {
		Level.Begin("arena");
		Engine.Frame();
		player = GameObject.Find("Player").GetComponent<Player>();
	}

	// Five hits with a fire arrow, then the frames for the death and the respawn
	void KillWithFireArrow () {
		// Destroy only queues objects until the frame ends, so the same enemy and arrow are found
		// for all five touches.
		GameObject enemy = GameObject.Find("Enemy(Clone)");
		for (int hit = 0; hit < 5; hit++) Engine.Touch(enemy, GameObject.Find("FireArrow(Clone)"));
		Engine.Frame();
		Engine.Frame();
	}

	[Fact]
	public void TheArenaStartsAndThePlayerMovesTurnsAndIsChased () {
		Assert.Equal(5, Level.Count("Enemy(Clone)"));
		Assert.Equal(100, player.playerHealth);
		Assert.Equal("Blob", player.evoStage);
		Assert.False(Screen.showCursor);
		// One W frame moves the player 4 along z. 30 frames of mouse 1 turn forward from +z to +x,
		// 3 degrees a frame. The wall touch then moves the player 4 back along that forward, to x
		// -4.
		Engine.Frame(KeyCode.W);
		Level.Near(new Vector3(0f, 0f, 4f), player.transform.position);
		for (int frame = 0; frame < 30; frame++) Engine.Frame(1f);
		Level.Near(new Vector3(1f, 0f, 0f), player.transform.forward);
		Engine.Touch(player.gameObject, GameObject.Find("Wall"));
		Level.Near(new Vector3(-4f, 0f, 4f), player.transform.position);
		Transform enemy = GameObject.Find("Enemy(Clone)").transform;
		enemy.position = new Vector3(-4f, 0f, -96f);
		enemy.rotation = Quaternion.identity;
		// 50 frames carry the enemy 10 along z: 0.2 a frame, or 10 a second at 0.02 s.
		for (int frame = 0; frame < 50; frame++) Engine.Frame();
		Level.Near(new Vector3(-4f, 0f, -86f), enemy.position);
	}

	[Fact]
	public void SpaceFiresTheBlobWeaponsAndThePointerFollows () {
		Transform pointer = GameObject.Find("Pointer").transform;
		Level.Press(KeyCode.Alpha1);
		Assert.Equal(1, Level.Count("FireArrow(Clone)"));
		Level.Near(GameObject.Find("Spot1").transform.position, pointer.position);
		Level.Press(KeyCode.Alpha2);
		Assert.Equal(1, Level.Count("HailBall(Clone)"));
		Level.Near(GameObject.Find("Spot2").transform.position, pointer.position);
		Level.Press(KeyCode.Alpha3);
		Level.Near(new Vector3(10f, 25f, 50f), GameObject.Find("LightningSword(Clone)").transform.position);
		Level.Near(GameObject.Find("Spot3").transform.position, pointer.position);
	}

	[Fact]
	public void FiveFireArrowsKillAnEnemyThatScoresAndRespawns () {
		// Space alone fires the fire arrow that KillWithFireArrow touches the enemy with.
		Engine.Frame(KeyCode.Space);
		KillWithFireArrow();
		Assert.Equal(1, player.fireArrowScore);
		Assert.Equal(1, player.totalScore);
		Assert.Equal("1", player.total.text);
		Assert.Equal("1", player.firetotal.text);
		Assert.Equal(5, Level.Count("Enemy(Clone)"));
	}

	[Fact]
	public void TwentyFireArrowKillsMakeARedArcherWithThreeArrows () {
		Engine.Frame(KeyCode.Space);
		for (int kill = 0; kill < 20; kill++) KillWithFireArrow();
		Assert.Equal("RedArcher", player.evoStage);
		Assert.Equal(Color.red, player.renderer.material.color);
		Level.Press(KeyCode.Alpha2);
		// Four arrows: the one from the opening Space plus the three that a RedArcher's second key
		// fires, as the last test also counts.
		Assert.Equal(4, Level.Count("FireArrow(Clone)"));
	}

	[Fact]
	public void EnemiesAttackOnceATouchUntilTheGameIsOver () {
		GameObject enemy = GameObject.Find("Enemy(Clone)");
		GameObject rock = new GameObject("Rock");
		rock.tag = "Collidable";
		rock.AddComponent<Collider>();
		GameObject[] stoppers = { player.gameObject, GameObject.Find("OuterWall"), rock };
		foreach (GameObject stopper in stoppers) {
			int health = player.playerHealth;
			// Each touch costs 10 health. A frame later it leaves one EnemyAttack clone, which
			// then moves 1 a frame (50 a second) and is gone in the frame after it touches the
			// stopper.
			Engine.Touch(player.gameObject, enemy);
			Assert.Equal(health - 10, player.playerHealth);
			Engine.Frame();
			GameObject shot = GameObject.Find("EnemyAttack(Clone)");
			Vector3 from = shot.transform.position;
			Engine.Frame();
			Assert.Equal(1, Level.Count("EnemyAttack(Clone)"));
			Level.Near(from + shot.transform.forward * 50f * Time.deltaTime, shot.transform.position);
			Engine.Touch(shot, stopper);
			Engine.Frame();
			Assert.DoesNotContain(shot, Engine.objects);
		}
		// Two touches in one step take the last 10 health below zero
		while (player.playerHealth > 10) Engine.Touch(player.gameObject, enemy);
		Engine.Touch(player.gameObject, enemy);
		Engine.Touch(player.gameObject, enemy);
		Engine.Frame();
		// GameoverScreen has no layout and nothing in the arena was kept, so no object is left.
		Assert.Equal("GameoverScreen", Engine.loadedLevel);
		Assert.Empty(Engine.objects);
	}

	[Fact]
	public void EachWeaponTagDoesItsDamageAndScoresUnderItsBaseWeapon () {
		string[] tags = { "FireArrow", "FireExplosion", "HailBall", "SnowBlast", "Icicle", "LightningSword", "StaticSweep", "ThunderSmash" };
		int[] damages = { 10, 50, 10, 10, 50, 20, 10, 50 };
		string[] bases = { "FireArrow", "FireArrow", "HailBall", "HailBall", "HailBall", "LightningSword", "LightningSword", "LightningSword" };
		Enemy enemy = GameObject.Find("Enemy(Clone)").GetComponent<Enemy>();
		for (int i = 0; i < tags.Length; i++) {
			// The tags match Player's prefab field names, so reflection fetches each prefab.
			// Health is reset to 100 so each damage shows alone.
			GameObject weapon = (GameObject)Object.Instantiate((GameObject)typeof(Player).GetField(tags[i]).GetValue(player), new Vector3(), Quaternion.identity);
			enemy.enemyHealth = 100;
			Engine.Touch(enemy.gameObject, weapon);
			Assert.Equal(100 - damages[i], enemy.enemyHealth);
			Assert.Equal(bases[i], enemy.lastWeaponHit);
		}
		// Kills by each base weapon's strongest form
		foreach (string tag in new string[] { "FireExplosion", "Icicle", "ThunderSmash" }) {
			// The weapon clones from the first loop are still live, and each frame lets a killed
			// enemy leave before the next Find.
			Engine.Touch(GameObject.Find("Enemy(Clone)"), GameObject.Find(tag + "(Clone)"));
			Engine.Frame();
		}
		Assert.Equal(1, player.fireArrowScore);
		Assert.Equal(1, player.hailBallScore);
		Assert.Equal(1, player.lightningSwordScore);
		Assert.Equal(3, player.totalScore);
	}

	[Fact]
	public void TheFirstStageReachedLocksOutTheOthers () {
		// Hail reaches 20 a frame before the others, and the stage it sets then holds.
		player.hailBallScore = 20;
		Engine.Frame();
		player.fireArrowScore = 20;
		player.lightningSwordScore = 20;
		Engine.Frame();
		Assert.Equal("FrostDrake", player.evoStage);
		Assert.Equal(Color.blue, player.renderer.material.color);
	}

	[Fact]
	public void EachStageFiresItsOwnWeaponsForKeysOneToThree () {
		string[] stages = { "RedArcher", "FrostDrake", "ArmoredSquire" };
		string[,] weapons = { { "FireArrow", "FireArrow", "FireExplosion" }, { "SnowBlast", "HailBall", "Icicle" }, { "StaticSweep", "ThunderSmash", "LightningSword" } };
		KeyCode[] keys = { KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3 };
		for (int stage = 0; stage < stages.Length; stage++) {
			player.evoStage = stages[stage];
			for (int key = 0; key < 3; key++) {
				string clone = weapons[stage, key] + "(Clone)";
				int before = Level.Count(clone);
				int all = Engine.objects.Count;
				Level.Press(keys[key]);
				int fired = stage == 0 && key == 1 ? 3 : 1;
				Assert.Equal(before + fired, Level.Count(clone));
				// The total object count grows by the same amount, so a press makes nothing else
				// live.
				Assert.Equal(all + fired, Engine.objects.Count);
			}
		}
	}
}
