/*
 * Draws an on-screen cash counter on every GUI pass. For five seconds after DisplayResearchData is
 * called, it also draws a scrollable list of research entries. DisplayResearchData and AddCash set
 * the state that OnGUI reads, and OnGUI clears the research flag itself once the stored timestamp
 * is old enough.
 */
using UnityEngine;
using System.Collections;

public class Hud : MonoBehaviour 
{
    private bool m_displayResearch;
    private int  m_cashAmount;
    private float timer;
    /// <summary>
    /// Values must be ResearchData, because OnGUI casts each one and any other type throws.
    /// </summary>
    private Hashtable m_researchData = new Hashtable();
    private Vector2 m_scrollViewVector = Vector2.zero;
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    string FormatTime(float fTime)
    {
        System.TimeSpan span = System.TimeSpan.FromSeconds(fTime);
        // Formats whole hours, minutes and seconds; for example, 3725 seconds gives 01:02:05.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds, span.Milliseconds);
    }
    void OnGUI()
    {
        // Anchored 100 pixels from the right edge and 50 from the bottom of the screen.
        Rect cashRect = new Rect(Screen.width - 100, Screen.height - 50, 100, 100);
        GUI.Label(cashRect, "$" + m_cashAmount);

        if (m_displayResearch)
        {
            Rect areaToDisplay = new Rect(10, (Screen.height - 100), (300), (100));
            
            GUILayout.BeginArea(areaToDisplay);
            // Stored so that the scroll position carries over between GUI passes.
            m_scrollViewVector = GUILayout.BeginScrollView(m_scrollViewVector);

            GUILayout.BeginVertical();
            foreach (DictionaryEntry entry in m_researchData)
            {
                GUILayout.Label((((ResearchData)entry.Value).Name + " " + ((ResearchData)entry.Value).Behaviour));
            }

            GUILayout.EndVertical();

            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }


        // timer holds the Time.time of the last DisplayResearchData call, so the list disappears
        // five seconds later.
        if (Time.time >= timer + 5.0f)
        {
            m_displayResearch = false;
        }
    }
    public void DisplayResearchData(Hashtable researchData)
    {
        m_displayResearch = true;
        // Keeps a reference to the caller's table, so later changes to it show up in the list.
        m_researchData = researchData;
        timer = Time.time;
    }
    public void AddCash(int amount)
    {
        m_cashAmount += amount;
    }
}
