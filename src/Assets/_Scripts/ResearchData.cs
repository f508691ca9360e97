/*
 * One observation: the organism seen and the behaviour it showed. Name reads the organism's m_name
 * when asked, not at capture.
 */
using UnityEngine;

public class ResearchData {

	Organism m_observedOrganism;
	string m_behaviourObserved;
	
	public ResearchData(Organism organism, string behaviour)
	{
		m_observedOrganism = organism;
		m_behaviourObserved = behaviour;
	}
	
	public string Name
	{
		get{return m_observedOrganism.m_name;}
	}
	
	public string Behaviour
	{
		get{return m_behaviourObserved;}
	}
}
