// Stand-in for the FMOD Studio Unity integration that MusicManager uses: an emitter that keeps
// its parameters' values. No sound.
using System.Collections.Generic;
using UnityEngine;

public class FMOD_StudioEventEmitter : MonoBehaviour {
	Dictionary<string, FMOD.Studio.ParameterInstance> parameters = new Dictionary<string, FMOD.Studio.ParameterInstance>();

	public bool playing { get; private set; }

	public void Play () {
		playing = true;
	}

	public FMOD.Studio.ParameterInstance getParameter (string name) {
		if (!parameters.ContainsKey(name)) parameters[name] = new FMOD.Studio.ParameterInstance();
		return parameters[name];
	}
}

namespace FMOD.Studio {

	public class ParameterInstance {
		public float value { get; private set; }

		public void setValue (float value) {
			this.value = value;
		}
	}
}
