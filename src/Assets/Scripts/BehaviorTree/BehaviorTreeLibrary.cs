/*
 * Keeps a private list of behavior trees, created empty when the library is constructed.
 */
using UnityEngine;
using System.Collections.Generic;
public class BehaviorTreeLibrary
{
    List<BehavioralTree> treeCollection;

    public BehaviorTreeLibrary()
    {
        treeCollection = new List<BehavioralTree>();
    }

    void Start()
    {
    }

    void Update()
    {

    }

}
