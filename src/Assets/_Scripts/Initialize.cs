using UnityEngine;

public class Initialize : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps running when the window loses focus, and keeps this object alive across level
		// loads.
		Application.runInBackground = true;
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
