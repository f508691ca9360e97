using UnityEngine;

public class Organism : MonoBehaviour {
	/// <summary>
	/// m_name is what ResearchData.Name reports, and m_behaviour is what probes record.
	/// </summary>
	public string m_name;
	public string m_behaviour;

	// Use this for initialization
	void Start () {
	}
}
