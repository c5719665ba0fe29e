using UnityEngine;

public class CameraRotate : MonoBehaviour {


		public GameObject LightAttack;
		public GameObject WaterAttack;
		public GameObject DeathAttack;
	

		// Use this for initialization
		void Start () {
		
		}


		// Update is called once per frame
		void Update () {
			attack();
		}

		void attack()
		{
		    
		// Keys 1, 2 and 6 fire from here; keys 3 to 5 are handled by spawnDrop, so each choice
		// value has one spawner. Only light shots count towards recolouring.
		if (Input.GetKeyDown (KeyCode.Space) && CharacterController.attackChoice == 1) { //this method sets up the prefab of the player's attack based on player choice 
			Instantiate (LightAttack, transform.position, transform.rotation);
			// This shared counter drives the grass at 4 shots, the water at 10 and the lush scene
			// change at 13.
			ColorTheWorld.lightCount++;
		}
			if (Input.GetKeyDown (KeyCode.Space) && CharacterController.attackChoice == 2) {
			Instantiate (WaterAttack, transform.position, transform.rotation);
			}
			if (Input.GetKeyDown (KeyCode.Space) && CharacterController.attackChoice == 6) {
			Instantiate (DeathAttack, transform.position, transform.rotation);
			}
		}
	}
