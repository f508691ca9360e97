/*
 * Keeps a table of game views keyed by their NetworkView and passes each broadcast event to every
 * registered view's HandleEvent.
 */
using UnityEngine;
using System.Collections;

public class GameViewManager : MonoBehaviour {
	Hashtable m_gameViews = new Hashtable();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void AddGameView(NetworkView networkView, BaseGameView gameView)
	{
		// Hashtable.Add throws on a duplicate key, so each NetworkView can be registered only
		// once.
		m_gameViews.Add(networkView, gameView);
	}
	
	public void RemoveGameView(NetworkView networkView)
	{
		m_gameViews.Remove(networkView);
	}
	
	public void BroadcastEvent(BaseEvents eventType)
	{
		foreach(DictionaryEntry d in m_gameViews)
		{
			((BaseGameView)d.Value).HandleEvent(eventType);
		}
	}
}
