// Stand-in for the game engine (UnityEngine): camera, sound, animation, GUI, navigation agent and
// terrain components as the project's files use them. Nothing is rendered or heard: the host reads
// Engine.Labels, Engine.Textures and Engine.Sounds instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    // A blank placeholder: no pixels are kept.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    [Serializable]
    public class GUIStyle
    {
        public int fontSize;
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image)
        {
            Engine.Textures.Add(image is null ? "(none)" : image.name);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.Labels.Add(text);
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        /// <summary>
        /// This tests pixelInset alone as a screen rectangle. Unity's GUITexture also offsets and
        /// scales that rectangle by the object's transform position and scale, which this stub
        /// ignores.
        /// </summary>
        public bool HitTest(Vector2 screenPosition)
        {
            return enabled && pixelInset.Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // The enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (go.Alive && go.activeInHierarchy && go.tag == "MainCamera" && !(camera is null) && camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The ray starts at the camera's own position, whereas Unity starts a perspective ray on
        /// the near clip plane.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = (2f * position.x / Screen.width - 1f) * tan * Screen.width / Screen.height;
            float y = (2f * position.y / Screen.height - 1f) * tan;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.length = (float)lengthSamples / frequency;
            return clip;
        }
    }

    // Plays for the clip's length on the frame clock.
    public class AudioSource : Behaviour
    {
        private float _clipEnd;
        private float _shotEnd;

        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get { return Time.time < _clipEnd || Time.time < _shotEnd; } }

        /// <summary>
        /// This plays even when the source is disabled and ignores volume. Unity refuses to play a
        /// disabled AudioSource and warns instead.
        /// </summary>
        public void Play()
        {
            if (!(clip is null))
            {
                _clipEnd = Time.time + clip.length;
                Engine.Sounds.Add(name + ": " + clip.name);
            }
        }

        public void Stop() { _clipEnd = _shotEnd = 0f; }

        public void Pause() { _clipEnd = 0f; }

        public void PlayOneShot(AudioClip clip)
        {
            _shotEnd = Math.Max(_shotEnd, Time.time + clip.length);
            Engine.Sounds.Add(name + ": " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) { _bools[name] = value; }

        public bool GetBool(string name) { bool value; return _bools.TryGetValue(name, out value) && value; }

        public void SetFloat(string name, float value) { _floats[name] = value; }

        public float GetFloat(string name) { float value; return _floats.TryGetValue(name, out value) ? value : 0f; }
    }

    public class Animation : Behaviour
    {
        private string _playing;

        /// <summary>
        /// This always returns true and accepts any name, whereas Unity returns false when the
        /// Animation has no clip of that name.
        /// </summary>
        public bool Play(string animation)
        {
            _playing = animation;
            return true;
        }

        public bool IsPlaying(string name) { return _playing == name; }
    }

    // Moves its object straight towards the destination at its speed, each frame.
    public class NavMeshAgent : Behaviour
    {
        private Vector3 _destination;
        private bool _moving;

        public float speed = 3.5f;

        public Vector3 velocity { get; private set; }

        public Vector3 destination
        {
            get { return _destination; }
            set { SetDestination(value); }
        }

        /// <summary>
        /// Setting a destination restarts movement after Stop here. In Unity, an agent halted with
        /// Stop stays stopped until Resume is called.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            _destination = target;
            _moving = true;
            return true;
        }

        public void Stop()
        {
            _moving = false;
            velocity = Vector3.zero;
        }

        internal void Move(float deltaTime)
        {
            velocity = Vector3.zero;
            if (!enabled || !_moving)
            {
                return;
            }
            Vector3 way = _destination - transform.position;
            if (way.magnitude <= speed * deltaTime)
            {
                transform.position = _destination;
                _moving = false;
                return;
            }
            velocity = way.normalized * speed;
            transform.position += velocity * deltaTime;
        }
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;

        // The height of the ground under the point, above the terrain's own position.
        public float SampleHeight(Vector3 worldPosition)
        {
            return terrainData.Height(worldPosition.x - transform.position.x, worldPosition.z - transform.position.z);
        }
    }

    public sealed class TerrainData : Object
    {
        private float[,] _heights = new float[1, 1];

        public Vector3 size = Vector3.one;

        // This stand-in takes the whole height map at once, heights[z, x] from 0 to 1 of size.y;
        // the bases are 0 in this project.
        public void SetHeights(int xBase, int yBase, float[,] heights)
        {
            _heights = heights;
        }

        internal float Height(float x, float z)
        {
            int rows = _heights.GetLength(0), columns = _heights.GetLength(1);
            float u = Math.Clamp(x / size.x, 0f, 1f) * (columns - 1);
            float v = Math.Clamp(z / size.z, 0f, 1f) * (rows - 1);
            int c = Math.Min((int)u, Math.Max(columns - 2, 0)), r = Math.Min((int)v, Math.Max(rows - 2, 0));
            float fu = u - c, fv = v - r;
            float h00 = _heights[r, c], h01 = _heights[r, Math.Min(c + 1, columns - 1)];
            float h10 = _heights[Math.Min(r + 1, rows - 1), c], h11 = _heights[Math.Min(r + 1, rows - 1), Math.Min(c + 1, columns - 1)];
            return ((h00 * (1 - fu) + h01 * fu) * (1 - fv) + (h10 * (1 - fu) + h11 * fu) * fv) * size.y;
        }
    }
}
