using UnityEngine;

public class ToGreyScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Space) )
		{
			// The music stage is set in the same frame as the load, so the persistent manager
			// switches with the scene.
			Application.LoadLevel("welteria_greyworld");
			GameObject musicman = GameObject.Find ("MusicManager");
			MusicManager music = musicman.GetComponent<MusicManager>();
			music.SetStage (MusicManager.Stage.Land);
		}
	}
}
