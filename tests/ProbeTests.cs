/*
 * Plays the probe loop through clicks: the player picks up the probe at the main base, sets it
 * down, lets it record a nearby creature while its animation is active, carries it back and is
 * paid at the drop-off point. A second test skips the walking and checks the prices for new and
 * repeated research.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProbeTests
{
    // Clicks, at most one each half second, then waits for the player to get there.
    static void Walk(Vector3 to)
    {
        Game.ClickAt(to);
        // The player walks 12 units a second (m_moveSpeed). At 0.02 seconds a frame, 24 units take
        // 100 frames, and adding 25 gives 125.
        Game.Frames(25 + (int)(Vector3.Distance(Game.Player.transform.position, to) / 12 / 0.02f));
    }

    static BaseCreature Creature(string name)
    {
        // First throws if no creature has that name.
        return Engine.objects.Select(o => o.GetComponent<BaseCreature>()).First(c => c != null && c.organismData.m_name == name);
    }

    [Fact]
    public void ProbeRecordsCreaturesWhileActiveAndIsPaidAtTheDropOffPoint()
    {
        Game.Gameplay();
        Walk(Scenes.MainBase);
        Probe probe = GameObject.Find("Probe(Clone)").GetComponent<Probe>();
        Assert.True(probe.m_isAttached);
        Walk(Scenes.MainBase + new Vector3(0, 0, 10));
        // Walking onto the probe's own spot sets it down, as the next assert shows.
        Walk(probe.transform.position);
        Assert.False(probe.m_isAttached);
        Walk(probe.transform.position + new Vector3(0, 0, 25));
        Assert.Equal("active", probe.animation.playing);
        Organism seen = Creature("Glowback").organismData;
        seen.transform.position = probe.transform.position + new Vector3(12, -2.93f, 0);
        HashSet<string> behaviours = new HashSet<string> { seen.m_behaviour };
        // Every frame's behaviour is collected, so each research entry must name a behaviour the
        // creature really showed.
        for (int i = 0; i < 420; i++)
        {
            Game.Frames(1);
            behaviours.Add(seen.m_behaviour);
        }
        ResearchData[] research = probe.ResearchData.Values.Cast<ResearchData>().ToArray();
        Assert.NotEmpty(research);
        Assert.All(research, r => { Assert.Equal("Glowback", r.Name); Assert.Contains(r.Behaviour, behaviours); });
        // Its ten seconds are over: it records nothing more.
        Assert.Equal("idle", probe.animation.playing);
        Creature("Stiltwalker").transform.position = probe.transform.position + new Vector3(-12, -2.93f, 0);
        Game.Frames(10);
        // A second creature placed beside the probe adds nothing once recording is over.
        Assert.Equal(research.Length, probe.ResearchData.Count);

        Walk(probe.transform.position);
        Assert.True(probe.m_isAttached);
        Walk((Game.Player.transform.position + Scenes.DropOffPoint) / 2);
        Walk(Scenes.DropOffPoint);
        // A destroyed Unity Object converts to false: the probe is used up at the drop-off.
        Assert.False(probe);
        string[] screen = Game.Screen();
        // 300 for each recorded entry, all of them new here.
        Assert.Contains("Label \"$" + 300 * research.Length + "\" (924, 718, 100, 100)", screen);
        Assert.All(research, r => Assert.Contains(screen, line => line.StartsWith("Label \"Glowback " + r.Behaviour + "\" (10, ")));
        Game.Frames(250);
        Assert.DoesNotContain(Game.Screen(), line => line.StartsWith("Label \"Glowback"));
    }

    [Fact]
    public void DropOffPaysThreeHundredForNewResearchAndFiftyForARepeat()
    {
        Game.Gameplay();
        HumanGameView view = Game.Player.GetComponent<HumanGameView>();
        Organism organism = Creature("Glowback").organismData;
        foreach (string[] behaviours in new[] { new[] { "Eating", "Playing" }, new[] { "Playing", "Sleeping" } })
        {
            Probe probe = (Probe)Object.Instantiate(view.m_probeObject.GetComponent<Probe>(), Vector3.zero, Quaternion.identity);
            view.AttachObject(probe);
            probe.m_isInitialized = true;
            // The first probe brings Eating and Playing, both new. The second brings Sleeping,
            // which is new, and Playing, a repeat: 3 × 300 + 50 = 950.
            foreach (string behaviour in behaviours) probe.ResearchData.Add(organism.name + " " + behaviour, new ResearchData(organism, behaviour));
            Game.Player.SendMessage("DropOffProbe");
            Game.Frames(1);
        }
        Assert.Contains("Label \"$950\" (924, 718, 100, 100)", Game.Screen());
    }
}
