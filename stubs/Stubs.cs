// Plain stand-ins, served by no registry, for the Unity engine, BepInEx, the game and UFoxLib.
namespace UnityEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using UnityEngine.Events;

    public class Object
    {
        public static T FindObjectOfType<T>()
        {
            return GameObject.live.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity's bool conversion is also false for a destroyed object, but this stub only checks
        /// for null.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Unity runs a coroutine at once, up to its first yield, but this stub only queues it, so
        /// none of it runs before the next Frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            GameObject.routines.Add(routine);
        }
    }

    public class GameObject : Object
    {
        internal static List<Component> live = new();
        internal static List<IEnumerator> routines = new();
        public List<Component> components = new();

        public T AddComponent<T>()
            where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(UnityEvent)))
                field.SetValue(component, new UnityEvent());
            this.components.Add(component);
            live.Add(component);
            // Start runs at once after Awake: a host adds what Start looks up first.
            foreach (string name in new[] { "Awake", "Start" })
                typeof(T).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public static void Frame()
        {
            // Unity runs a yielded IEnumerator as a nested coroutine, but here any yield other
            // than an unmet WaitUntil only steps the routine once per Frame.
            routines.RemoveAll(routine => !(routine.Current is WaitUntil wait && !wait()) && !routine.MoveNext());
        }
    }

    public delegate bool WaitUntil();

    public class AssetBundle
    {
        private JObject assets;

        /// <summary>
        /// Unity reads a binary bundle here, but this stub parses the stream as JSON text whose
        /// keys name the assets.
        /// </summary>
        public static AssetBundle LoadFromStream(Stream stream)
        {
            return new AssetBundle { assets = JObject.Parse(new StreamReader(stream).ReadToEnd()) };
        }

        public T LoadAsset<T>(string name)
        {
            // Unity returns null for a name that is not in the bundle, but here a missing name
            // throws a NullReferenceException.
            return this.assets[name].ToObject<T>(new JsonSerializer { TypeNameHandling = TypeNameHandling.Auto });
        }
    }

    public class Collision
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.Events
{
    using System;

    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action call)
        {
            this.listeners += call;
        }

        public void Invoke()
        {
            this.listeners?.Invoke();
        }
    }
}

namespace BepInEx
{
    using System;
    using UnityEngine;

    public class BaseUnityPlugin : MonoBehaviour
    {
    }

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public class BepInDependency : Attribute
    {
        public BepInDependency(string guid)
        {
        }
    }
}

namespace Landfall.TABS
{
    using UnityEngine;

    public interface ISaveLoaderService
    {
    }

    public class SaveLoaderService : MonoBehaviour, ISaveLoaderService
    {
    }

    public class ServiceLocator : MonoBehaviour
    {
        public static T GetService<T>()
        {
            return FindObjectOfType<ServiceLocator>().GetComponent<T>();
        }
    }

    public class DatabaseEntity
    {
        public string Name;
        public string GUID;
    }

    public class Faction : Object
    {
    }

    public class UnitBlueprint : Object
    {
    }

    public class PropItem : Component
    {
        public DatabaseEntity Entity;
    }

    public class WeaponItem : Component
    {
        public DatabaseEntity Entity;
    }

    public class Weapon : MonoBehaviour
    {
        public WeaponAlignment weaponAlignment;

        public enum WeaponAlignment
        {
            Swing,
            Stab
        }
    }

    public class MeleeWeapon : Weapon
    {
    }

    public class CollisionWeapon : MonoBehaviour
    {
    }

    public class CollisionEvent : MonoBehaviour
    {
        public System.Action<Collision> collisionAction;
    }
}

namespace Landfall.TABS.Workshop
{
    using UnityEngine;

    public enum WorkshopContentType
    {
        Mod
    }

    public class CustomContentLoaderModIO : MonoBehaviour
    {
        public void QuickRefresh(WorkshopContentType type)
        {
            Debug.Log("Refreshed " + type + " content");
        }
    }
}

namespace DM
{
    using System.Collections.Generic;
    using UnityEngine;

    public class ContentDatabase
    {
        private static ContentDatabase instance = new();
        public List<Object> Content = new();
        public Dictionary<string, string> Localization = new();

        public static ContentDatabase Instance()
        {
            return instance;
        }
    }
}

namespace UFoxLib
{
    using System.Collections.Generic;
    using System.Linq;
    using DM;
    using Landfall.TABS;
    using UnityEngine;

    public class ObletixModAssetDatabase : MonoBehaviour
    {
        public Dictionary<string, string> m_localizationEntries = new();
        public List<Faction> m_factions = new();
        public List<UnitBlueprint> m_units = new();
        public List<GameObject> m_props = new();
        public List<GameObject> m_weapons = new();
    }

    public static class ObletixModUtilities
    {
        public static void AddLocalization(Dictionary<string, string> entries)
        {
            foreach (KeyValuePair<string, string> entry in entries)
                ContentDatabase.Instance().Localization[entry.Key] = entry.Value;
        }

        public static void AddFactions(ContentDatabase database, ObletixModAssetDatabase assets)
        {
            database.Content.AddRange(assets.m_factions);
        }

        public static void AddUnitBlueprints(ContentDatabase database, ObletixModAssetDatabase assets)
        {
            database.Content.AddRange(assets.m_units);
        }

        public static void AddUnitCreatorPass(ContentDatabase database, ObletixModAssetDatabase assets)
        {
            database.Content.AddRange(assets.m_props.Concat(assets.m_weapons));
        }
    }
}
