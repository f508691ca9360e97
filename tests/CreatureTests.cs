/*
 * Drives one or two creatures of a fresh Gameplay world through eating, sleeping, fleeing and
 * studying. Each test sets a need or a position, steps frames until the expected behaviour or
 * value appears, and then checks where the creature ended up.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Creatures of the Gameplay scene, moved away from their group so that only the case at hand acts on them.
public class CreatureTests
{
    readonly BaseCreature[] creatures;
    static readonly Vector3 away = new Vector3(-1000, -2.93f, -1000);

    /// <summary>
    /// xUnit runs this constructor before each test, and Game.Gameplay restarts the engine, so
    /// every test gets its own world.
    /// </summary>
    public CreatureTests()
    {
        Game.Gameplay();
        creatures = Engine.objects.Select(o => o.GetComponent<BaseCreature>()).Where(c => c != null).ToArray();
    }

    /// <summary>
    /// Runs at most 2000 frames. done is checked before each frame, so no frame runs if it already
    /// holds, and the final assert fails the test on a timeout.
    /// </summary>
    static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 2000 && !done(); i++) Game.Frames(1);
        Assert.True(done());
    }

    /// <summary>
    /// Distance on the ground plane, ignoring y: (0, 5, 0) to (3, 0, 4) gives 5.
    /// </summary>
    static float Flat(Vector3 a, Vector3 b) { return Vector2.Distance(new Vector2(a.x, a.z), new Vector2(b.x, b.z)); }

    [Fact]
    public void HungryCreatureEatsAtAFoodTreeOfItsFavouriteType()
    {
        BaseCreature creature = creatures[0];
        creature.transform.position = away;
        creature.hunger = 100;
        FramesUntil(() => creature.organismData.m_behaviour == "Going somwhere");
        // The creature is moved 30 units along x from its new target, so it has to walk there.
        creature.transform.position = creature.Target + new Vector3(30, 0, 0);
        FramesUntil(() => creature.hunger < 1);
        ResourceNode[] food = Engine.objects.Select(o => o.GetComponent<ResourceNode>()).Where(n => n != null && n.type == creature.favoriteResourceType).ToArray();
        Assert.Contains(food, node => Flat(node.getPosition(), creature.transform.position) <= 5);
    }

    [Fact]
    public void TiredCreatureSleepsAtHome()
    {
        BaseCreature creature = creatures[0];
        creature.transform.position = creature.home + new Vector3(40, 0, 0);
        creature.fatigue = 200;
        FramesUntil(() => creature.organismData.m_behaviour == "Sleeping");
        Assert.Contains(Game.Screen(), line => line.StartsWith("Label \"sleepIcon\""));
        FramesUntil(() => creature.fatigue < 1);
        Assert.True(Flat(creature.home, creature.transform.position) <= 5);
    }

    [Fact]
    public void CreatureFleesThePlayer()
    {
        BaseCreature creature = creatures[0];
        creature.transform.position = away;
        // away - (10, away.y, 0) is (-1010, 0, -1000): ten units along -x from the creature, at y
        // 0.
        Game.Player.transform.position = away - new Vector3(10, away.y, 0);
        Game.Frames(50);
        Assert.Equal("Going somwhere", creature.organismData.m_behaviour);
        Assert.True(Vector3.Distance(Game.Player.transform.position, creature.transform.position) > 18);
        Assert.Equal(away.z, creature.transform.position.z, 1);
    }

    [Fact]
    public void CreatureStudiesATeachingPeerAndLearnsItsFoodTreesButNotOnceThePeerSleeps()
    {
        BaseCreature teacher = creatures[0], student = creatures[1];
        teacher.hungerThreshold = student.hungerThreshold = 1000;
        student.KnownResourceNodes.Clear();
        teacher.transform.position = away;
        student.transform.position = away + new Vector3(5, 0, 0);
        bool studied = false;
        // studied latches once the student is seen Studying. After that, the loop only waits for
        // the student to know every food tree the teacher knows; && skips that check until then.
        FramesUntil(() => (studied |= student.organismData.m_behaviour == "Studying") && teacher.KnownResourceNodes.All(student.KnownResourceNodes.Contains));

        teacher.home = teacher.transform.position;
        teacher.fatigue = 200;
        FramesUntil(() => teacher.organismData.m_behaviour == "Sleeping");
        student.KnownResourceNodes.Clear();
        // Game.Frames(1) is the loop's step, so the check also runs once before the first frame.
        for (int i = 0; i < 300; i++, Game.Frames(1)) Assert.NotEqual("Studying", student.organismData.m_behaviour);
    }
}
