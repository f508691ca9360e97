using UnityEngine;

public class Cycle : BehaviorNode
{
    BehaviorNode child;
    float numReps;
    float minReps;
    float maxReps;
    bool fixedCycle;

    public Cycle(float numberOfReps)
    {
        numReps = numberOfReps;
        fixedCycle = true;
    }

    public Cycle(float minNumberOfReps, float maxNumberOfReps)
    {
        minReps = minNumberOfReps;
        maxReps = maxNumberOfReps;
        fixedCycle = false;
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
        info += "Selector\n";

       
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
        Debug.Log("this needs fixed");
        return BehaviorLibrary.BehaviorResult.Failure;
    }
}
