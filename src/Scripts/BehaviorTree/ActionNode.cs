/*
 * Leaf node that runs a supplied Execute delegate with the agent and tick data and returns its
 * result unchanged. With no children or counter, ResetControl does nothing, so any progress such
 * as a timer must be kept by the delegate's owner.
 */
using UnityEngine;


class ActionNode : BehaviorNode
{
    private string m_ActionName;
    private Execute m_action;

    public ActionNode(Execute actionFunction)
        : base()
    {
        m_ActionName = "UnnamedActionNode";
        m_action = actionFunction;
    }

    public ActionNode(Execute actionFunction, string actionName)
    {
        m_action = actionFunction;
        m_ActionName = actionName;
    }

    public override void ResetControl(Agent agent)
    {
    }

    public override string nodeInfo(float numTabs)
    {
        string info = "";
        for (int i = 0; i < numTabs; i++)
        {
            info += "\t";
        }

      return info + m_ActionName + "\n";
    }

    public override void printNodeInfo()
    {
        Debug.Log(m_ActionName);
    }

 
    public override BehaviorLibrary.BehaviorResult Execute(Agent agent, object data)
    {
        return m_action.Invoke(agent, data);
    }
}
