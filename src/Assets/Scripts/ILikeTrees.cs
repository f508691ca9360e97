/*
 * Builds procedural trees: a base piece with up to three rings of child pieces laid around it in
 * the XZ plane, each ring farther out and lower than the one before. One random index picks a
 * matching texture from each texture array. About four trees in five carry food pods and register
 * a ResourceNode in the shared ResourceNodes registry. Start makes one tree at the origin, and
 * gimmeATree lets other components, such as the world generator, ask for more trees with the same
 * settings.
 */
using UnityEngine;

public class ILikeTrees : MonoBehaviour {
	public GameObject[] treeParts;
    public Texture2D[] level1Tex;
    public Texture2D[] level2Tex;
    public Texture2D[] level3Tex;
	public GameObject[] foodParts;
    public Texture2D[] foodTextures;
    /// <summary>
    /// Ring radius bounds. The rings scale them by 60, 100 and 100–200, so the defaults give radii
    /// of 0.6–1.2, 1–2 and 2–4 around the origin.
    /// </summary>
    public float minDistFromCenter = .01f;
    public float maxDistFromCenter = .02f;
    /// <summary>
    /// Turned into angle steps of 360 divided by these values, so the defaults give steps between
    /// 45 and 72 degrees and 5 to 8 pieces per ring.
    /// </summary>
    public float minNumPods = 5;
    public float maxNumPods = 8;
	// Use this for initialization
	void Start () {
        // 360/5 = 72 and 360/8 = 45 become the bounds for the angle step.
        GameObject newTree = ICanHazTreePlz(treeParts, minDistFromCenter, maxDistFromCenter, 360 / minNumPods, 360 / maxNumPods, true);
        newTree.transform.localScale = new Vector3(579f, 579f, 579f);
        newTree.transform.position = new Vector3(0f, .5f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public GameObject gimmeATree(){
		return ICanHazTreePlz(treeParts, minDistFromCenter, maxDistFromCenter, 360 / minNumPods, 360 / maxNumPods, true);
	}

	/// <summary>
	/// whatILookLike needs at least three prefabs. level2Tex and level3Tex need at least as many
	/// entries as level1Tex, because the single index tex selects from all three arrays.
	/// </summary>
	private GameObject ICanHazTreePlz(GameObject[] whatILookLike, float minRange, float maxRange, float minAngles, float maxAngles, bool multitop)
	{
		bool hasFood = false;
		// A roll above 0.2 makes the tree bear food, roughly four trees in five.
		float hasFoodCheck = Random.value;
        int foodType = Random.Range(0, foodParts.Length);
        int foodTexture = Random.Range(0, foodTextures.Length);
        int tex = Random.Range(0, level1Tex.Length);

		Vector3 tempPosition,top,newTop;
		tempPosition = new Vector3(0,0,0);
		top = tempPosition;
        // The base piece is created at height 0.5 and scaled by 100. Ring pieces are later
        // parented to it with a local scale of 1.
        GameObject newTree = (GameObject)Instantiate(whatILookLike[0], new Vector3(0,.5f,0), Quaternion.identity);
        newTree.renderer.material.mainTexture = level1Tex[tex];
            newTree.transform.localScale = new Vector3(100f,100f,100f);
        bool firstTree = true;


        if (hasFoodCheck > .2f)
        {
            hasFood = true;
            ResourceNode temp = (ResourceNode)newTree.AddComponent("ResourceNode");
            // Packs the pod prefab and texture into one code; for example, foodType 2 with
            // foodTexture 3 gives 23. Codes stay distinct only while there are fewer than ten food
            // textures.
            temp.type = (foodType * 10) + foodTexture;
            // Registered under that code so that requests for this food type can find the tree.
            ResourceNodes.GetInstance().AddNode(temp);
        }
        if (multitop)
        {
            // i is the angle in degrees. Each step is random between the two bounds, so spacing is
            // uneven and the number of pieces varies.
            for (float i = 0; i < 360; i += Random.Range(minAngles, maxAngles))
            {
                newTop = convertPolarToRect(i, Random.Range(minRange * 60, maxRange * 60));
                if (firstTree)
                {
                    tempPosition = newTop + new Vector3(5, 0, 0);
                }
                // Inner-ring pieces reuse prefab 0 and sink by up to 0.2.
                GameObject topType = (GameObject)Instantiate(whatILookLike[0], newTop + new Vector3(0, Random.Range(0f, -.2f), 0), Quaternion.identity);
                topType.renderer.material.mainTexture = level1Tex[tex];
                topType.transform.parent = newTree.transform;
                topType.transform.Rotate(new Vector3(0, 1, 0), Random.Range(0, 360));
                topType.transform.localScale = new Vector3(1f, 1f, 1f);

                tempPosition = newTop;
            }
        }
		// The middle ring is always built, sinks its pieces by up to 1.5, and is the first ring to
		// get pods.
		for (float i =0;i < 360;i += Random.Range(minAngles,maxAngles))
		{
			newTop = convertPolarToRect(i,Random.Range(minRange*100,maxRange*100));
			if (firstTree)
			{
				tempPosition = newTop + new Vector3(5,0,0);
			}
			GameObject topType = (GameObject)Instantiate(whatILookLike[1],newTop + new Vector3(0,Random.Range(0f,-1.5f),0),Quaternion.identity);
            topType.renderer.material.mainTexture = level2Tex[tex];
            topType.transform.parent = newTree.transform;
            topType.transform.Rotate(new Vector3(0, 1, 0),Random.Range(0,360));
            topType.transform.localScale = new Vector3(1f, 1f, 1f);
			tempPosition = newTop;
			// On a food tree, the first middle piece always gets a pod. firstTree is then cleared,
			// so later pieces get a pod only on a 75% roll.
			if (firstTree && hasFood != false) {
					// The pod is spawned at the piece's position and parented to it, so it moves
					// and rotates with that piece.
					GameObject thePod = (GameObject)Instantiate (foodParts [foodType], topType.transform.position, Quaternion.identity);
                    thePod.renderer.material.mainTexture = foodTextures[foodTexture];
				thePod.transform.parent = topType.transform;
				thePod.transform.Rotate (new Vector3 (0, 1, 0), Random.Range (0, 360));
                thePod.transform.localScale = new Vector3(1f, 1f, 1f);
				top = newTop;
				firstTree = false;
			}
			else if (hasFood && Random.value >= .25){
					GameObject thePod = (GameObject)Instantiate (foodParts [foodType], topType.transform.position, Quaternion.identity);
                        thePod.renderer.material.mainTexture = foodTextures[foodTexture];
				thePod.transform.parent = topType.transform;
				thePod.transform.Rotate (new Vector3 (0, 1, 0), Random.Range (0, 360));
                thePod.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}	
		// Reset for the outer ring. This loop never clears it again, so on a food tree every outer
		// piece takes the first branch and gets a pod.
		firstTree = true;
		for (float i =0;i < 360;i += Random.Range(minAngles,maxAngles))
		{
			// The outer radius starts at the middle ring's maximum, so outer pieces sit beyond the
			// middle ring.
			newTop = convertPolarToRect(i,Random.Range(maxRange*100, maxRange*200));
			GameObject topType = (GameObject)Instantiate(whatILookLike[2],newTop + new Vector3(0,Random.Range(-2f,-3.5f),0),Quaternion.identity);
            topType.renderer.material.mainTexture = level3Tex[tex];
            topType.transform.parent = newTree.transform;
            topType.transform.Rotate(new Vector3(0, 1, 0),Random.Range(0,360));
            topType.transform.localScale = new Vector3(1f, 1f, 1f);

			if (firstTree && hasFood != false) {
				GameObject thePod = (GameObject)Instantiate (foodParts [foodType], topType.transform.position, Quaternion.identity);
				thePod.renderer.material.mainTexture = foodTextures[foodTexture];
				thePod.transform.parent = topType.transform;
				thePod.transform.Rotate (new Vector3 (0, 1, 0), Random.Range (0, 360));
                thePod.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else if (hasFood && Random.value >= .25){
				GameObject thePod = (GameObject)Instantiate (foodParts [foodType], topType.transform.position, Quaternion.identity);
                thePod.renderer.material.mainTexture = foodTextures[foodTexture];
				thePod.transform.parent = topType.transform;
				thePod.transform.Rotate (new Vector3 (0, 1, 0), Random.Range (0, 360));
                thePod.transform.localScale = new Vector3(1f, 1f, 1f);
			}
            
			tempPosition = newTop;
		}
        return newTree;
	}
    public Vector3 convertPolarToRect(float angle, float radius)
    {
        // Converts degrees to a point on the XZ plane at y 0; for example, angle 90 with radius 2
        // gives roughly (0, 0, 2).
        return new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad) * radius, 0, Mathf.Sin(angle * Mathf.Deg2Rad) * radius);
    }
}
