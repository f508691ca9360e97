/*
 * Lazily created singleton that hands out sequential string IDs starting at "0"; composite nodes
 * use them as distinct counter keys in the agent.
 */
using UnityEngine;

public class IDGenerator 
{
    static IDGenerator instance;

    private IDGenerator()
    {
    }

    static int m_IDCount = -1;


    public static IDGenerator GetInstance()
    {
        if (instance == null)
        {
            instance = new IDGenerator();
        }

        return instance;
    }

    public string GetID()
    {
        m_IDCount++;
        return m_IDCount.ToString();
    }
}
