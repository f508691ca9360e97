/*
 * Draws the main menu each GUI pass. A full-screen backdrop sits under a centred button that loads
 * the Gameplay scene and a how-to-play button below it that switches menus by name. Two corner
 * buttons open web pages through script in the hosting page.
 */
using UnityEngine;

public class MainMenu : BaseMenu {
	Initialize m_initializeScript;
	
	//Menu Stuff
	public Texture2D backdrop;
	public Texture2D beginMission;
	public Texture2D howToPlay;
	public Texture2D aldeVia;
	public Texture2D link;
	
	//Style for menu
	public GUISkin gSkin;
	
	void Start()
	{
		m_initializeScript = m_menuManager.SyncData.m_initializeScript;
		
	}
	
	public void Update()
	{
	}
	
	public void OnGUI()
	{
		GUI.skin = gSkin;
		
		GUIStyle backStyle = new GUIStyle();
		backStyle.normal.background = backdrop;
		backStyle.fixedWidth = Screen.width;
		backStyle.fixedHeight = Screen.height;
		
		Rect backRect = new Rect(0, 0, Screen.width, Screen.height);
		GUI.Label(backRect, "", backStyle);
		
		// Each button is twice its texture size and is centred by offsetting one texture size. For
		// example, a 100x40 texture on an 800x600 screen gives a 200x80 button at (300,260).
		Rect beginMissionRect = new Rect(Screen.width/2 - beginMission.width,
			Screen.height/2 - beginMission.height,
			beginMission.width * 2,
			beginMission.height * 2);
		
		if(GUI.Button(beginMissionRect, beginMission))
		{
			Application.LoadLevel("Gameplay");
		}
		
		// Same size as the begin button, placed four texture heights below the screen centre.
		Rect howToPlayRect = new Rect(Screen.width/2 - beginMission.width,
			Screen.height/2 + (beginMission.height * 4),
			beginMission.width * 2,
			beginMission.height * 2);
		
		
		if(GUI.Button(howToPlayRect, howToPlay))
		{
			// This name must match the type name that BaseMenu registers.
			m_menuManager.ChangeMenu("HowToPlayMenu");
		}
		
		
		Rect aldeviaRect = new Rect(10,
			Screen.height - aldeVia.height * 2,
			aldeVia.width * 2, 
			aldeVia.height * 2);
		
		if(GUI.Button(aldeviaRect, aldeVia))
		{
			// ExternalEval runs the string as JavaScript in the page hosting the web player.
			Application.ExternalEval("window.open('http://www.studio.example/'); ");
		}
		
		Rect gameLinkRect = new Rect(Screen.width - link.width * 2,
			Screen.height - link.height * 2,
			link.width * 2, 
			link.height * 2);
		
		if(GUI.Button(gameLinkRect, link))
		{
			Application.ExternalEval("window.open('http://www.contest.example/entry/'); ");
		}
	}
}
