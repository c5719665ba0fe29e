using UnityEngine;

public class toCredits : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.P ))
		{
			// Credits can be reached from any scene that holds this script.
			Application.LoadLevel("welteria_credits");
		}
	}
}
