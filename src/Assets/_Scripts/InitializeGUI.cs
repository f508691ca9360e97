/*
 * Shows a "Loading" window and loads the MainMenu scene from the first Update.
 */
using UnityEngine;

public class InitializeGUI : MonoBehaviour {
	GameObject m_initializeObject;
	Initialize m_initializeScript;
	Rect m_windowInitializing;

	// Use this for initialization
	void Start () {
		m_initializeObject = GameObject.Find("Initialize");
		// Find returns null when no object is named "Initialize", and this cast then throws.
		m_initializeScript = (Initialize)m_initializeObject.GetComponent(typeof(Initialize));
	}
	
	void OnGUI()
	{
		m_windowInitializing = GUILayout.Window(0, m_windowInitializing, InitializingFunction, "Loading");
	}
	
	void InitializingFunction(int windowID)
	{
		GUILayout.Label("...", GUILayout.Width(250));
	}
	
	// Update is called once per frame
	void Update () {
		Application.LoadLevel("MainMenu");
	}
}
