using UnityEngine;

public class ColorTheWorld : MonoBehaviour {

	public static int lightCount = 0; // Used for counting how many times a players' light powers are found and used
	public Transform target;
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		colorGrass();
	}

	void colorGrass()
	{
		// Starts only after the fourth light shot, since the check is strictly greater than 3.
		if(lightCount > 3) { // First Light Power is able to change scene 2's grass back to green

			MoveTowardsTarget();
		}
		
	}

	void MoveTowardsTarget(){ // Moves and turns this Gameobject towards the target
		float speed = this.speed*Time.deltaTime;
		// MoveTowards never overshoots, so the object stops exactly on the target.
		transform.position = Vector3.MoveTowards(transform.position, target.position, speed);
		
		// Once the object reaches the target the look direction is zero, which LookRotation cannot
		// turn into a heading, so it keeps the heading it has.
		if(transform.position == target.position) return;
		Quaternion targetRotation = Quaternion.LookRotation(target.position - transform.position);
		// The same speed value serves as units per second for moving and degrees per second for
		// turning.
		transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, this.speed * Time.deltaTime);
	}
}
