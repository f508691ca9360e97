/*
 * Draws the how-to-play screen. A full-screen backdrop sits under two buttons: bottom right loads
 * the Gameplay scene, and bottom left steps back to the previous menu.
 */
using UnityEngine;

public class HowToPlayMenu : BaseMenu {
	Initialize m_initializeScript;
	public Texture2D backdrop;
	public Texture2D beginMission;
	public Texture2D mainMenu;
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
		
		// The button is double the texture height, anchored to the bottom edge and 10 pixels from
		// the right.
		Rect beginMissionRect = new Rect(Screen.width - beginMission.width - 10,
			Screen.height - beginMission.height * 2,
			beginMission.width,
			beginMission.height * 2);
		
		if(GUI.Button(beginMissionRect, beginMission))
		{
			Application.LoadLevel("Gameplay");
		}
		
		// This button takes its size from beginMission, not from mainMenu.
		Rect mainMenuRect = new Rect(10,
			Screen.height - beginMission.height * 2,
			beginMission.width,
			beginMission.height * 2);
		
		if(GUI.Button(mainMenuRect, mainMenu))
		{
			m_menuManager.LastMenu();
		}
		
	}
}
