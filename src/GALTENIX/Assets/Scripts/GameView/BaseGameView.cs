/*
 * Game-view component. On Start it registers with the GameViewManager found on the object named
 * Initialize, links itself to the Actor on the same object, and then calls the virtual Initialize
 * hook. Subclasses override Initialize and HandleEvent, and BroadcastMessage forwards events
 * through the manager.
 */
using UnityEngine;

public class BaseGameView : MonoBehaviour {
    public Actor m_actor;
    protected GameViewManager m_gameViewManager;

    void Start() {
        m_gameViewManager = (GameViewManager)GameObject.Find("Initialize").GetComponent(typeof(GameViewManager));
        m_gameViewManager.AddGameView(this.networkView, this);

        m_actor = (Actor)gameObject.GetComponent(typeof(Actor));
        m_actor.AddGameView(this);

        Initialize();
    }

    void Update() {

    }

    public void ChangeActor(Actor actor) {
        m_actor = actor;
        m_actor.AddGameView(this);
    }

    public virtual void Initialize() {

    }

    public virtual void BroadcastMessage(BaseEvents eventType) {
        m_gameViewManager.BroadcastEvent(eventType);
    }

    public virtual void HandleEvent(BaseEvents eventType) {

    }
}
