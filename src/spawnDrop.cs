/*
 * Places a berry bush, pine tree or Cutie prefab at this object's position and rotation on each
 * Space press, picked by the shared attack choice that CharacterController sets from number keys.
 */
using UnityEngine;

public class spawnDrop : MonoBehaviour {

	public GameObject berrybush;
	public GameObject pine_tree;
	public GameObject Cutie;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		spawn();
	}

	void spawn()
	{ // spawns the prefabs in
		// Only choices 3 to 5 act here; 1, 2 and 6 are spawned by CameraRotate.
		if(Input.GetKeyDown(KeyCode.Space) && CharacterController.attackChoice == 3)
		{
			Instantiate(berrybush, transform.position, transform.rotation);
		} 
		if(Input.GetKeyDown(KeyCode.Space) && CharacterController.attackChoice == 4)
		{
			Instantiate(pine_tree, transform.position, transform.rotation);
		} 
		if(Input.GetKeyDown(KeyCode.Space) && CharacterController.attackChoice == 5)
		{
			Instantiate(Cutie, transform.position, transform.rotation);
		}
	}
}
