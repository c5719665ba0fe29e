using UnityEngine;

public class ToNextScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Space) )
		{
			Application.LoadLevel("welteria_scene1darkness");
			GameObject musicman = GameObject.Find ("MusicManager");
			MusicManager music = musicman.GetComponent<MusicManager>();
			// Relies on a MusicManager object that persists across scenes.
			music.SetStage (MusicManager.Stage.Light);
		}
	}
}
