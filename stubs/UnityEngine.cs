// Stand-in for the Unity engine, which does not run here: only the members the menu and its host use,
// holding real state. It is not Unity's code; the example host does the engine's part with it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// activeInHierarchy is only this object's own flag, with no parent to hide it, unlike
        /// Unity, where an inactive parent also hides its children.
        /// </summary>
        public bool activeInHierarchy => active;

        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method, public or not, on every component that has it, as Unity does.
        public void SendMessage(string methodName, object value = null)
        {
            var received = false;
            foreach (var component in components.ToList())
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null)
                {
                    continue;
                }
                received = true;
                var arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            if (!received)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// The clip name is printed instead of played.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound played: " + clip.name);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Quit only raises quitting, and the process keeps running, unlike Unity, which closes the
        /// player.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }

        public static void OpenURL(string url)
        {
            // Only the address is printed, where Unity would open it.
            Console.WriteLine("Opened " + url);
        }
    }

    // Saved ints, kept in PlayerPrefs.txt in the working directory as key=value lines.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    var lines = File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0];
                    foreach (var parts in lines.Select(line => line.Split('=')))
                    {
                        if (parts.Length == 2 && int.TryParse(parts[1], out var value))
                        {
                            values[parts[0].Trim()] = value;
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every SetInt rewrites the file at once, unlike Unity, which keeps changes in memory
            // until PlayerPrefs.Save or quitting.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
