using UnityEngine;

public class Player : MonoBehaviour {
	public float movementSpeed;
	public int weaponSelect;
	public int playerHealth;
	public int totalScore;
	public int previousTotalScore;
	//individual scores for how many people were killed by each weapon
	public int fireArrowScore;
	public int hailBallScore;
	public int lightningSwordScore;

	//player's offensive weapons
	public GameObject Enemy;
	public GameObject FireArrow;
	public GameObject HailBall;
	public GameObject LightningSword;

	//survival-style score
	public GameObject TotalScoreNumber;
	//fire ball weapon
	public GameObject FireExplosion;

	//water ball weapon
	public GameObject SnowBlast;
	public GameObject Icicle;

	//grass ball weapon
	public GameObject StaticSweep;
	public GameObject ThunderSmash;
	//other project scenes
	public GameObject Terrain0;
	public GameObject EnemyAttack;
	public string evoStage; //player's evolution stage
	//GUI 
	public TextMesh total; // total score player has
	public TextMesh firetotal; // fire explosion score
	public TextMesh hailtotal; // hail blast score
	public TextMesh lightningtotal;// lightning swords score
	public TextMesh healthtotal; // player's health

	// Use this for initialization
	void Start () {
		// Enemies spawn before health and stage are set, all within the same Start call.
		spawnEnemyAtStart(); //functions that spawns 5 enemies at starting point
		Screen.showCursor = false;
		evoStage = "Blob";
		playerHealth = 100;
		weaponSelect = 1;
	}

	//spawn 5 initial enemies at the start of the game
	void spawnEnemyAtStart()
	{
		for(int i = 0; i < 5; i++) 
		{
			// Spawns on flat ground at height 0 within 1000 units of the world origin, not of the
			// player.
			Vector2 spawnPosition = Random.insideUnitCircle * 1000; //sets spawn inside the ground
			Vector3 spawn = new Vector3(spawnPosition.x, 0, spawnPosition.y);
			Instantiate (Enemy, spawn, Quaternion.identity);
		}
	}

	void Update () { //tracks the scene as the game progresses
		guiUpdate();
		move();
		rotate();
		evolve();
		death();
		enemyRespawn();
		//what type of weapon allowed to be fired will depend on the player's evolution stage
		if(evoStage == "Blob") 
		{
			selectBlobWeapon();
			fireBlobWeapon();
		}
		if(evoStage == "RedArcher") {
			selectArcherWeapon();
			fireArcherWeapon();
		}
		if(evoStage == "FrostDrake") {
			selectDrakeWeapon();
			fireDrakeWeapon();
		}
		if(evoStage == "ArmoredSquire") {
			selectSquireWeapon();
			fireSquireWeapon();
		}
	}

	void move() //player's movement function
	{
		movementSpeed = 200f;
		// At 200 units per second, a 60 fps frame moves about 3.3 units.
		float speed = movementSpeed*Time.deltaTime; //keeps player at normal movement speed
		
		if(Input.GetKey(KeyCode.W)) //as long as it is held down, the player moves that direction
		{
			gameObject.transform.Translate(Vector3.forward * speed );
		}
		
		if(Input.GetKey(KeyCode.A))
		{
			gameObject.transform.Translate(Vector3.left * speed);
		}
		if(Input.GetKey(KeyCode.S))
		{
			gameObject.transform.Translate(Vector3.back * speed); 		
		}
		
		if(Input.GetKey(KeyCode.D))
		{
			gameObject.transform.Translate(Vector3.right * speed);
		}
	}

	// rotate function, which uses the mouse movement instead of WASD keys
	void rotate () 
	{
		if(Input.GetAxis("Mouse X")<0)
		{
			// Turns a fixed 3 degrees per frame in the direction of mouse movement, ignoring its
			// amount.
			gameObject.transform.Rotate(0F, -3F, 0F); // does not allow momvement in therir up/down position
		}
		
		if(Input.GetAxis("Mouse X")>0)
		{
			gameObject.transform.Rotate(0F, 3F, 0F);
		}

	}

