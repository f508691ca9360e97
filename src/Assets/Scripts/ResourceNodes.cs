/*
 * Keeps one shared registry of ResourceNode components, grouped by integer type code and created
 * on the first GetInstance call. Tree generation adds nodes to it. Callers can then pick a random
 * node of a given type or log the codes that are known.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class ResourceNodes
{
    /// <summary>
    /// Static, but built by the constructor, which runs only once through GetInstance.
    /// </summary>
    private static Dictionary<int, List<ResourceNode>> nodeList;

    private static ResourceNodes instance; //singleton
    private ResourceNodes()
    {
        nodeList = new Dictionary<int, List<ResourceNode>>();
    }

    public static ResourceNodes GetInstance()
    {
        if (instance == null)
        {
            instance = new ResourceNodes();
        }
        return instance;
    }

    public void AddNode(ResourceNode newNode)
    {
        if (!nodeList.ContainsKey(newNode.type))
        {
            nodeList.Add(newNode.type,new List<ResourceNode>());
        }
        nodeList[newNode.type].Add(newNode);
    }

    /// <summary>
    /// Throws KeyNotFoundException if no node of that type was registered. The int Range excludes
    /// Count, so the index always falls inside the list.
    /// </summary>
    public ResourceNode GetRandomResourceNode(int type)
    {
        return nodeList[type][UnityEngine.Random.Range(0,nodeList[type].Count)];
    }

    public void printNodes()
    {
        String nodeTypes = "";
        foreach (int key in nodeList.Keys)
        {
            // Logs one type code per line.
            nodeTypes += key + "\n";
        }

        Debug.Log(nodeTypes);
    }
}
