using UnityEngine;

public class blood : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Invoke uses scaled time, so this two-second delay stalls while the game is paused.
		Invoke ("Destroystart",2);
	}
	
	void Destroystart () {
		Destroy (gameObject);
	}
}
