using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
   public Transform target;

	// Use this for initialization
	void Start () 
    {
	}

    void SetTarget(Transform target)
    {
        this.target = target;
    }
	
	// Update is called once per frame
	void Update () 
    {

        Vector3 temp = target.position;
        temp.y = target.position.y + 40;

        // Eases toward a point 40 units above the target. At 60 fps it closes about 12% of the gap
        // each frame.
        transform.position = Vector3.Lerp(transform.position, temp, Time.deltaTime * 7);

	}
}
