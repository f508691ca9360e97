/*
 * Base for every tree node: Execute runs one step for an agent, ResetControl clears its per-agent
 * progress, and nodeInfo renders an indented tree.
 */
using UnityEngine;
public abstract class BehaviorNode 
{
	protected BehaviorNode() 
    {
	
	}

    public abstract BehaviorLibrary.BehaviorResult Execute(Agent agent, object data);
    public abstract string nodeInfo(float numTabs);
    public abstract void printNodeInfo();
    public abstract void ResetControl(Agent agent);
}
