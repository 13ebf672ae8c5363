// Stand-in for the Unity engine's player loop and its static services (Time, Debug, Random,
// Application). The host calls EngineLoop.Frame(): time advances, Start/Update/LateUpdate run on
// active MonoBehaviours, then what waits for the next frame, then the frame's Destroy calls. One thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> Objects = new();
        internal static readonly List<Object> PendingDestroy = new();
        static List<Action> _nextFrame = new();

        internal static void OnNextFrame(Action action) => _nextFrame.Add(action);

        /// <summary>
        /// Only Start, Update and LateUpdate are ever called here; unlike Unity, Awake, OnEnable,
        /// OnDisable, OnDestroy and FixedUpdate never run.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = Objects.ToList().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            behaviours.ForEach(b => Call(b, "Update"));
            behaviours.ForEach(b => Call(b, "LateUpdate"));
            var waiting = _nextFrame;
            _nextFrame = new List<Action>();
            waiting.ForEach(a => a());
            var destroyed = PendingDestroy.ToList();
            PendingDestroy.Clear();
            destroyed.ForEach(Object.DestroyImmediate);
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            if (behaviour)
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);
        public static void LogError(object message) => Console.WriteLine("[Error] " + message);
        public static void LogException(Exception exception) => Console.WriteLine("[Exception] " + exception);
    }

    public static class Random
    {
        static readonly System.Random Source = new();
        public static int Range(int minInclusive, int maxExclusive) => Source.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        /// <summary>
        /// Unlike Unity's per-user platform folder, this is a PersistentData folder beside the
        /// program's files, created when Application is first used.
        /// </summary>
        public static string persistentDataPath { get; } =
            Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "PersistentData")).FullName;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
