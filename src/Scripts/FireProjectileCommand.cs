/*
 * Once Initialize has supplied an actor and a prefab, spawns the projectile at the actor's pose,
 * launches it at 20 units per second along the actor's local x axis and tags it Projectile.
 */
using UnityEngine;
public class FireProjectileCommand : BaseCommand
{
		private GameObject m_projectile;
		private Actor m_actor;
		
		private GameObject m_clone;

		public void Initialize (Actor actor, GameObject projectile)
		{
				m_actor = actor;
				m_projectile = projectile;
				
		}

		public override void Execute ()
		{

				m_clone = (GameObject)Object.Instantiate (m_projectile, m_actor.transform.position, m_actor.transform.rotation);

				m_clone.rigidbody.velocity = m_actor.transform.TransformDirection(new Vector3 (20, 0, 0));
				m_clone.tag = "Projectile";
				
				// Keeps the new projectile from colliding with the actor that fired it.
				Physics.IgnoreCollision (m_clone.collider, m_actor.collider);

		}
}
