using UnityEngine;

public class CutieAI : MonoBehaviour {

	Vector3 wayPoint;
	public float hunger = 1.0f; // starts at max hunger
	/// <summary>
	/// Static flags are shared by every creature, so one meal marks all of them as just fed.
	/// </summary>
	public static bool hungry;
	public static bool justAte;

	// Use this for initialization
	void Start () {
		justAte = false;
		// Lowers the spawned creature 1.75 units, once, when it appears.
		transform.Translate(0F, -1.75F, 0F);
	}
	
	// Update is called once per frame
	void Update () {
		hungermeter(); // Checks the cutie's hunger
		fight();
		transformation();
		walk(); // Allows cutie to walk around, mostly in circle

		// Checked after walking, so a starving creature still moves on its last frame.
		if(hunger <= 0.0F)
		{
			die();
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "DeathAttack") {
			die();
		}
		if(other.gameObject.tag == "Food") {
			eat();
			Destroy(other.gameObject);
		}
  	}

	void walk() {
		transform.Translate(Vector3.forward * Time.deltaTime);
		transform.Rotate(0.0F, 0.1F, 0.0F);
	}

	void hungermeter() {
		for(int i=0; i<100; i++)
		{
		}
		// At 0.0001 per frame a full hunger of 1.0 runs out after 10,000 frames.
		hunger -= 0.0001f; // gradually decreases hunger

	}

	void die() {
		CharacterController.moraleMeter -= 10; // reduce morale's meter count for every death
		Destroy(this.gameObject); //destroys itself
	}

	void eat() {
		// One meal restores 0.05, equal to 500 frames of decay; hunger has no upper cap.
		hunger += 0.05F;
		CharacterController.moraleMeter += 2; // increase morale's meter count for every food taken
		justAte = true; // bar's logic is activated
	}

	void fight() {
		
	}
	
	void transformation() {
		
	}
}
