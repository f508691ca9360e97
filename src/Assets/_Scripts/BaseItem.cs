/*
 * A pickup that the player can carry. Start adds a trigger sphere, so OnTriggerEnter and
 * OnTriggerExit track the Player-tagged collider. Update attaches the item once that player is
 * within 3 units and facing it. The receiving objects do the reparenting: the item sends
 * "AttachObject" to the player and "UnAttachObject" to its current parent. Clicking within 10
 * pixels of the item's screen position releases it.
 */
using UnityEngine;

public class BaseItem : MonoBehaviour {
	public bool m_isInitialized;
	public bool m_isAttached;
	Transform m_player;
	/// <summary>
	/// Update attaches only after this time, so a receiver can push it forward to delay the next
	/// pickup.
	/// </summary>
	public float m_spawnTime;
	public AnimatedGUITexture[] m_AnimatedTexture;
	
	public float m_radius = 10f;

	public void Start ()
	{
		SphereCollider sphereCollider = (SphereCollider)gameObject.AddComponent(typeof(SphereCollider));
		sphereCollider.radius = m_radius;
		sphereCollider.isTrigger = true;
		m_spawnTime = Time.time;
	}
	
	public void Update()
	{
		if(m_player != null && !m_isAttached && Time.time >= m_spawnTime)
		{
			float dist = Vector3.Distance(m_player.position, transform.position);
			if(dist < 3)
			{
				Vector3 dir = transform.position - m_player.position;
				dir.Normalize();
				// A dot above 0.5 means the item lies within about 60 degrees of where the player
				// faces.
				float dot = Vector3.Dot(m_player.forward, dir);
				if (dot > 0.5f)
				{
					AttachToObject(m_player);
				}
			}
		}
		if(m_isAttached && Input.GetButton("Fire1") &&
			 Vector2.Distance(Input.mousePosition, Camera.main.WorldToScreenPoint(transform.position)) < 10)
		{
			UnAttach();
		}
	}
	
	public virtual void AttachToObject(Transform parent)
	{
		parent.SendMessage("AttachObject", this);
	}
	
	public virtual void UnAttach()
	{
		// Marks an item that has been put down at least once; the flag is never cleared here.
		if(!m_isInitialized)
		{
			m_isInitialized = true;
		}
		transform.parent.SendMessage("UnAttachObject", this);
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			m_player = other.gameObject.transform;
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			m_player = null;
		}
	}
}
