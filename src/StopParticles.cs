using UnityEngine;

public class StopParticles : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Turns off looping so the current cycle finishes and the effect ends.
		gameObject.GetComponent<ParticleSystem>().loop=false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
