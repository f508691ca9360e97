/*
 * Base for the menus. From Awake it waits one fixed step at a time until the "Initialize" object
 * carries a MenuManager. It then registers itself under its type name and disables itself until
 * MenuManager enables it.
 */
using UnityEngine;
using System.Collections;

public class BaseMenu : MonoBehaviour {
	protected BaseMenu m_lastMenu;
	protected MenuManager m_menuManager;
	
	public BaseMenu LastMenu
	{
		get{return m_lastMenu;}
	}
	
	public void Initialize(BaseMenu lastMenu)
	{
		m_lastMenu = lastMenu;
	}
	
	IEnumerator FindMenuManager()
	{
		while(!(MenuManager)GameObject.Find("Initialize").GetComponent(typeof(MenuManager)))
		{
			yield return new WaitForFixedUpdate();
		}
		m_menuManager = (MenuManager)GameObject.Find("Initialize").GetComponent(typeof(MenuManager));
		// The type name, e.g. "HowToPlayMenu", is the key that ChangeMenu(string) looks up.
		m_menuManager.AddMenu(this.GetType().ToString(), this);
		enabled = false;
	}
	
	void Awake()
	{
		StartCoroutine(FindMenuManager());
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
	}
}
