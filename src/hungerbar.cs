using UnityEngine;

public class hungerbar : MonoBehaviour {

	public CutieAI h;

	// Use this for initialization
	void Start () {
		h = GameObject.Find("Cutie").GetComponent<CutieAI>();
	}
	
	// Update is called once per frame
	void Update () {
		// Shrinks in step with the creature's per-frame hunger decay, so the bar stays in sync
		// only while both run every frame.
		transform.localScale -= new Vector3(0.0001f, 0f, 0f); // shrinks the bar as the cutie gets hungry

		if(CutieAI.justAte)
		{
			transform.localScale += new Vector3(0.05f, 0f, 0f); // grows the bar after eating
			// The flag is cleared here, so only one bar responds to each meal.
			CutieAI.justAte = false;
		}
	}
}
