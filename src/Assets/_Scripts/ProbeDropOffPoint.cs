/*
 * A trigger zone that sends "DropOffProbe" to any Player-tagged collider that enters it.
 */
using UnityEngine;

public class ProbeDropOffPoint : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			other.SendMessage("DropOffProbe");
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
	}

}
