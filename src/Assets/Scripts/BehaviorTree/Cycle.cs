/*
 * Repeats its single child until the child has succeeded numReps times, counting successes in the
 * agent's counter under this node's ID. Each success short of the target returns Running, and a
 * child failure resets the count and fails at once. With a min and max, the repeat count is drawn
 * from that range at construction and again after each reset.
 */
using UnityEngine;

public class Cycle : BehaviorNode
{
    BehaviorNode child;
    float numReps;
    float minReps;
    float maxReps;
    bool fixedCycle;
    string m_name;

    public Cycle(float numberOfReps)
    {
        m_name = IDGenerator.GetInstance().GetID();
        numReps = numberOfReps;
        fixedCycle = true;
    }

    public Cycle(float minNumberOfReps, float maxNumberOfReps)
    {
        m_name = IDGenerator.GetInstance().GetID();
        numReps = Random.Range(minNumberOfReps, maxNumberOfReps);
        minReps = minNumberOfReps;
        maxReps = maxNumberOfReps;
        fixedCycle = false;
    }

    public override void ResetControl(Agent agent)
    {
        child.ResetControl(agent);
        agent.ResetCounter(m_name);
        if (!fixedCycle)
        {
            numReps = Random.Range(minReps, maxReps);
        }
    }

    public override string nodeInfo(float numTabs)
    {
        string info = "";
        for (int i = 0; i < numTabs; i++)
        {
            info += "\t";
        }
        info += "Cycle\n";

       
            info += child.nodeInfo(numTabs + 1);
       
        return info;
    }

    public override void printNodeInfo()
    {
        Debug.Log(nodeInfo(0));
    }

    public Cycle addNode(BehaviorNode newNode)
    {
        child = newNode;
        return this;
    }

    public override BehaviorLibrary.BehaviorResult Execute(Agent agent, object data)
    {
        switch (child.Execute(agent, data))
        {
            case BehaviorLibrary.BehaviorResult.Success:
                // Creates the key if it is missing, so the increment below counts the first
                // success as 1 instead of returning 0.
                agent.GetCounter(m_name);
                // With numReps 2.4, counts 1 and 2 stay Running and the third success ends the
                // cycle, because the target is a float.
                if (agent.IncreaseCounter(m_name) < numReps)
                {
                    return BehaviorLibrary.BehaviorResult.Running;
                }
                ResetControl(agent);
                return BehaviorLibrary.BehaviorResult.Success;

            case BehaviorLibrary.BehaviorResult.Failure:
                ResetControl(agent);
                return BehaviorLibrary.BehaviorResult.Failure;
        }
        return BehaviorLibrary.BehaviorResult.Running;
    }
}