	// enemy's attack will take away 10 points from player's health
	void OnTriggerEnter(Collider other) {
		movementSpeed = 200f;
		// Pushes back one frame of movement, assuming the player was walking forward into the
		// wall.
		float speed = movementSpeed*Time.deltaTime; // Works with Ctrl_Components
		if(other.gameObject.tag == "Enemy") { //if the player has an enemy next to him
			// Any touching enemy costs 10 health once per trigger entry.
			playerHealth -= 10;
		}
		if(other.gameObject.tag == "InnerWall") { // if player collides with wall
			gameObject.transform.Translate(Vector3.forward * -speed);
		}		
	}

	void guiUpdate() {
		//updates player's stats in GUI here
		total.text = totalScore.ToString();
		firetotal.text = fireArrowScore.ToString();
		hailtotal.text = hailBallScore.ToString();
		lightningtotal.text = lightningSwordScore.ToString();
		healthtotal.text = playerHealth.ToString();

	}
	//evolution function, based on whether the player kills a certain amount of enemies with a specific weapon
	void evolve () 
	{
		// Uses exact equality with 20, and the first stage reached locks out the others since each
		// check requires Blob.
		if(fireArrowScore == 20 && evoStage == "Blob")
		{
				renderer.material.color = Color.red; //if these stats are met, the player will evolve
				evoStage = "RedArcher";
		}
		
		if(hailBallScore == 20 && evoStage == "Blob") 
		{
				renderer.material.color = Color.blue; //if these stats are met, the player will evolve
				evoStage = "FrostDrake";
		}
		
		if(lightningSwordScore == 20 && evoStage == "Blob") 
		{
				renderer.material.color = Color.yellow; //if these stats are met, the player will evolve
				evoStage = "ArmoredSquire";
		}
	}
	


	//these functions control each weapon select, and keeps all weapons open for all players
	void selectBlobWeapon()
	{
		if(Input.GetKey(KeyCode.Alpha1))
		{
			weaponSelect = 1;
		} 
		if(Input.GetKey(KeyCode.Alpha2))
		{
			weaponSelect = 2;
		} 
		if(Input.GetKey(KeyCode.Alpha3))
		{
			weaponSelect = 3;
		} 
	}

	void selectArcherWeapon()
	{
		if(Input.GetKey(KeyCode.Alpha1))
		{
			weaponSelect = 1;
		} 
		if(Input.GetKey(KeyCode.Alpha2))
		{
			weaponSelect = 2;
		} 
		if(Input.GetKey(KeyCode.Alpha3))
		{
			weaponSelect = 3;
		} 
	}

	void selectDrakeWeapon()
	{
		if(Input.GetKey(KeyCode.Alpha1))
		{
			weaponSelect = 1;
		} 
		if(Input.GetKey(KeyCode.Alpha2))
		{
			weaponSelect = 2;
		} 
		if(Input.GetKey(KeyCode.Alpha3))
		{
			weaponSelect = 3;
		} 
	}

	void selectSquireWeapon()
	{
		if(Input.GetKey(KeyCode.Alpha1))
		{
			weaponSelect = 1;
		} 
		if(Input.GetKey(KeyCode.Alpha2))
		{
			weaponSelect = 2;
		} 
		if(Input.GetKey(KeyCode.Alpha3))
		{
			weaponSelect = 3;
		} 
	}



