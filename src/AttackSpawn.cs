using UnityEngine;

public class AttackSpawn : MonoBehaviour {

	int framesAlive;
	float movementSpeed = 0.01f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		travel();

		// The projectile is destroyed after 200 frames, so its lifetime depends on frame rate, not
		// seconds.
		if(framesAlive < 200) // Condition might change, but works for now
		{
			framesAlive++;
		} else 
		{
			Destroy(gameObject);
		}
	
	}

	void travel()
	{
		   
		// Step size is 0.01 times the player's current static speed, normally 7.5, giving 0.075
		// units per frame, and zero after the player hits an inner wall.
		this.gameObject.transform.Translate(Vector3.forward * movementSpeed * CharacterController.movementSpeed);

	}
}
