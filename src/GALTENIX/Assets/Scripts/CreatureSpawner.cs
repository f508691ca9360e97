/*
 * Spawns creature prefabs in turn. GetCreature instantiates the prefab at CreatureCounter with a
 * random size, gives the creature three random resource nodes of its favourite type and makes the
 * spawn point its home. IncreaseCounter moves on to the next prefab.
 */
using UnityEngine;

public class CreatureSpawner : MonoBehaviour {
    public GameObject[] creatures;
    
    int CreatureCounter;

	// Use this for initialization
	void Start () {
	
	}

    public void IncreaseCounter()
    {
        // Wraps around: with three prefabs the index goes 0, 1, 2, 0; an empty array makes the
        // modulo divide by zero.
        CreatureCounter = (CreatureCounter + 1) % (creatures.Length);
    }

    public void GetCreature(Vector3 pos)
    {

        GameObject clone = (GameObject)Instantiate(creatures[CreatureCounter], pos, Quaternion.identity);
        
        // Integer Range excludes its maximum, so scale is 135 to 169, and x varies by a further
        // -10 to 9.
        float scale = UnityEngine.Random.Range(135, 170);
        clone.transform.localScale = new Vector3(scale + UnityEngine.Random.Range(-10,10), scale, scale);
      
        BaseCreature clonedCreature = (BaseCreature)clone.GetComponent(typeof(BaseCreature));
        
        clonedCreature.AddResource(ResourceNodes.GetInstance().GetRandomResourceNode(clonedCreature.favoriteResourceType));
        clonedCreature.AddResource(ResourceNodes.GetInstance().GetRandomResourceNode(clonedCreature.favoriteResourceType));
        clonedCreature.AddResource(ResourceNodes.GetInstance().GetRandomResourceNode(clonedCreature.favoriteResourceType));

        clonedCreature.home = pos;
    }

}
