// Stand-in for the Unity engine: objects, game objects, components and scripts. No parenting: an
// object's local position and rotation are its position and rotation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>An active copy named NAME(Clone), with copies of the original's components.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in source.components.Skip(1))
            {
                var c = component.Copy();
                c.gameObject = copy;
                copy.components.Add(c);
            }
            return copy;
        }

        /// <summary>Removes the object at the end of the frame that is t scaled seconds away.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy((GameObject)obj, t);

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>The new object joins the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Objects.Find(o => o.activeSelf && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.Find(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    /// <summary>
    /// A script. The engine calls its Awake, Start, Update, OnGUI and other messages by name, private
    /// ones too.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Schedule(this, methodName, time, repeatRate);

        /// <summary>As Unity does, a copy gets the public fields; the others keep their initial values.</summary>
        internal override Component Copy()
        {
            var copy = (Component)Activator.CreateInstance(GetType());
            foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                field.SetValue(copy, field.GetValue(this));
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        /// <summary>Turns by Euler angles in degrees, in the object's own space.</summary>
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
    }
}
