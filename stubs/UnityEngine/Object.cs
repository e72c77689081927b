// A stand-in for the Unity engine, not the engine: objects, components and the transform
// hierarchy, done plainly so that the game's scripts run off the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => o is null || o.destroyed;
        // Unity's null check: a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject can be copied in this stub, since a component cast to GameObject
        /// throws; Unity also copies a component, cloning its whole object and returning the copy's
        /// component.
        /// </summary>
        public static Object Instantiate(Object original) => Engine.Copy((GameObject)original, null, Quaternion.identity);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Copy((GameObject)original, position, rotation);
        /// <summary>
        /// A component reaches Engine.Destroy as null in this stub, while Unity removes just that
        /// component from its object.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj as GameObject, t);
        public static Object[] FindObjectsOfType(Type type) =>
            type == typeof(GameObject) ? Engine.Live().ToArray() : Engine.LiveComponents().Where(type.IsInstanceOfType).ToArray();
    }

    /// <summary>Here a new GameObject is a prefab: it stands outside the scene and gets no messages
    /// until Instantiate copies it into the scene or Engine.Load places it there.</summary>
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public bool active
        {
            get => activeSelf;
            set
            {
                if (activeSelf == value) return;
                activeSelf = value;
                if (!inScene) return;
                // Turning an object off here only stops its coroutines and sends no OnDisable,
                // unlike Unity, which calls OnDisable on its scripts.
                if (value) Engine.Send(this, "OnEnable");
                else Engine.StopRoutines(r => r.owner.gameObject == this);
            }
        }

        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            if (inScene) Engine.Wake(this, c);
            return c;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Engine.Error($"SendMessage {methodName} has no receiver on {name}");
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// An undefined tag here just finds nothing and gives null, while Unity throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public ParticleEmitter particleEmitter => gameObject.particleEmitter;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, value, options);

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public void StopAllCoroutines() => Engine.StopRoutines(r => r.owner == this);
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // The parent's scale is left out of this stub's world position, unlike Unity, which
            // scales the local offset by the parents' scale.
            get => up ? up.position + up.rotation * localPosition : localPosition;
            set => localPosition = up ? Quaternion.Inverse(up.rotation) * (value - up.position) : value;
        }

        public Quaternion rotation
        {
            get => up ? up.rotation * localRotation : localRotation;
            set => localRotation = up ? Quaternion.Inverse(up.rotation) * value : value;
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public int childCount => children.Count;

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) =>
            rotation = relativeTo == Space.World ? Quaternion.Euler(xAngle, yAngle, zAngle) * rotation : rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        /// <summary>
        /// Only a direct child's exact name matches here; Unity's Transform.Find also follows paths
        /// such as "a/b".
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
        public void DetachChildren()
        {
            foreach (var c in children.ToArray()) c.parent = null;
        }
    }
}
