/*
 * On scene start it finds the "Initialize" object's SyncDataManager and MenuManager, then makes
 * this object's MainMenu the current menu.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour {
	GameObject m_initializeObject;
	SyncDataManager m_syncDataScript;
	MenuManager m_menuManager;
	
	void Start()
	{
		m_initializeObject = GameObject.Find("Initialize");
		m_syncDataScript = (SyncDataManager)m_initializeObject.GetComponent(typeof(SyncDataManager));
		m_menuManager = (MenuManager)m_initializeObject.GetComponent(typeof(MenuManager));
		
		MainMenu menu = (MainMenu)gameObject.GetComponent(typeof(MainMenu));
		
		// MainMenu records whatever menu was current before this call as its previous menu.
		m_menuManager.ChangeMenu(menu);
	}
}
