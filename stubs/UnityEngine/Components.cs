// Stand-in for the Unity engine's built-in components and assets: Animation, Camera, renderers,
// particles, audio and the 2D box collider. They draw and play nothing; art and clips are named
// blank placeholders, and a clip's events run when it ends.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    /// <summary>
    /// A method of the clip's object to call, with an int argument.
    /// </summary>
    public class AnimationEvent
    {
        public string functionName;
        public int intParameter;
    }

    public class AudioClip : Object { }

    /// <summary>
    /// Plays nothing: isPlaying stays true for a fixed number of frames after Play. The clip plays
    /// when its object appears (playAutomatically), and its events run once it has ended.
    /// </summary>
    public class Animation : Behaviour
    {
        const int PlayFrames = 5;
        int playedAt = int.MinValue / 2;
        bool eventsDue;

        public AnimationClip clip;
        public bool playAutomatically = true;

        public bool isPlaying { get { return Time.frameCount - playedAt < PlayFrames; } }

        public void AddClip(AnimationClip clip, string newName) { }

        public bool Play()
        {
            playedAt = Time.frameCount;
            eventsDue = clip != null;
            return true;
        }

        public bool Play(string animation) { return Play(); }

        public void Stop()
        {
            playedAt = int.MinValue / 2;
            eventsDue = false;
        }

        internal void RunEndedEvents()
        {
            if (!eventsDue || isPlaying) return;
            eventsDue = false;
            foreach (AnimationEvent e in clip.events) Engine.Send(gameObject, e.functionName, e.intParameter);
        }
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
