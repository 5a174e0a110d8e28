// Stand-in for the Unity engine's built-in components and assets: Animation, Camera, renderers,
// particles, audio and the 2D box collider. They draw and play nothing; art and clips are named
// blank placeholders.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AnimationClip : Object { }

    public class AudioClip : Object { }

    /// <summary>
    /// Plays nothing: isPlaying stays true for a fixed number of frames after Play.
    /// </summary>
    public class Animation : Behaviour
    {
        const int PlayFrames = 5;
        int playedAt = int.MinValue / 2;

        public bool isPlaying { get { return Time.frameCount - playedAt < PlayFrames; } }

        public void AddClip(AnimationClip clip, string newName) { }

        public bool Play()
        {
            playedAt = Time.frameCount;
            return true;
        }

        public bool Play(string animation) { return Play(); }

        public void Stop() { playedAt = int.MinValue / 2; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main { get { return Engine.FindComponent<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public void Play() { }

        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    /// <summary>
    /// What the stand-in's click at a world point hits.
    /// </summary>
    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }
}
