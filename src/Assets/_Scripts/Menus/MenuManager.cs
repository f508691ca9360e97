/*
 * Holds menus by name and tracks one current menu. Switching disables the old menu, enables the
 * new one and tells the new one which menu it replaced, so LastMenu can step back. Only the
 * enabled menu draws, since a disabled MonoBehaviour gets no OnGUI.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {
	BaseMenu m_CurrentMenu;
	SyncDataManager m_syncDataManager;
	
	Hashtable m_menuList = new Hashtable();
	
	// Use this for initialization
	void Start () {
		m_syncDataManager = (SyncDataManager)gameObject.GetComponent(typeof(SyncDataManager));
	}
	
	public void ChangeMenu(BaseMenu menu)
	{
		if(m_CurrentMenu != null)
		{
			m_CurrentMenu.enabled = false;
		}
		
		menu.Initialize(m_CurrentMenu);
		m_CurrentMenu = menu;
		m_CurrentMenu.enabled = true;
	}
	
	public void ChangeMenu(string name)
	{
		ChangeMenu(FindMenu(name));
	}
	
	public void LastMenu()
	{
		if(m_CurrentMenu != null)
		{
			m_CurrentMenu.enabled = false;
		}
		
		m_CurrentMenu = m_CurrentMenu.LastMenu;
		m_CurrentMenu.enabled = true;
	}
	
	public void AddMenu(string menuName, BaseMenu menu)
	{
		// Hashtable.Add throws if a menu name is registered twice.
		m_menuList.Add(menuName, menu);
	}
	
	public BaseMenu FindMenu(string menuName)
	{
		// The Hashtable indexer returns null for an unknown name.
		return (BaseMenu)m_menuList[menuName];
	}
	
	public SyncDataManager SyncData
	{
		get{return m_syncDataManager;}
	}
}
