using UnityEngine;
using UnityEngine.UI;

public class CharacterController : MonoBehaviour {

	public static float movementSpeed;
	public GameObject morale;
	public GameObject LightAttack;
	/// <summary>
	/// Static so the attack spawners read the choice without a reference; it starts at 1 and is set
	/// by keys 1 to 6.
	/// </summary>
	public static int attackChoice = 1;
	/// <summary>
	/// Static and unclamped: creatures add 2 per meal and take 10 per death, so it can exceed 100
	/// or go negative.
	/// </summary>
	public static int moraleMeter = 100;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		movement();
		attackChoose();

		Text moraleText = morale.GetComponent<Text>();
		// Rewritten every frame so the label tracks changes made by other scripts.
		moraleText.text = "Morale : " + moraleMeter;
	}

	void OnTriggerEnter(Collider other) {
		float speed = movementSpeed*Time.deltaTime; // Works with Ctrl_Components
		if(other.gameObject.tag == "InnerWall") {
			// This stop only lasts until the next movement call, which resets the speed to 7.5
			// every frame, so the player is also pushed back out of the wall.
			movementSpeed = 0;		
			gameObject.transform.Translate(Vector3.forward * -speed);
		}
	}

	void movement()
	{
		// Reset each frame, so any change from a wall collision is temporary.
		movementSpeed = 7.5f;
		// Scaling by frame time makes 7.5 units per second, independent of frame rate.
		float speed = movementSpeed*Time.deltaTime; // Works with Ctrl_Components
		
		if(Input.GetKey(KeyCode.W))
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

	void attackChoose()
	{
		if(Input.GetKey(KeyCode.Alpha1) )
		{
			attackChoice = 1; // Sets up the attack according to whatever keypresses the player makes
		} 
		if(Input.GetKey(KeyCode.Alpha2) )
		{
			attackChoice = 2;
		} 
		if(Input.GetKey(KeyCode.Alpha3) )
		{
			attackChoice = 3;
		} 
		if(Input.GetKey(KeyCode.Alpha4) )
		{
			attackChoice = 4;
		} 
		if(Input.GetKey(KeyCode.Alpha5) )
		{
			attackChoice = 5;
		} 
		if(Input.GetKey(KeyCode.Alpha6) )
		{
			attackChoice = 6;
		} 
	}
}
