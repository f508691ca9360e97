/*
 * A trigger zone that sends "PickUpProbe" to any Player-tagged collider that enters it.
 */
using UnityEngine;

public class MainBase : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			other.SendMessage("PickUpProbe");
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
	}

}
