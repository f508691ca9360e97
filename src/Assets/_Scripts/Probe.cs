/*
 * A BaseItem that records creatures while it is set down. The first put-down starts a shutdown
 * timer. Until the timer ends, each Creature-tagged collider inside the trigger is counted once
 * and logged as a research entry keyed by name and behaviour. Texture 0 shows timer progress,
 * texture 1 steps once per new creature, and texture 2 appears while the probe is carried and the
 * mouse comes near. HumanGameView reads ResearchData on drop-off.
 */
using UnityEngine;
using System.Collections;

public class Probe : BaseItem {
	float m_shutdownLength;
	/// <summary>
	/// This holds a duration until the first UnAttach turns it into an absolute end time.
	/// </summary>
	public float m_shutdownTime = 10;
	Hashtable m_researchData = new Hashtable();
	Hashtable m_currentVisibleOrganism = new Hashtable();
	
	public AudioClip m_pickUpSound;
	public AudioClip m_placeProbe;
	public AudioClip m_creatureAdded;

	public Hashtable ResearchData
	{
		get{ return m_researchData;}
	}
	
	// Use this for initialization
	void Start () {
		animation.CrossFade("drop");
		base.Start ();
	}
	
	// Update is called once per frame
	new void Update () {
		float timeLeft = m_shutdownTime - Time.time;
		if(timeLeft > 0)
		{
			animation.CrossFade("active");
			// For example, a length of 10 with 4 seconds left gives 0.6 of the strip, which is
			// frame 3 of 5.
			m_AnimatedTexture[0].currentFrame = Mathf.FloorToInt((1 - (timeLeft/m_shutdownLength)) * m_AnimatedTexture[0].frames);
		}
		else
		{
			animation.CrossFade("idle");
		}
		
		if(m_isAttached)
		{
			if(!m_AnimatedTexture[2].enabled)
			{
				if(Vector2.Distance(Input.mousePosition, Camera.main.WorldToScreenPoint(transform.position)) < 10)
				{
					m_AnimatedTexture[2].enabled = true;	
				}
			}
		}
		else if(m_AnimatedTexture[2].enabled)
		{
			m_AnimatedTexture[2].enabled = false;
		}
		base.Update ();
	}
	
	public override void AttachToObject (Transform parent)
	{
		AudioSource.PlayClipAtPoint(m_pickUpSound, transform.position);
		base.AttachToObject (parent);
	}
	
	public override void UnAttach ()
	{
		AudioSource.PlayClipAtPoint(m_placeProbe, transform.position);
		if(!m_isInitialized)
		{
			// Only the first put-down starts the timer, because base.UnAttach then sets
			// m_isInitialized.
			m_shutdownLength = m_shutdownTime;
			m_shutdownTime = Time.time + m_shutdownTime;	
		}
		base.UnAttach ();
	}
	
	void AddOrganism(Organism organism)
	{
		if(!m_isAttached && Time.time <= m_shutdownTime)
		{
			// Organism instances are the keys, so each creature advances the counter once until it
			// leaves.
			if(!m_currentVisibleOrganism.ContainsKey(organism))
			{
				m_AnimatedTexture[1].AddFrame();
				m_currentVisibleOrganism.Add(organism, true);
				AudioSource.PlayClipAtPoint(m_creatureAdded, transform.position);
			}
		}
	}
	
	void RemoveOrganism(Organism organism)
	{
		if(m_currentVisibleOrganism.ContainsKey(organism))
		{
			m_currentVisibleOrganism.Remove(organism);
		}
	}

	void AddResearch(Organism organism, string behaviour)
	{
		if(!m_isAttached && Time.time <= m_shutdownTime)
		{
			ResearchData data = new ResearchData(organism, behaviour);
			// The key joins the GameObject name and the behaviour, so the same creature seen doing
			// something new adds another entry.
			if(!m_researchData.ContainsKey(organism.name + " " + behaviour))
			{
				m_researchData.Add(organism.name + " " + behaviour, data);
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Forwarding keeps BaseItem's tracking of the player.
		base.OnTriggerEnter(other);
	}
	
	void OnTriggerStay(Collider other)
	{
		if(!m_isAttached && other.tag == "Creature")
		{
			Debug.Log("Creature Staying");
			Organism organism = (Organism)other.GetComponent(typeof(Organism));
			AddOrganism(organism);
			AddResearch(organism, organism.m_behaviour);
			Debug.Log(organism.m_name + " is " + organism.m_behaviour);
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Creature")
		{
			Debug.Log("Creature Left");
			Organism organism = (Organism)other.GetComponent(typeof(Organism));
			RemoveOrganism(organism);
		}
		base.OnTriggerExit(other);
	}
}
