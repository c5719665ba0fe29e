using UnityEngine;

public class GUIPointer : MonoBehaviour {

	public int weaponSelect;
	public Transform spot1; // GUI spot for water
	public Transform spot2; // GUI spot for grass
	public Transform spot3; // GUI spot for lava

	// Use this for initialization
	void Start () {
		weaponSelect = 1;
		// The pointer starts on the first spot to match weaponSelect 1.
		transform.position = spot1.position; // default pointer to presets to water, until the player selects another one
	}
	
	// Update is called once per frame
	void Update () {
		selectWeapon();
	}

	void selectWeapon()
	{
		// Keys are checked in order, so when several are held the highest number wins.
		if(Input.GetKey(KeyCode.Alpha1) )
		{
			weaponSelect = 1; // if the player chooses 1, 2, or 3, the pointer moves to that weapon's spot
			transform.position = spot1.position;
		} 
		if(Input.GetKey(KeyCode.Alpha2) )
		{
			weaponSelect = 2;
			// Moving the pointer to the spot transform keeps it aligned with the GUI icons.
			transform.position = spot2.position;
		} 
		if(Input.GetKey(KeyCode.Alpha3) )
		{
			weaponSelect = 3;
			transform.position = spot3.position;
		} 
	}
}
