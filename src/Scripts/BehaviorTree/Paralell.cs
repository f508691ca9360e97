/*
 * Runs a synchronous node and a master node once each per tick, synchronous first, and reports
 * only the master's result; the synchronous result is ignored. When the master succeeds, the
 * synchronous subtree is reset so it starts from its first child next time.
 */
using UnityEngine;

public class Paralell : BehaviorNode
{
   

    BehaviorNode m_SyncronusNode;
    BehaviorNode m_MasterNode;

    public Paralell():base()
    {
    }

    /// <summary>
    /// Does nothing, so resetting a parent does not reset the master or the synchronous subtree.
    /// </summary>
    public override void ResetControl(Agent agent)
    {
    }

    public Paralell setSyncronusNode(BehaviorNode newNode)
    {
        m_SyncronusNode = newNode;
        return this;
        
    }

    public Paralell setMaster(BehaviorNode newNode)
    {
        m_MasterNode = newNode;
        return this;
    }

    public override string nodeInfo(float numTabs)
    {
        string info = "";
        string temp = "";
        for (int i = 0; i < numTabs; i++)
        {
            temp += "\t";
        }
        info += temp + "ParalellNode\n";
        info += temp+"Master: "+m_MasterNode.nodeInfo(numTabs+1);
        info += temp + "Syncronus: " + m_SyncronusNode.nodeInfo(numTabs + 1);

        return info;
    }

    public override void printNodeInfo()
    {
        Debug.Log(nodeInfo(0));
    }

    public override BehaviorLibrary.BehaviorResult Execute(Agent agent, object data)
    {
        // Both setters must have been called before Execute or nodeInfo, because both dereference
        // the two nodes.
        m_SyncronusNode.Execute(agent, data);
        BehaviorLibrary.BehaviorResult returnResult = m_MasterNode.Execute(agent, data);
        if (returnResult == BehaviorLibrary.BehaviorResult.Success)
        {       
            m_SyncronusNode.ResetControl(agent);
        }




        return returnResult;
    }
}
