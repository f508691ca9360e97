/*
 * Draws one frame of a horizontal sprite strip at the object's screen position, kept 25 pixels
 * inside the screen edges. The frame advances on a repeating timer or through AddFrame, wrapping
 * back to zero at frames.
 */
using UnityEngine;
using System.Collections;
 
public class AnimatedGUITexture : MonoBehaviour {
    public Texture2D image;
    public int frames = 1;
    public int currentFrame;
    public float fps; //frames per second
    void Start() {
        StartCoroutine(FPS());
    }
 
    IEnumerator FPS() {
        yield return new WaitForSeconds (1.0f/fps);
        ++currentFrame;
        currentFrame %= frames;
        // Each tick starts a fresh coroutine, so the frame keeps advancing for as long as the
        // component runs coroutines.
        StartCoroutine(FPS());
    }
	
	public void AddFrame()
	{
        ++currentFrame;
        currentFrame %= frames;
	}
	
	void OnGUI() {
		Vector3 position = Camera.main.WorldToScreenPoint(transform.position);
		position.y = Mathf.Clamp(position.y, 25, Screen.height - 25);
		position.x = Mathf.Clamp(position.x, 25, Screen.width - 25);
		
       // GUI y runs down from the top, so the screen-space y is flipped.
       Rect drawLocation = new Rect(position.x - (image.width/frames)/2, 
			Screen.height - (position.y + image.height/2), 
			image.width/frames, 
			image.height);
 
        GUI.BeginGroup(drawLocation);
 
        // Shifting the strip left inside the clipped group leaves only the current frame visible,
        // e.g. a 256-wide image with 4 frames at frame 2 is shifted by -128.
        float xOffset = -(image.width/frames * currentFrame);
 
        Rect stripLocation = new Rect(xOffset, 
			0,
			1000,
			1000);
 
        GUI.Label(stripLocation, image);
        GUI.EndGroup();
    }
}
