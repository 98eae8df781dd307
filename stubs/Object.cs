// A stand-in for the game engine, which is not here: the scene's objects and their parts, with only
// what src/ calls and what the example needs to do the engine's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Clones a prefab into the scene as "Name(Clone)", with its tag, its transform and a fresh
        /// part of each kind.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.transform.position = original.transform.position;
            clone.transform.eulerAngles = original.transform.eulerAngles;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component part in original.components)
            {
                clone.attach((Component)Activator.CreateInstance(part.GetType()));
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            GameObject.scene.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The objects of the scene, in the order they came; prefabs are not among them.
        /// </summary>
        public static List<GameObject> scene = new List<GameObject>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            scene.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public T GetComponent<T>()
        {
            foreach (Component part in components)
            {
                if (part is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)attach(new T());
        }

        internal Component attach(Component part)
        {
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.Find(o => o.activeSelf && o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Adds to the angles, each kept within 0-360 as the engine reports them.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            Vector3 turned = eulerAngles + new Vector3(x, y, z);
            eulerAngles = new Vector3(wrap(turned.x), wrap(turned.y), wrap(turned.z));
        }

        static float wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }
}
