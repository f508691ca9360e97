/*
 * Scrolls the background material's texture sideways by 0.002 on every fixed physics step.
 */
using UnityEngine;

public class moveBG : MonoBehaviour {
	public Material bgMaterial;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate(){
		bgMaterial.mainTextureOffset = bgMaterial.mainTextureOffset + new Vector2(.002f,0f);
	}
}
