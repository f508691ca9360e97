/*
 * Checks the behaviour-tree composites with action nodes that log their name into calls and answer
 * from a script of results, then compares the logged order and the returned results. xUnit builds
 * a new instance for each test, so the agent and calls start fresh every time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Result = BehaviorLibrary.BehaviorResult;

public class BehaviorTreeTests
{
    readonly Agent agent = new GameObject("agent").AddComponent<Agent>();
    readonly List<string> calls = new List<string>();

    /// <summary>
    /// Each node answers with its results in turn and then keeps repeating the last one:
    /// Node("works", Running, Success) gives Running, Success, Success and so on.
    /// </summary>
    ActionNode Node(string name, params Result[] results)
    {
        int call = 0;
        return new ActionNode((agent, data) => { calls.Add(name); return results[System.Math.Min(call++, results.Length - 1)]; }, name);
    }

    [Fact]
    public void SequenceSelectorAndParalellKeepTheirPlaceBetweenTicks()
    {
        BehavioralTree tree = new BehavioralTree(new Sequence()
            .addNode(new Paralell().setMaster(Node("master", Result.Running, Result.Success)).setSyncronusNode(Node("sync", Result.Running)))
            .addNode(new Selector().addNode(Node("fails", Result.Failure)).addNode(Node("works", Result.Running, Result.Success)))
            .addNode(Node("last", Result.Success)));
        for (int i = 0; i < 6; i++) tree.Tick(agent, null);
        // The second "master" and second "works", with no second "fails", show each composite
        // resuming at its Running child instead of starting over.
        Assert.Equal(new[] { "sync", "master", "sync", "master", "fails", "works", "works", "last" }, calls);
    }

    [Fact]
    public void SequenceFailsAndSelectorFailsAfterItsLastChild()
    {
        Sequence sequence = new Sequence().addNode(Node("a", Result.Success)).addNode(Node("b", Result.Failure));
        // a succeeds, so the sequence answers Running and moves on to b; b's Failure then fails
        // the whole sequence.
        Assert.Equal(Result.Running, sequence.Execute(agent, null));
        Assert.Equal(Result.Failure, sequence.Execute(agent, null));
        Selector selector = new Selector().addNode(Node("c", Result.Failure));
        Assert.Equal(Result.Failure, selector.Execute(agent, null));
    }

    [Fact]
    public void DecoratorRunsItsFunctionOnTheDecoratedNode()
    {
        Decorator inverter = new Decorator(Node("child", Result.Success), (agent, node) =>
            ((BehaviorNode)node).Execute(agent, null) == Result.Success ? Result.Failure : Result.Success, "Inverter");
        BehavioralTree tree = new BehavioralTree(new Selector().addNode(inverter).addNode(Node("fallback", Result.Success)));
        tree.Tick(agent, null);
        tree.Tick(agent, null);
        Assert.Equal(new[] { "child", "fallback" }, calls);
        // nodeInfo gives the node's name on the first line and each child below it, indented by
        // one tab.
        Assert.Equal("Inverter\n\tchild\n", inverter.nodeInfo(0));
    }

    [Fact]
    public void CycleRepeatsItsChildAndFailsWithIt()
    {
        Cycle cycle = new Cycle(3).addNode(Node("child", Result.Success, Result.Success, Result.Success, Result.Success, Result.Failure));
        // Cycle(3) traced: the first two successes give Running, the third completes the round
        // with Success, the fourth starts a new round with Running, and the child's Failure fails
        // the cycle at once.
        Assert.Equal(Result.Running, cycle.Execute(agent, null));
        Assert.Equal(Result.Running, cycle.Execute(agent, null));
        Assert.Equal(Result.Success, cycle.Execute(agent, null));
        Assert.Equal(Result.Running, cycle.Execute(agent, null));
        Assert.Equal(Result.Failure, cycle.Execute(agent, null));
        Assert.StartsWith("Cycle\n", cycle.nodeInfo(0));
    }
}
