using UnityEngine;

public class Enemy : MonoBehaviour {
	public int enemyHealth; // enemy health
	public Transform Target; // player
	public GameObject Player; // to get player's script
	public GameObject EnemyAttack;
	private Transform _myTransform;
	public string lastWeaponHit;
	public bool standingNextToPlayer;
	public float MoveSpeed= 10f;
	public float RotationSpeed= 3f;
	
	void Awake()
	{
		_myTransform= transform; // update player's transform 
	}

	void Start()
	{
		// Enemies placed next to the player skip target lookup and the health setup of 50.
		if(standingNextToPlayer != true){
		Target = GameObject.FindWithTag("Player").transform; //find the player/target
		enemyHealth = 50;
	}
	}

	void Update () 
	{
		if (standingNextToPlayer != true) { // checks to see if enemy is next to player
						// Slerp by RotationSpeed times frame time eases the turn towards the
						// player instead of snapping.
						_myTransform.rotation = Quaternion.Slerp (_myTransform.rotation, Quaternion.LookRotation (Target.position - _myTransform.position), RotationSpeed * Time.deltaTime); // turning function, turns towards player at a certain speed
			
						_myTransform.position += _myTransform.forward * MoveSpeed * Time.deltaTime; // moves the enemy as well
						// Death is only checked while chasing, so an enemy next to the player
						// cannot die that frame.
						die ();
				}
		if (standingNextToPlayer == true) {
						attack ();
				}
	}



	void attack()
	{
		// Fires a single shot, then clears the flag so the enemy resumes chasing next frame.
		Instantiate (EnemyAttack, transform.position, transform.rotation); // attacks player
		standingNextToPlayer = false;
	}

	void OnTriggerEnter(Collider other) { // determines player's weapons damage attacks
	if(other.gameObject.tag == "FireArrow") { // fire weapon hit 
			enemyHealth -= 10;
			lastWeaponHit = "FireArrow";
		}
		if(other.gameObject.tag == "FireExplosion") { // fire river weapon hit
			enemyHealth -= 50;
			// Each stronger weapon records its base weapon, so kills score under only three
			// tallies: fire, hail and lightning.
			lastWeaponHit = "FireArrow";
		}
		if(other.gameObject.tag == "HailBall") { // hail ball weapon hit
			enemyHealth -= 10;
			lastWeaponHit = "HailBall";
		}
		if(other.gameObject.tag == "SnowBlast") {// snow blast weapon hit
			enemyHealth -= 10;
			lastWeaponHit = "HailBall";
		}
		if(other.gameObject.tag == "Icicle") { // icicle weapon hit
			enemyHealth -= 50;
			lastWeaponHit = "HailBall";
		}
		if(other.gameObject.tag == "LightningSword") { // lightning sword hit
			enemyHealth -= 20;
			lastWeaponHit = "LightningSword";
		}
		if(other.gameObject.tag == "StaticSweep") { // thunder sweep hit
			enemyHealth -= 10;
			lastWeaponHit = "LightningSword";
		}
		if(other.gameObject.tag == "ThunderSmash") { // thunder smash hit
			enemyHealth -= 50;
			lastWeaponHit = "LightningSword";
		}
		if(other.gameObject.tag == "Player") { // if the player collides with the enemy
			// Touching the player switches the enemy to one shot on the next update.
			standingNextToPlayer = true;
		}

	}

	void die () {
		// Looks up the object named Player each frame; every surviving enemy does this.
		GameObject player = GameObject.Find("Player"); // finds player in scene
		Player scorecode = player.GetComponent<Player>(); // gets player's script for the score
		if(enemyHealth <= 0) { // if 0/less, then the enemy dies
			if(lastWeaponHit == "FireArrow"){ // adds to score depending on weapon type
				scorecode.fireArrowScore++;
			}
			if(lastWeaponHit == "HailBall"){
				scorecode.hailBallScore++;
			}
			if(lastWeaponHit == "LightningSword"){
				scorecode.lightningSwordScore++;
			}
			Destroy(gameObject); //enemy is destroyed
			// Raising the total triggers Player.enemyRespawn to spawn one replacement.
			scorecode.totalScore++; // adds to the total score
	  }
	}

}
