/*
 * Tries its children in order, one child per tick, until one succeeds. The current child's index
 * lives in the agent's counter under this node's ID, so the same tree can serve several agents. A
 * failing child moves the index on and reports Running, and only a failure of the last child fails
 * the selector. ResetControl clears every descendant and this index.
 */
using UnityEngine;
using System.Collections.Generic;

public class Selector : BehaviorNode
{
    
    private List<BehaviorNode> m_children;
    string m_name;

    public Selector()
    {
        
        m_name = IDGenerator.GetInstance().GetID();
        m_children = new List<BehaviorNode>();
    }

    public override string nodeInfo(float numTabs)
    {
        string info = "";
        for (int i = 0; i < numTabs; i++)
        { info += "\t"; }
        info += "Selector\n";

        foreach (BehaviorNode node in m_children)
        {
            info += node.nodeInfo(numTabs +1);
        }
      
        return info;

    }

    public override void printNodeInfo()
    {
       Debug.Log(nodeInfo(0));
    }

    public override void ResetControl(Agent agent)
    {
        foreach (BehaviorNode node in m_children)
        {
            node.ResetControl(agent);
        }
        agent.ResetCounter(m_name);
    }

    public Selector addNode(BehaviorNode newNode)
    {
        m_children.Add(newNode);
        return this;
    }

    /// <summary>
    /// Needs at least one child, because index 0 is read directly. Example with three children: on
    /// tick 1 child 0 fails, the index becomes 1 and the selector returns Running; on tick 2 child
    /// 1 succeeds, the index resets to 0 and it returns Success.
    /// </summary>
    public override BehaviorLibrary.BehaviorResult Execute(Agent agent,object data)
    {
        int index = agent.GetCounter(m_name);


  
        BehaviorLibrary.BehaviorResult result = m_children[index].Execute(agent,data);
        
        switch (result)
        {
            case BehaviorLibrary.BehaviorResult.Failure:
                if (index != m_children.Count - 1)
                {
                    agent.IncreaseCounter(m_name);
                    return (BehaviorLibrary.BehaviorResult.Running);
                }
                else
                {
                    agent.ResetCounter(m_name);
                    return (BehaviorLibrary.BehaviorResult.Failure);
                }

            case BehaviorLibrary.BehaviorResult.Success:
                agent.ResetCounter(m_name);
                index = 0;
                return (BehaviorLibrary.BehaviorResult.Success);             
 
            case BehaviorLibrary.BehaviorResult.Running:
                return (BehaviorLibrary.BehaviorResult.Running);
               
        }
        return BehaviorLibrary.BehaviorResult.Failure;

    }
}
