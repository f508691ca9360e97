using UnityEngine;

public class lookAt : MonoBehaviour {

    public Vector3 Target;

	// Use this for initialization
	void Start () {
		// Copied once at Start, so later changes to the creature's Target are not followed.
		Target = gameObject.GetComponent <BaseCreature>().Target;
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(Target);
        // Turns 180 degrees after LookAt, so the object's back faces Target.
        transform.Rotate(new Vector3(0, 180, 0));
	}
}
