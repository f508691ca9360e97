// Stand-in for the Unity engine: textures, materials, renderers, animation, sound, network views and
// the camera. Rendering, animation, sound and network are not rebuilt: they keep what they are given.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    // Each renderer has its own copy of its material.
    public class Renderer : Component
    {
        Material m_material;
        public Material material { get { return m_material ?? (m_material = new Material()); } }
    }

    // Plays nothing: CrossFade records the clip that plays.
    public class Animation : Component
    {
        public string playing;
        public void CrossFade(string animation) { playing = animation; }
    }

    public class AudioClip : Object { }

    // Plays nothing.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class NetworkView : Behaviour { }

    public class GUISkin : Object { }

    public static class RenderSettings
    {
        public static Color fogColor;
    }

    // Projects through its transform with a 60 degree perspective view onto the screen.
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        static readonly float focal = Screen.height / 2 / (float)Math.Tan(30 * Mathf.Deg2Rad);

        public static Camera main
        {
            get { GameObject o = GameObject.FindWithTag("MainCamera"); return o == null ? null : o.GetComponent<Camera>(); }
        }

        public static Camera mainCamera { get { return main; } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Screen.width / 2 + p.x / p.z * focal, Screen.height / 2 + p.y / p.z * focal, p.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 d = new Vector3(position.x - Screen.width / 2, position.y - Screen.height / 2, focal);
            return new Ray(transform.position, transform.rotation * d);
        }
    }
}
