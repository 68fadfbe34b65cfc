// Stand-in for the Unity engine: only the members this mod calls, and Engine, which plays the
// engine's own part (a new scene, one frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A position in space.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public override string ToString() => $"({x}, {y}, {z})";
    }

    /// <summary>
    /// A rotation.
    /// </summary>
    public record struct Quaternion(float x, float y, float z, float w)
    {
        /// <summary>
        /// The rotation by the given degrees about z, then x, then y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double r = Math.PI / 360;
            float sx = (float)Math.Sin(x * r), cx = (float)Math.Cos(x * r);
            float sy = (float)Math.Sin(y * r), cy = (float)Math.Cos(y * r);
            float sz = (float)Math.Sin(z * r), cz = (float)Math.Cos(z * r);
            return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz,
                cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
        }
    }

    /// <summary>
    /// Math helpers.
    /// </summary>
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    /// <summary>
    /// An object's position, rotation and parent.
    /// </summary>
    public class Transform
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Transform parent { get; set; }
    }

    /// <summary>
    /// An object in the scene, holding a transform and components.
    /// </summary>
    public class GameObject
    {
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public string name { get; }
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; } = new Transform();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T() { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// A component whose Update the engine calls every frame while it is enabled.
    /// </summary>
    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }
        public bool enabled { get; set; } = true;

        public void StartCoroutine(IEnumerator routine) => Engine.resume(routine);
    }

    /// <summary>
    /// Yielded by a coroutine to wait until the frame's end.
    /// </summary>
    public class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// The engine's own part: a new scene, and a frame that calls Update on every enabled
    /// behaviour of an active object, then resumes the coroutines waiting for the frame's end.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static List<IEnumerator> waiting = new List<IEnumerator>();

        internal static void NewScene()
        {
            objects.Clear();
            waiting.Clear();
        }

        public static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList())
            {
                if (behaviour.enabled)
                {
                    behaviour.GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.Public |
                        BindingFlags.NonPublic)?.Invoke(behaviour, null);
                }
            }
            List<IEnumerator> ending = waiting;
            waiting = new List<IEnumerator>();
            ending.ForEach(resume);
        }

        internal static void resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add(routine);
            }
        }
    }
}
