/*
 * Wraps a root node; each Tick runs the root once for an agent and discards its result.
 */
using UnityEngine;

public class BehavioralTree 
{
   

    private BehaviorNode m_Root;

    public BehavioralTree(BehaviorNode rootNode)
    {

        m_Root = rootNode;
    }
    
    public BehaviorNode getRoot()
    {
        return m_Root;
    }


    public void Tick(Agent agent, object data)
    {
        m_Root.Execute(agent,data);

    }
}
