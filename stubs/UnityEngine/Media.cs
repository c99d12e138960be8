// Stand-in for the Unity engine: renderers, animation, audio and cameras. They hold state only:
// nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material ownMaterial;

        public bool enabled = true;

        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material()); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        bool paused;

        public AudioClip clip;
        public float volume = 1;

        // What PlayOneShot was asked to play, in order.
        public readonly List<AudioClip> Played = new List<AudioClip>();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void Pause()
        {
            paused |= isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            paused = false;
        }

        /// <summary>
        /// volumeScale is ignored here; in Unity it scales the volume of the one-shot.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Played.Add(clip);
        }
    }

    // Screen points are pixels of a 1920 x 1080 screen centred on the camera.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera current { get; internal set; }

        // The active camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Objects)
                {
                    // The Camera's own enabled flag is never checked here, while Unity's
                    // Camera.main returns only an enabled camera.
                    if (go.tag == "MainCamera" && go.InScene && go.ActiveInHierarchy && go.GetComponent<Camera>() != null)
                    {
                        return go.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Camera rotation is ignored here, unlike Unity, which projects through the camera's
            // orientation.
            Vector3 offset = position - transform.position;
            float scale = 540 / orthographicSize;
            return new Vector3(offset.x * scale + 960, offset.y * scale + 540, offset.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float scale = 540 / orthographicSize;
            return transform.position + new Vector3((position.x - 960) / scale, (position.y - 540) / scale, position.z);
        }
    }
}
