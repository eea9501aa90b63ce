// Stand-in for the Unity engine's plain parts, not the engine: component data, UI, saved
// preferences and JSON, with only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public enum RigidbodyInterpolation { None, Interpolate }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyInterpolation interpolation;
    }

    public class Animation : Component
    {
        public string clip;

        /// <summary>
        /// This stub only stores the name in clip, while Unity's Animation.Play starts the named
        /// clip and returns a bool.
        /// </summary>
        public void Play(string animation)
        {
            clip = animation;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public bool GetBool(string name)
        {
            return values.GetValueOrDefault(name);
        }
    }

    public class AudioSource : Component
    {
        public float pitch = 1;
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true here because nothing clears it, whereas Unity's turns false when
        /// the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.GetValueOrDefault(key) as int? ?? 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.GetValueOrDefault(key) as string ?? "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    /// <summary>Public fields to JSON and back, through System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            // System.Text.Json also writes public properties, which Unity's JsonUtility leaves
            // out.
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image
    {
        public Sprite overrideSprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image = new Image();
    }

    public class Slider : Component
    {
        public float value;
    }
}
