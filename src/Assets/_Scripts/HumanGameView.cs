/// <summary>
/// Script for updating game screen on human client
/// </summary>
using UnityEngine;
using System.Collections;

public partial class HumanGameView : BaseGameView {
	Vector3 m_moveDirection = Vector3.zero;
	MoveCommand m_moveCommand = new MoveCommand();
	Vector2 m_targetPosition = Vector3.zero;
	/// <summary>
	/// Clicks are sampled at most once per m_clickRate seconds.
	/// </summary>
	float m_nextClick, m_clickRate = .5f;
	
	bool m_hasObject;
	public GameObject m_probeObject;
	BaseItem m_item;
	
	Hashtable m_researchData = new Hashtable();
	
	Vector2 m_lastPosition = Vector2.zero;

	public AudioClip m_dropOff;

	public override void Initialize () {
		BroadcastMessage(new BaseEvents(this, -1));
	}
	
	// Update is called once per frame
	void Update () {
		MouseClick();
		Move();
	}
	
	
	void MouseClick()
	{
		if(Input.GetButton("Fire1") && Time.time > m_nextClick)
		{
			m_nextClick = Time.time + m_clickRate;
			m_targetPosition = Input.mousePosition;
		}	
	}
	
	public override void HandleEvent (BaseEvents eventType)
	{

	}
	
	/// <summary>
	/// Reached by BaseItem through SendMessage. Only one item is held at a time. It is placed 2
	/// units ahead and parented so it moves with the player, and its GUI textures are hidden while
	/// it is carried.
	/// </summary>
	public void AttachObject(BaseItem item)
	{
		if(!m_hasObject)
		{
			m_item = item;
			m_hasObject = true;
			item.m_isAttached = true;
			item.transform.position = transform.position + transform.forward * 2;
			item.transform.parent = transform;
			if(item.m_AnimatedTexture.Length > 0)
			{
				for(int i=0; i<item.m_AnimatedTexture.Length; i++)
				{
					item.m_AnimatedTexture[i].enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Unparents the item and sets its spawn time 2 seconds ahead, so BaseItem.Update does not grab
	/// it again at once.
	/// </summary>
	public void UnAttachObject(BaseItem item)
	{
		if(m_hasObject)
		{
			item.m_isAttached = false;
			m_hasObject = false;
			item.transform.parent = null;
			item.m_spawnTime = Time.time + 2;
			m_item = null;
			
			if(item.m_AnimatedTexture.Length > 0)
			{
				for(int i=0; i<item.m_AnimatedTexture.Length; i++)
				{
					item.m_AnimatedTexture[i].enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Sent by MainBase when the player enters it. A new probe is spawned 2 units ahead only when
	/// nothing is held, and the probe then attaches itself through BaseItem.Update.
	/// </summary>
	public void PickUpProbe()
	{
		if(!m_hasObject)
		{
			Instantiate(m_probeObject, transform.position + transform.forward * 2, transform.rotation);
		}
	}
	
	public void DropOffProbe()
	{
		// Only an item that has been put down at least once can be turned in.
		if(m_hasObject && m_item.m_isInitialized)
		{
			AudioSource.PlayClipAtPoint(m_dropOff, transform.position);
			// This is an exact type comparison, so subclasses of Probe are not scored.
			if(m_item.GetType() == typeof(Probe))
			{
				foreach(DictionaryEntry d in ((Probe)m_item).ResearchData)
				{
					// A new research key earns 300 and a repeat earns 50. For example, 3 entries
					// of which 1 is already stored pay 300+300+50 = 650.
					if(!m_researchData.ContainsKey(d.Key))
					{
						AddCash(300);
						m_researchData.Add(d.Key, d.Value);
					}
					else
					{
						AddCash(50);
					}
				}
				Camera.main.SendMessage("DisplayResearchData", ((Probe)m_item).ResearchData);
			}
			
			Destroy(m_item.gameObject);
			m_hasObject = false;
			m_item = null;
		}
	}

	public void AddCash(int amount)
	{
		Camera.mainCamera.SendMessage("AddCash", amount);
	}

}
