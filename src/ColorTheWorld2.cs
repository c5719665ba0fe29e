using UnityEngine;

public class ColorTheWorld2 : MonoBehaviour {

	public Transform target;
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		colorWater();
	}

	void colorWater()
	{
		// Starts only after the tenth light shot, later than the grass at four.
		if(ColorTheWorld.lightCount > 9) { //Checks how many times a player's light power is found and used against big tree
			
			MoveTowardsTarget();
		}
		
	}

	void MoveTowardsTarget(){ // Moves and turns this Gameobject towards the target
		float speed = this.speed*Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target.position, speed);
		
		if(transform.position == target.position) return; // at the target there is no heading to turn to
		Quaternion targetRotation = Quaternion.LookRotation(target.position - transform.position);
		// Speed is reused as degrees per second for the turn.
		transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, this.speed * Time.deltaTime);
	}
}
