/*
 * Stores each zone's background color. While the player is inside the zone's trigger, it blends
 * the colors of the four nearest grid zones by the player's position and uses the result for the
 * fog and camera background. The zone size constants are static and shared with the world
 * generator. Awake looks up the player and generator objects by name, so both must exist whenever
 * a zone is created.
 */
using UnityEngine;

public class ZoneData : MonoBehaviour {
    public static float treeWidth = 50;
    /// <summary>
    /// 250 units, so a zone is five tree widths across.
    /// </summary>
    public static float zoneWidth = treeWidth*5;
    /// <summary>
    /// Static, so every zone shares the player transform found most recently.
    /// </summary>
    static Transform playerPosition;
    public Color bgColor;
    WorldGenerator theGenerator;
    void Awake()
    {
        playerPosition = GameObject.Find("PlayerPrefab").transform;
        theGenerator = (WorldGenerator)GameObject.Find("WorldGenObject").GetComponent(typeof(WorldGenerator));
    }	
    // Update is called once per frame
    void Update () {
	}

    /// <summary>
    /// Linear blend with t = (pos − x1) / (x2 − x1), returning c1 at x2 and c2 at x1. t is not
    /// clamped, so positions outside the range extrapolate. For example, x1 0, x2 250 and pos 50
    /// give 0.2·c1 + 0.8·c2.
    /// </summary>
    Color blendedColor(float pos, float x1, float x2, Color c1, Color c2, float transitionWidth)
    {
        float distFrom1 = x2 - x1;
        float t = (pos - x1);
        t /= distFrom1;
        return t*c1 + (1 - t)*c2;
    }
    /// <summary>
    /// Blends toward the left neighbour's color by player x, or toward black when no zone lies
    /// there.
    /// </summary>
    Color SampleLeft()
    {
        Vector2 gridLocation = new Vector2(transform.position.x / zoneWidth, transform.position.z / zoneWidth);
        if (theGenerator.world.ContainsKey(new Vector2(-1,0)+gridLocation))
        {
           return blendedColor(playerPosition.position.x,transform.position.x - zoneWidth,transform.position.x,bgColor,theGenerator.world[new Vector2(-1,0)+gridLocation].bgColor,.4f);
        }
        return blendedColor(playerPosition.position.x,transform.position.x - zoneWidth,transform.position.x,bgColor,new Color(0,0,0),.4f);
    }
    Color SampleRight()
    {
        Vector2 gridLocation = new Vector2(transform.position.x / zoneWidth, transform.position.z / zoneWidth);
        if (theGenerator.world.ContainsKey(new Vector2(1, 0) + gridLocation))
        {
            return blendedColor(playerPosition.position.x, transform.position.x, transform.position.x + zoneWidth, theGenerator.world[new Vector2(1, 0) + gridLocation].bgColor, bgColor,.4f);
        }
        return blendedColor(playerPosition.position.x, transform.position.x, transform.position.x + zoneWidth, new Color(0,0,0),bgColor,1);
    }

	void OnTriggerStay(Collider collisionInfo) {
		if (collisionInfo.tag == "Player") {
            Vector2 gridLocation = new Vector2(transform.position.x / zoneWidth, transform.position.z / zoneWidth); 
            float xbound1, xbound2, zbound1, zbound2;
            
            // Picks the neighbouring column on the side the player is on. In both branches xbound2
            // is the lower x and xbound1 the higher.
            if (playerPosition.position.x > transform.position.x)
            {
                xbound1 = transform.position.x + zoneWidth;
                xbound2 = transform.position.x;
            }
            else
            {
                xbound2 = transform.position.x - zoneWidth;
                xbound1 = transform.position.x;
            }
            // Does the same for z, with zbound1 as the lower bound and zbound2 as the upper.
            if (playerPosition.position.z > transform.position.z)
            {
                zbound1 = transform.position.z;
                zbound2 = transform.position.z + zoneWidth;
            }
            else
            {
                zbound2 = transform.position.z;
                zbound1 = transform.position.z - zoneWidth;
            }

            // Blends each row across x, reaching the color of the zone at xbound1 when the
            // player's x equals xbound1. For example, with the zone centre at 250 and player x at
            // 300, t is 0.2, giving 0.2 of the zone at 500 and 0.8 of this zone.
            Color bottom = blendedColor(playerPosition.position.x, xbound2, xbound1, theGenerator.getZoneColor(new Vector2(xbound1,zbound1)), theGenerator.getZoneColor(new Vector2(xbound2,zbound1)),1f);
            Color top = blendedColor(playerPosition.position.x, xbound2, xbound1, theGenerator.getZoneColor(new Vector2(xbound1,zbound2)), theGenerator.getZoneColor(new Vector2(xbound2,zbound2)), 1f);
            // Mixes the two rows by z, reaching the top row at zbound2.
            Color final = blendedColor(playerPosition.position.z, zbound1, zbound2, top, bottom, 1f);
            RenderSettings.fogColor = final;
            // The camera's clear color copies the fog so that distant geometry fades into the
            // background.
            Camera.main.backgroundColor = RenderSettings.fogColor;
        }
	}
}
