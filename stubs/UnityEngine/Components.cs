// Stand-in for the Unity engine's components, saved prefs, scenes and device services, written from
// the calls the game's scripts make; it is not Unity. Audio, animation and physics keep their values
// only: no sound plays, no clip advances and nothing falls. The device, the browser and the ad
// service are not rebuilt: each prints one line saying what was asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only, so they last for the process and are not written to
        /// disk, unlike Unity's saved prefs.
        /// </summary>
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) => saved.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static float GetFloat(string key) => saved.TryGetValue(key, out var value) && value is float f ? f : 0f;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    public static class Application
    {
        public static void Quit() => Console.WriteLine("Application.Quit: the game closes");
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Handheld.Vibrate: the phone vibrates");
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public void Play() { }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class AnimationClip : Object { }

    public enum WrapMode { Once = 1, Loop = 2 }

    public class AnimationState
    {
        public WrapMode wrapMode { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
    }

    /// <summary>Holds named clip states; one clip plays at a time, until it is stopped or another plays.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationClip clip { get; set; }
        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;

        /// <summary>
        /// The clip argument is ignored and only the name is registered, unlike Unity, which stores
        /// the clip under that name.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();
        public bool Play() => clip != null && Play(clip.name);

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation)) return false;
            playing = animation;
            return true;
        }

        /// <summary>
        /// This jumps straight to the clip, unlike Unity, which fades into it over a time.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);

        public void Stop(string name)
        {
            if (playing == name) playing = null;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public bool useGravity { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        /// <summary>
        /// The transform moves at once, unlike Unity, which applies MovePosition at the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount { get; set; } = 1f;
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        internal static int pending = -1;

        public static Scene GetActiveScene() => active;

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Console.WriteLine("Advertisement.Show: an ad shows");
    }
}
