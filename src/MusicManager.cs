/*
 * Starts the attached FMOD event and keeps its object alive across scene loads; SetStage relies on
 * Start having cached the Stage parameter first.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	FMOD_StudioEventEmitter emitter;
	FMOD.Studio.ParameterInstance stageParameter;
	Stage stage = Stage.Intro;

	public enum Stage {
		Intro,
		Light,
		Land,
		Creation
	}

	void Start () {
		emitter = GetComponent<FMOD_StudioEventEmitter>();
		stageParameter = emitter.getParameter ("Stage");
		emitter.Play();
	}

	public void SetStage(Stage newStage) {
		this.stage = newStage;
		// The enum's position becomes the parameter value, so Land sends 2.
		this.stageParameter.setValue((float)newStage);
	}

	void Update () {
		DontDestroyOnLoad(gameObject);
	}

}
