using UnityEngine;

public class ResourceNode : MonoBehaviour {

    /// <summary>
    /// Set by the tree generator as food part * 10 + texture.
    /// </summary>
    public int type;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public Vector3 getPosition()
    {
        return transform.position;
    }

    /// <summary>
    /// This always returns true.
    /// </summary>
    public bool available()
    {
        return true;
    }
    
}
