using UnityEngine;

public class toLushScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Triggers after the thirteenth light shot, after both recolouring stages.
		if(ColorTheWorld.lightCount > 12 )
		{
			Application.LoadLevel("welteria_testWorld");
			GameObject musicman = GameObject.Find ("MusicManager");
			MusicManager music = musicman.GetComponent<MusicManager>();
			// The load runs again every frame until the scene changes, as the counter stays above
			// 12.
			music.SetStage (MusicManager.Stage.Creation);
		}
	}
}
