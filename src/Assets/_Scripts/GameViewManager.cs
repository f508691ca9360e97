using UnityEngine;
using System.Collections;

public class GameViewManager : MonoBehaviour {
	Hashtable m_gameViewManager = new Hashtable();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void AddGameView(NetworkView networkView, BaseGameView gameView)
	{
		m_gameViewManager.Add(networkView, gameView);
	}
	
	public void RemoveGameView(NetworkView networkView)
	{
		m_gameViewManager.Remove(networkView);
	}
	
	public void BroadcastEvent(BaseEvents eventType)
	{
		foreach(DictionaryEntry d in m_gameViewManager)
		{
			((BaseGameView)d.Value).HandleEvent(eventType);
		}
	}
}
