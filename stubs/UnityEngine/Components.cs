// Stand-in for the Unity engine, not the engine: built-in components and assets with only the
// members that the game's scripts and the example call. Art and sound are blank placeholders with a
// name; sound, a device, is printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class Animator : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Sprite : Object
    {
        public readonly float height;

        public Sprite(string name, float height = 0)
        {
            this.name = name;
            this.height = height;
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip.name + " plays");
        }

        public void Pause()
        {
            isPlaying = false;
            Console.WriteLine("sound: " + clip.name + " stops");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    /// <summary>Loads a file:// URL into a texture; any other URL ends with an error, as there is no
    /// network here. A coroutine that yields it goes on the next frame.</summary>
    public class WWW
    {
        public readonly string error;
        public readonly Texture2D texture;

        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (!uri.IsFile)
                {
                    throw new IOException("no network: " + url);
                }
                File.ReadAllBytes(uri.LocalPath);
                texture = new Texture2D(0, 0);
                texture.name = Path.GetFileName(uri.LocalPath);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The Android host's Java object. With no Java here, each Call is printed and kept in
    /// calls; the host answers by SendMessage into the scene.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        public readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Console.WriteLine("android: " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private static readonly Dictionary<string, object> statics = new Dictionary<string, object>();

        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>The value set with SetStatic, else null.</summary>
        public T GetStatic<T>(string fieldName)
        {
            object value;
            statics.TryGetValue(className + "." + fieldName, out value);
            return (T)value;
        }

        public void SetStatic<T>(string fieldName, T val)
        {
            statics[className + "." + fieldName] = val;
        }
    }
}
