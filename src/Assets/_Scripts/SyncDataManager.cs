/*
 * Start finds the object named "Initialize" and caches its Initialize and GameViewManager
 * components, which menus reach through MenuManager.SyncData.
 */
using UnityEngine;

public class SyncDataManager : MonoBehaviour {
	GameObject m_initializeObject;
	public Initialize m_initializeScript;
	public GameViewManager m_gameViewManagerScript;
	
	// Use this for initialization
	void Start () {
		m_initializeObject = GameObject.Find("Initialize");
		m_initializeScript = (Initialize)m_initializeObject.GetComponent(typeof(Initialize));
		m_gameViewManagerScript = (GameViewManager)m_initializeObject.GetComponent(typeof(GameViewManager));
		
	}

}
