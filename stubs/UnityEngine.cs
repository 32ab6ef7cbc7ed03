// Stand-in for the Unity engine, which is not here: only the members the scripts call, so they build and run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Component> scene = new List<Component>();

        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return scene.OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component
        {
            var component = Activator.CreateInstance<T>();
            component.gameObject = this;
            scene.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }
}
