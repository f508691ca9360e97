/*
 * Stores per-agent integer counters keyed by node ID strings, which composite nodes use to
 * remember which child or repetition they are on between ticks. GetCounter creates a missing key
 * at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class Agent : MonoBehaviour 
{
    
    private Dictionary<string, int> nodeCounter;
    private int LargestSize;
	// Use this for initialization
	public Agent() 
    {
        nodeCounter = new Dictionary<string, int>();
	}

    public int GetCounter(string key)
    {
        if (nodeCounter.ContainsKey(key) == true)
        {
            return nodeCounter[key];
        }
        else
        {
            CreateNodeCounter(key);
            return 0;
        }
    }

    int CreateNodeCounter(string key)
    {
        nodeCounter.Add(key, 0);
        return 0;
    }

    /// <summary>
    /// Only an existing key is incremented, so on an unknown key the first call returns 0 and
    /// creates it; callers read the key first.
    /// </summary>
    public int IncreaseCounter(string key)
    {
        if (nodeCounter.ContainsKey(key) == true)
        {
            nodeCounter[key] = nodeCounter[key] + 1; 
        }
        return GetCounter(key);
    }

    public int ResetCounter(string key)
    {
        nodeCounter[key] = 0;
        return 0;
    }
    

}
