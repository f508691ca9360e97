/*
 * Moves the actor's CharacterController by the given displacement on each Execute and turns the
 * actor toward that direction. Initialize reads the controller from the actor, so it must run
 * after the actor's Start.
 */
using UnityEngine;

public class MoveCommand : BaseCommand
{
		private CharacterController m_characterController;
		private Actor m_actor;
		private Vector3 m_moveDirection = Vector3.zero;
	
		public void Initialize (Actor actor, Vector3 moveDirection)
		{
				m_actor = actor;
				m_moveDirection = moveDirection;
				m_characterController = m_actor.CharacterController;
		}
	
		public override void Execute ()
		{
				// Directions of length 0.1 or less are ignored, so near-zero input neither moves
				// nor turns the actor. Each turn covers deltaTime times 3 of the remaining angle,
				// about 5 percent per frame at 60 fps.
				if (m_moveDirection.magnitude > .1f) {
						m_characterController.Move (m_moveDirection);
			m_actor.transform.rotation = Quaternion.Slerp (m_actor.transform.rotation, Quaternion.LookRotation (m_moveDirection), Time.deltaTime * 3.0f);
			
				
				}
		}
}