	// The following functions are the player's 3 selectable weapons, dependent on their evolution stage and the type of weapon selected
	//the fireblob weapons are constant for every player stage, but the weapons differ for each stage
	void fireBlobWeapon()
	{
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 1)
		{
		Instantiate(FireArrow, transform.position, transform.rotation); //prefab that is fired
		}
		
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 2)
		{
		Instantiate(HailBall, transform.position, transform.rotation); //prefab that is fired
		}
		// Local offset 10 right, 25 up and 50 forward, rotated with the player so the sword
		// appears ahead of the body.
		Vector3 offSet = new Vector3(10 ,25 ,50); // offset so that the weapon does not collide with the arms and fires correctly
		Vector3 rotatedOffSet = transform.rotation * offSet;
		Vector3 offSetSpawn = transform.position + rotatedOffSet;
		//offset
			if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 3)
			{
			Instantiate(LightningSword, offSetSpawn, transform.rotation); //prefab that is fired
			}
	}

	//the fireArcher weapons are constant for every player stage, but the weapons differ for each stage
	void fireArcherWeapon()
	{
		// offset to the different directions
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 1)
		{
		Instantiate(FireArrow, transform.position, transform.rotation);
		}
		
		Vector3 offSetRight = new Vector3(20 ,0 ,0);
		Vector3 rotatedOffSetRight = transform.rotation * offSetRight;
		// Side points 20 units left and right, rotated so the three arrows fan across the player's
		// facing.
		Vector3 offSetSpawnRight = transform.position + rotatedOffSetRight;
		
		Vector3 offSetleft = new Vector3(-20 ,0 ,0);
		Vector3 rotatedleft = transform.rotation * offSetleft;
		Vector3 offSetSpawnleft = transform.position + rotatedleft;
		
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 2) // offset weapon depending on the direction it will fire in
		{
				Instantiate (FireArrow, transform.position, transform.rotation);
				Instantiate (FireArrow, offSetSpawnRight, transform.rotation);
				Instantiate (FireArrow, offSetSpawnleft, transform.rotation);
		}
		
			if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 3)
			{
			Instantiate (FireExplosion, transform.position, transform.rotation);
			}
	}

	//the fireDrake weapons are constant for every player stage, but the weapons differ for each stage
	void fireDrakeWeapon()
	{
		// Note the Drake weapon numbering: key 1 is snow blast and key 2 is hail ball.
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 2)
		{
		Instantiate(HailBall, transform.position, transform.rotation);
		}
		
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 1)
		{
		Instantiate(SnowBlast, transform.position, transform.rotation);
		}
		
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 3)
		{
		Instantiate(Icicle, transform.position, transform.rotation);
		}
		
	}

	//the fireSquire weapons are constant for every player stage, but the weapons differ for each stage
	void fireSquireWeapon()
	{
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 1)
		{
		Instantiate(StaticSweep, transform.position, transform.rotation);
		}
		
		if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 2)
		{
		Instantiate(ThunderSmash, transform.position, transform.rotation);
		}
		Vector3 offSet = new Vector3(10 ,25 ,50); //offset is reequired to allow weapon to be fired correctly without it colliding with arms
		Vector3 rotatedOffSet = transform.rotation * offSet;
		Vector3 offSetSpawn = transform.position + rotatedOffSet;
		// offset

			if(Input.GetKeyDown(KeyCode.Space) && weaponSelect == 3)
			{
			Instantiate(LightningSword, offSetSpawn, transform.rotation);
			}
	}
	

	//if the player's health drops to 0 or below, the game ends
	void death()
	{
		// Two hits within one step can take health below zero, so anything at or below zero ends it.
		if(playerHealth <= 0)
		{
			Application.LoadLevel("GameoverScreen"); //level moves to screen after the user dies
		}
	}

	// for every enemy the player kills, a new one will spawn in a random position
	//survivor style so the player will never be left without enemies to kill
	void enemyRespawn()
	{
		// Catches up by one spawn per frame, so several quick kills respawn over several frames.
		if(totalScore != previousTotalScore)
		{
		
			Vector2 spawnPosition = Random.insideUnitCircle * 1000;
			Vector3 spawn = new Vector3(spawnPosition.x, 0, spawnPosition.y);
			Instantiate (Enemy, spawn, Quaternion.identity);
			// Tracks spawns rather than kills so the two totals converge.
			previousTotalScore++;
		}
	}
}
