using UnityEngine;

public class EnemyAttack : MonoBehaviour {
	public float movementSpeed;
	public GameObject Enemy;

	void Start () {
		// Scaled by frame time in travel, so the shot moves 50 units per second.
		movementSpeed = 50f;
	}
	
	void Update () {
		travel();

	}
	
	/// <summary>
	/// A shot is removed when it hits the player, scenery tagged Collidable, or an outer wall.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Collidable") {
			Destroy(gameObject);
		}
		
		if(other.gameObject.tag == "Player") {
			Destroy(gameObject);
		}

		if(other.gameObject.tag == "OuterWall") {
			Destroy(gameObject);
		}

	}

	void travel()
	{

		this.gameObject.transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime);

	}
}
