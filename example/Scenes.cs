// The host's part of the scenes: the objects that the scripts look up or are handed, with blank
// placeholder art (textures named after their field) and empty sound clips.
using UnityEngine;

public static class Scenes
{
    // The player starts near the creatures of the zone at (250, 0); the main base is 20 to its right, the drop-off 20 to its left.
    public static readonly Vector3 PlayerStart = new Vector3(200, 0, 0);
    public static readonly Vector3 MainBase = PlayerStart + new Vector3(20, 0, 0);
    public static readonly Vector3 DropOffPoint = PlayerStart - new Vector3(20, 0, 0);

    /// <summary>
    /// Maps each scene name to the method that builds it. Engine.LoadLevel looks the name up in
    /// that dictionary, so this must run before the first LoadLevel, and a name not registered here
    /// fails with KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Initialize", Initialize);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Gameplay", Gameplay);
    }

    /// <summary>
    /// The art is only a blank texture of the given size. Its name is what the GUI records for a
    /// label or button, so the name is what appears in the printed screen.
    /// </summary>
    static Texture2D Art(string name, int width, int height)
    {
        return new Texture2D(width, height) { name = name };
    }

    /// <summary>
    /// The start scene puts four scripts together on one object named Initialize and gives
    /// InitializeGUI an object of its own.
    /// </summary>
    static void Initialize()
    {
        GameObject initialize = new GameObject("Initialize");
        initialize.AddComponent<Initialize>();
        initialize.AddComponent<GameViewManager>();
        initialize.AddComponent<MenuManager>();
        initialize.AddComponent<SyncDataManager>();
        new GameObject("InitializeGUI").AddComponent<InitializeGUI>();
    }

    static void MainMenu()
    {
        GameObject scene = new GameObject("MainMenuScene");
        scene.AddComponent<MainMenuScene>();
        // Both menus sit on the same object as MainMenuScene. Each gets its own texture objects,
        // even the two that are both named beginMission.
        MainMenu menu = scene.AddComponent<MainMenu>();
        menu.backdrop = Art("backdrop", 1024, 768);
        menu.beginMission = Art("beginMission", 128, 64);
        menu.howToPlay = Art("howToPlay", 128, 64);
        menu.aldeVia = Art("aldeVia", 64, 32);
        menu.link = Art("link", 64, 32);
        HowToPlayMenu howTo = scene.AddComponent<HowToPlayMenu>();
        howTo.backdrop = Art("howToPlayBackdrop", 1024, 768);
        howTo.beginMission = Art("beginMission", 128, 64);
        howTo.mainMenu = Art("mainMenu", 128, 64);
    }

    /// <summary>
    /// Each part gets a Renderer, whose material is created on its first read, so whoever takes the
    /// part can set its texture.
    /// </summary>
    static GameObject Part(string name)
    {
        GameObject part = GameObject.Prefab(name);
        part.AddComponent<Renderer>();
        return part;
    }

    /// <summary>
    /// Names run from name0 upward: Textures("level1Tex", 2) gives level1Tex0 and level1Tex1, each
    /// 64 by 64.
    /// </summary>
    static Texture2D[] Textures(string name, int count)
    {
        Texture2D[] textures = new Texture2D[count];
        for (int i = 0; i < count; i++) textures[i] = Art(name + i, 64, 64);
        return textures;
    }

    /// <summary>
    /// The Organism takes the prefab's name and is handed to the BaseCreature together with the
    /// AudioSource, the two clips call and chirp, the thresholds 50 and 100 and six icons.
    /// favoriteResourceType is whatever the caller passes: 0 for Glowback and 1 for Stiltwalker in
    /// Gameplay.
    /// </summary>
    static GameObject Creature(string name, int favoriteResourceType)
    {
        GameObject creature = GameObject.Prefab(name);
        creature.tag = "Creature";
        BaseCreature behaviour = creature.AddComponent<BaseCreature>();
        Organism organism = creature.AddComponent<Organism>();
        organism.m_name = name;
        creature.AddComponent<Animation>();
        SphereCollider reach = creature.AddComponent<SphereCollider>();
        reach.radius = 0.1f;
        reach.isTrigger = true;
        behaviour.organismData = organism;
        behaviour.source = creature.AddComponent<AudioSource>();
        behaviour.sounds = new[] { new AudioClip { name = "call" }, new AudioClip { name = "chirp" } };
        behaviour.favoriteResourceType = favoriteResourceType;
        behaviour.hungerThreshold = 50;
        behaviour.fatigueThreshold = 100;
        behaviour.sleepIcon = Art("sleepIcon", 64, 64);
        behaviour.playIcon = Art("playIcon", 64, 64);
        behaviour.teachIcon = Art("teachIcon", 64, 64);
        behaviour.studyIcon = Art("studyIcon", 64, 64);
        behaviour.learnIcon = Art("learnIcon", 64, 64);
        behaviour.eatIcon = Art("eatIcon", 64, 64);
        return creature;
    }

    /// <summary>
    /// m_AnimatedTexture[i] is the component made for images[i], so index 0 gets probeTimer, 1 gets
    /// probeCreatures and 2 gets probeHighlight, all 256 by 32 with frames 8 and fps 4.
    /// </summary>
    static GameObject Probe()
    {
        GameObject probe = GameObject.Prefab("Probe");
        Probe item = probe.AddComponent<Probe>();
        probe.AddComponent<Animation>();
        item.m_pickUpSound = new AudioClip { name = "pickUp" };
        item.m_placeProbe = new AudioClip { name = "placeProbe" };
        item.m_creatureAdded = new AudioClip { name = "creatureAdded" };
        string[] images = { "probeTimer", "probeCreatures", "probeHighlight" };
        item.m_AnimatedTexture = new AnimatedGUITexture[images.Length];
        for (int i = 0; i < images.Length; i++)
        {
            item.m_AnimatedTexture[i] = probe.AddComponent<AnimatedGUITexture>();
            item.m_AnimatedTexture[i].image = Art(images[i], 256, 32);
            item.m_AnimatedTexture[i].frames = 8;
            item.m_AnimatedTexture[i].fps = 4;
        }
        return probe;
    }

    /// <summary>
    /// A bare object with a trigger sphere at the given point. The caller adds the script that goes
    /// with it.
    /// </summary>
    static GameObject Trigger(string name, Vector3 position, float radius)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        SphereCollider trigger = o.AddComponent<SphereCollider>();
        trigger.radius = radius;
        trigger.isTrigger = true;
        return o;
    }

    static void Gameplay()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        // The camera starts 40 above PlayerStart, and Euler(90, 0, 0) turns its forward (0, 0, 1)
        // into (0, -1, 0), straight down. With a focal length of 384 / tan 30°, about 665 pixels,
        // screen right runs along world +x and mouse y upward along +z. The main base, 20 to the
        // right, lies about 20 / 40 × 665 ≈ 333 pixels right of the centre at 512, near screen x
        // 845.
        camera.transform.position = PlayerStart + new Vector3(0, 40, 0);
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<Hud>();

        GameObject player = new GameObject("PlayerPrefab");
        player.tag = "Player";
        // The player stands on the plane y = 0, which is the height Move projects clicks onto.
        player.transform.position = PlayerStart;
        player.AddComponent<CharacterController>();
        player.AddComponent<NetworkView>();
        player.AddComponent<Actor>();
        HumanGameView view = player.AddComponent<HumanGameView>();
        // HumanGameView gets a fresh Probe prefab and its own dropOff clip.
        view.m_probeObject = Probe();
        view.m_dropOff = new AudioClip { name = "dropOff" };
        camera.AddComponent<CameraFollow>().target = player.transform;

        GameObject world = new GameObject("WorldGenObject");
        WorldGenerator generator = world.AddComponent<WorldGenerator>();
        ILikeTrees trees = world.AddComponent<ILikeTrees>();
        CreatureSpawner spawner = world.AddComponent<CreatureSpawner>();
        GameObject zone = GameObject.Prefab("Zone");
        zone.AddComponent<ZoneData>();
        SphereCollider zoneTrigger = zone.AddComponent<SphereCollider>();
        zoneTrigger.radius = ZoneData.zoneWidth * 0.71f;
        zoneTrigger.isTrigger = true;
        // The generator is wired to the zone prefab and to the tree and creature generators that
        // share its object.
        generator.Zone = zone;
        generator.treeGenerator = trees;
        generator.creatureGenerator = spawner;
        trees.treeParts = new[] { Part("Trunk"), Part("Branch"), Part("Canopy") };
        trees.level1Tex = Textures("level1Tex", 2);
        trees.level2Tex = Textures("level2Tex", 2);
        trees.level3Tex = Textures("level3Tex", 2);
        trees.foodParts = new[] { Part("Pod"), Part("Berry") };
        trees.foodTextures = Textures("foodTextures", 3);
        spawner.creatures = new[] { Creature("Glowback", 0), Creature("Stiltwalker", 1) };

        // The base ends up at (220, 0, 0) and the drop-off point at (180, 0, 0), each a trigger of
        // radius 3.
        Trigger("MainBase", MainBase, 3).AddComponent<MainBase>();
        Trigger("ProbeDropOffPoint", DropOffPoint, 3).AddComponent<ProbeDropOffPoint>();
    }
}
