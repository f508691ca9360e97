using UnityEngine;

public partial class HumanGameView {
	float m_moveSpeed = 12f;
	float m_clickTaken;
	
	// Walks to the point on the ground under the last click, and stops there.
	void Move()
	{
		if(m_nextClick != m_clickTaken)
		{
			m_clickTaken = m_nextClick;
			Ray ray = Camera.main.ScreenPointToRay(m_targetPosition);
			Vector3 ground = ray.origin + ray.direction * ((transform.position.y - ray.origin.y) / ray.direction.y);
			m_moveDirection = ground - transform.position;
		}
		
		Vector3 step = Vector3.ClampMagnitude(m_moveDirection, m_moveSpeed * Time.deltaTime);
		m_moveDirection -= step;
		m_moveCommand.Initialize(m_actor, step);
		m_actor.AddCommand(m_moveCommand);
	}
}
