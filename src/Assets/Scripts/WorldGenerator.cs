/*
 * Builds the world at startup as a 6×6 grid of zone objects. Each zone is filled with randomly
 * placed trees, given a background color from a fixed palette, and recorded in a dictionary keyed
 * by grid coordinates. Creatures are then scattered into roughly 60% of the zones. Zones read the
 * dictionary through world and getZoneColor for their fog blending, so Awake must fill the palette
 * and dictionary before Start generates sectors.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldGenerator : MonoBehaviour {
	private static WorldGenerator singleton;
    public GameObject Zone;
    public ILikeTrees treeGenerator;
    public CreatureSpawner creatureGenerator;
    /// <summary>
    /// Keyed by integer-valued grid coordinates; a zone's world position is its key multiplied by
    /// ZoneData.zoneWidth.
    /// </summary>
    public Dictionary<Vector2, ZoneData> world;
    /// <summary>
    /// Twelve fixed colors, and each zone picks one at random.
    /// </summary>
    private List<Color> allTheColors;
    private Dictionary<Color, List<Color>> specialAdjacentColors;
	// Use this for initialization
	void Awake () {
        world = new Dictionary<Vector2, ZoneData>();
        allTheColors = new List<Color>();
        allTheColors.Add(new Color(.6745098f, .77254903f,.8f));
        allTheColors.Add(new Color(.5176471f, .78431374f, .96862745f));
        allTheColors.Add(new Color(0.000f, .9882353f, 0.8156863f));
        allTheColors.Add(new Color(.52156866f, 1.000f, .7921569f));
        allTheColors.Add(new Color(.21176471f, .9882353f, 0.6509804f));
        allTheColors.Add(new Color(.21176471f, .9882353f, .4862745f));
        allTheColors.Add(new Color(0.000f, .99607843f, .3529412f));
        allTheColors.Add(new Color(0.10980392f, 0.9490196f, 0.000f));
        allTheColors.Add(new Color(.5921569f, 1.000f, .10980392f));
        allTheColors.Add(new Color(.8901961f, 1.000f, .13725491f));
        allTheColors.Add(new Color(1.000f, .7882353f, .13725491f));
        allTheColors.Add(new Color(1.000f, .5411765f, 0.000f));
	}

    void generateSector(Vector2 Location)
    {
       // The integer Range excludes its upper bound, so each zone gets 5 to 7 trees.
       int numTrees = Random.Range(5, 8);
       GameObject newTree;
       GameObject newZoneObject;
       ZoneData thisZone;
       List<Vector2> treePositionList = new List<Vector2>();
       float zoneRadius = ZoneData.zoneWidth/2;
       // The width and height fields here hold the zone's far edges, and the sampling below reads
       // them as upper bounds. With zoneWidth 250, Location (1, 0) gives x in 125–375 and y in
       // −125–125.
       Rect thisZoneRect = new Rect(Location.x * ZoneData.zoneWidth - zoneRadius, Location.y * ZoneData.zoneWidth - zoneRadius, Location.x * ZoneData.zoneWidth + zoneRadius, Location.y * ZoneData.zoneWidth + zoneRadius);
       newZoneObject = (GameObject)Instantiate(Zone, new Vector3(Location.x * ZoneData.zoneWidth, 0, Location.y * ZoneData.zoneWidth), Quaternion.identity);
       thisZone = (ZoneData)newZoneObject.GetComponent(typeof(ZoneData));

       for (int i = 0; i < numTrees; )
       {
           int collisionCounter = 0;
           bool outOfRange = true;
           Vector2 newPosition = new Vector2(Random.Range(thisZoneRect.left, thisZoneRect.width), Random.Range(thisZoneRect.top, thisZoneRect.height) );
           foreach (Vector2 pos in treePositionList)
           {
               // Rejects any spot closer than 60 units (treeWidth 50 × 1.2) to a tree already
               // placed in this zone.
               if (Vector2.Distance(pos, newPosition) < ZoneData.treeWidth*1.2) { outOfRange = false; break; }
           }
           if (outOfRange)
           {
               newTree = treeGenerator.gimmeATree();
               // Replaces the scale that the tree generator set.
               newTree.transform.localScale = new Vector3(680, 380, 680);
               newTree.transform.position = new Vector3(newPosition.x, .5f, newPosition.y);
               // Parented so that each tree belongs to its zone object.
               newTree.transform.parent = newZoneObject.transform;
               treePositionList.Add(newPosition);
               i++;
           }
           else {
               collisionCounter++;
           }
           if (collisionCounter > 8)
           {
               i++;
           }
       }
       int randomColor = Random.Range(0, allTheColors.Count);
       thisZone.bgColor = allTheColors[randomColor];

       // Dictionary.Add throws if the same location is generated twice.
       world.Add(Location, thisZone);
    }

    public Color getZoneColor(Vector2 pos)
    {
        // Converts a world position to grid coordinates. Only exact multiples of zoneWidth match a
        // key: (500, −250) finds (2, −1), while (510, 0) falls through to black.
        pos /= ZoneData.zoneWidth;
        
        if (world.ContainsKey(pos)) { return world[pos].bgColor; }
        // Returns black for positions outside the generated grid.
        return new Color(0, 0, 0);
    }

	void Start () 
    {
        // Runs from −2 to 3 on both axes, giving 36 sectors.
        for (int i = -2; i < 4; i++)
        {
            for (int  j = -2; j < 4; j++)
            {
                Vector2 zone = new Vector2(i, j);
                generateSector(zone);
            }
        }
        for (int i = -2; i < 4; i++)
        {
            for (int j = -2; j < 4; j++)
            {
                // Roughly 60% of zones get creatures.
                if (Random.value > .4)
                {
                    // Integer arguments give 3 to 7 creatures, all requested at the zone's center.
                    float numSpawns = Random.Range(3, 8);
                    for(int k=0;k<numSpawns;k++)
                    {
                        creatureGenerator.GetCreature(new Vector3(i * ZoneData.zoneWidth, -2.93f, j * ZoneData.zoneWidth));
                    }
                    creatureGenerator.IncreaseCounter();
                    
                }
            }
        }
	}
    void Update()
    {
        // Debug aid that logs every registered resource type code.
        if (Input.GetKeyDown("space"))
        {
            ResourceNodes.GetInstance().printNodes();
        }
    }
}
