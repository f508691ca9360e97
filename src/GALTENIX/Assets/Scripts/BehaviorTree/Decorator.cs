/*
 * Wraps one node with a custom Execute delegate and passes the wrapped node, not the tick data, as
 * the delegate's second argument, so the delegate decides whether and how to run that node. Every
 * Execute logs a reminder of this. ResetControl does nothing, so a parent's reset does not reach
 * the wrapped node.
 */
using UnityEngine;

public class Decorator : BehaviorNode 
{
	BehaviorNode m_node;
	Execute m_action;
	string m_name;

	public Decorator(BehaviorNode decoratedNode, Execute actionFunction)
	{
		m_node = decoratedNode;
		m_action = actionFunction;

		m_name = "Unnamed Decorator";
	}

	public Decorator(BehaviorNode decoratedNode, Execute actionFunction, string nodeName)
	{
		m_node = decoratedNode;
		m_action = actionFunction;
	
		m_name = nodeName;

	}

	public override BehaviorLibrary.BehaviorResult Execute(Agent agent, object data)
	{
		// call the action node;
		Debug.Log("If your decorated node isnt being called it is because you have to explicitly" +
				  " call it in your decorator's function you defined.  An action node is being passed" +
				  " in to the 2nd paramater so you can call execute on it");
		return m_action.Invoke(agent,m_node);
	}

	public override string nodeInfo(float numTabs)
	{
		string info = "";
		for (int i = 0; i < numTabs; i++)
		{
			info += "\t";
		}

		return info + m_name + "\n" + m_node.nodeInfo(numTabs + 1); 
	}

	public override void printNodeInfo()
	{
		Debug.Log(nodeInfo(0));
	}

	public override void ResetControl(Agent agent)
	{

	}

}
