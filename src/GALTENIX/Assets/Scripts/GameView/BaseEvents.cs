/*
 * Immutable pair of the game view that raised an event and an integer message code, handed to the
 * game view manager's broadcast.
 */
using UnityEngine;

public class BaseEvents {
    private BaseGameView m_invoker;
    private int m_eventMessage;

    public BaseEvents(BaseGameView invoker, int eventMessage) {
        m_invoker = invoker;
        m_eventMessage = eventMessage;
    }

    public BaseGameView GameView {
        get { return m_invoker; }
    }

    public int EventMessage {
        get { return m_eventMessage; }
    }
}
