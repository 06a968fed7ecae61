// Stand-in for the Unity engine, not the engine: values, settings and helpers with only the members
// that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    /// <summary>A rotation, kept as its Euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.now; } }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed starting size, whereas Unity reports the real screen.
        /// </summary>
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        /// <summary>
        /// The fullscreen argument is ignored.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            // Unlike Unity, each error is also counted in Engine.errors.
            Engine.errors++;
            Console.WriteLine("error: " + message);
        }

        public static void LogException(Exception exception)
        {
            LogError(exception);
        }
    }

    /// <summary>Saved settings, kept as the engine keeps them, in one file of the user's local
    /// application-data folder: read at first use, written on each change.</summary>
    public static class PlayerPrefs
    {
        private static readonly string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "PlayerPrefs.json");
        private static Dictionary<string, int> ints;

        private static Dictionary<string, int> Ints
        {
            get
            {
                if (ints == null)
                {
                    ints = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(file)) : new Dictionary<string, int>();
                }
                return ints;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
            // Each change is written to disk at once, whereas Unity writes on PlayerPrefs.Save or
            // on quit.
            Save();
        }

        public static void DeleteAll()
        {
            ints = new Dictionary<string, int>();
            Save();
        }

        private static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(ints));
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    /// <summary>Reads public fields by name with Newtonsoft.Json; as the engine's serializer does, a
    /// null field of a [Serializable] class or array type comes back as an empty one.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        public static T FromJson<T>(string json)
        {
            // Newtonsoft.Json skips private fields, so a private [SerializeField] field keeps its
            // default here, whereas Unity's JsonUtility fills it.
            T result = JsonConvert.DeserializeObject<T>(json, settings);
            Fill(result);
            return result;
        }

        private static void Fill(object obj)
        {
            if (obj is Array array)
            {
                foreach (object item in array)
                {
                    Fill(item);
                }
                return;
            }
            if (obj == null || !obj.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                return;
            }
            foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                object value = f.GetValue(obj);
                if (value == null && t.IsArray)
                {
                    value = Array.CreateInstance(t.GetElementType(), 0);
                }
                else if (value == null && t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false))
                {
                    value = Activator.CreateInstance(t);
                }
                f.SetValue(obj, value);
                Fill(value);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so this stub adds nothing, whereas Unity adds the required
        /// component along with the one that asks for it.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    /// <summary>A scene load: progress stops at 0.9 until allowSceneActivation, then isDone.</summary>
    public class AsyncOperation
    {
        internal readonly string scene;
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }

        internal AsyncOperation(string scene)
        {
            this.scene = scene;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation(sceneName);
            Engine.loading.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.Events
{
    // Only so that the scripts' "using UnityEngine.Events" has a namespace to name.
    public delegate void UnityAction();
}
