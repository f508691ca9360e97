/*
 * Each physics step moves the object along its starting forward direction and holds it at its
 * starting height. If a forward ray within radius hits something, it turns toward the right
 * diagonal. If that is also blocked it turns toward the left diagonal, and if all three rays hit
 * it turns back the way it came.
 */
using UnityEngine;

public class Avoid : MonoBehaviour {
	Vector3 moveVec;
	float initialY;
	float moveRate = 0.2f;
	public float radius = 1f;

	// Use this for initialization
	void Start () {
		initialY = transform.position.y;
		moveVec = transform.forward;
	}
	
	void FixedUpdate () {
		// Translate works in local axes by default, so the step turns with the object after each
		// LookAt.
		transform.Translate(moveVec * moveRate);
		Vector3 position = transform.position;
		position.y = initialY;
		transform.position = position;
		
		Vector3 forward = transform.forward;
		Debug.DrawLine(transform.position, transform.position + transform.forward * radius);
		if(Physics.Raycast(transform.position, forward, radius))
		{
			// Adding right to forward and normalising gives a 45-degree diagonal, e.g.
			// (0,0,1)+(1,0,0) becomes about (0.71,0,0.71).
			Vector3 rightDir = forward + transform.right;
			Vector3 leftDir = forward - transform.right;
			rightDir.Normalize();
			leftDir.Normalize();
			
			if(Physics.Raycast(transform.position, rightDir, radius))
			{
				if(Physics.Raycast(transform.position, leftDir, radius))
				{
					transform.LookAt(transform.position - forward);
				}
				else
				{
					transform.LookAt(transform.position + leftDir);
				}
			}
			else
			{
				transform.LookAt(transform.position + rightDir);
			}
		}
	}
}
