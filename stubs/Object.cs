// A stand-in for the game engine, which is not here: the scene's objects and their parts, with only
// what src/ calls and what the example needs to do the engine's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // == takes a destroyed object for null, as the engine does; Equals stays the reference's, for the
    // scene's list.
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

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
            obj.destroyed = true;
            GameObject.scene.Remove(obj as GameObject);
        }

        public static bool operator ==(Object a, Object b)
        {
            return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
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
        public List<Component> components = new List<Component>();
        Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            scene.Add(this);
        }

        /// <summary>
        /// A destroyed object's transform can't be used, as in the engine.
        /// </summary>
        public Transform transform
        {
            get { return destroyed ? throw new InvalidOperationException(name + " has been destroyed but is still used.") : ownTransform; }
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
