/*
 * Loads Gameplay and checks the generated world: its zones, trees, food and creatures. It also
 * checks the background colour blending between zones, and walking to a clicked ground point with
 * the camera following.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void GameplayGrowsZonesTreesFoodAndCreatures()
    {
        Game.Gameplay();
        WorldGenerator generator = GameObject.Find("WorldGenObject").GetComponent<WorldGenerator>();
        Assert.Equal(36, generator.world.Count);
        Assert.All(generator.world, zone => Assert.NotEqual(new Color(), zone.Value.bgColor));
        GameObject[] trees = Engine.objects.Where(o => o.transform.parent != null && o.transform.parent.GetComponent<ZoneData>() != null).ToArray();
        // Trees are the objects whose parent holds ZoneData: 5 to 7 per zone, so 180 to 252 across
        // 36 zones, both ends included.
        Assert.InRange(trees.Length, 36 * 5, 36 * 7);
        ResourceNode[] food = Engine.objects.Select(o => o.GetComponent<ResourceNode>()).Where(n => n != null).ToArray();
        Assert.NotEmpty(food);
        string[] textures = Engine.objects.Select(o => o.GetComponent<Renderer>()).Where(r => r != null && r.material.mainTexture != null).Select(r => r.material.mainTexture.name).ToArray();
        Assert.Subset(textures.ToHashSet(), new[] { "level1Tex1", "level2Tex1", "level3Tex1", "foodTextures2" }.ToHashSet());
        BaseCreature[] creatures = Engine.objects.Select(o => o.GetComponent<BaseCreature>()).Where(c => c != null).ToArray();
        Assert.NotEmpty(creatures);
        Assert.All(creatures, c =>
        {
            Assert.Equal(c.home, c.transform.position);
            // Home's x and z divided by zoneWidth must give a key of the world, so each creature
            // lives in a generated zone.
            Assert.True(generator.world.ContainsKey(new Vector2(c.home.x, c.home.z) / ZoneData.zoneWidth));
            Assert.Equal(3, c.KnownResourceNodes.Count);
            Assert.All(c.KnownResourceNodes, node => Assert.Contains(node, food.Where(n => n.type == c.favoriteResourceType)));
        });
        Engine.Key("space");
        // Pressing space makes the next frame write these lines, which Game.Output captures.
        Assert.Equal("11\n10\n0\n12\n1\n2\n\n", Game.Output(() => Game.Frames(1)));
    }

    [Fact]
    public void BackgroundFollowsTheZoneColours()
    {
        Game.Gameplay();
        WorldGenerator generator = GameObject.Find("WorldGenObject").GetComponent<WorldGenerator>();
        Color here = generator.world[new Vector2(1, 0)].bgColor, left = generator.world[new Vector2(0, 0)].bgColor;
        Game.Player.transform.position = new Vector3(250, 0, 0);
        Game.Frames(1);
        Assert.Equal(here.ToString(), Camera.main.backgroundColor.ToString());
        Game.Player.transform.position = new Vector3(200, 0, 0);
        Game.Frames(1);
        // At x 200, the colour is four fifths this zone's and one fifth the left zone's. The
        // colours are compared as their printed text.
        Assert.Equal((0.8f * here + 0.2f * left).ToString(), Camera.main.backgroundColor.ToString());
        Assert.Equal(RenderSettings.fogColor, Camera.main.backgroundColor);
    }

    [Fact]
    public void PlayerWalksToTheClickedGroundPointAndTheCameraFollows()
    {
        Game.Gameplay();
        // The click lies 166 pixels right of the screen centre and 83 above it, since Engine.Click
        // counts y from the top, as Game.ClickAt shows.
        Engine.Click(512 + 166, 384 - 83);
        Game.Frames(150);
        Vector3 player = Game.Player.transform.position, camera = Camera.main.transform.position;
        Assert.Equal(210, player.x, 0);
        Assert.Equal(5, player.z, 0);
        Assert.Equal(player.x, camera.x, 1);
        Assert.Equal(player.z, camera.z, 1);
        Game.Frames(10);
        // Move clamps each step to what is left of the path, so once the player arrives it adds
        // zero-length steps and the position holds.
        Assert.Equal(player, Game.Player.transform.position);
    }
}
