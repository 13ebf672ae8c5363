using System;
using System.IO;
using Reflex.Core;
using UnityEngine;
using Xunit;

// The engine stand-in is one global, single-threaded world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Boots the project as the start does (example's Host), and reads what it logs.</summary>
    public static class Game
    {
        public static Container Start() => Host.Boot();

        public static void Frames(int count)
        {
            for (var i = 0; i < count; i++)
                EngineLoop.Frame();
        }

        /// <summary>A private field of the project's object, where only the engine or a device would reach.</summary>
        public static T Field<T>(object owner, string name) => (T)owner.GetType()
            .GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(owner);

        public static string Log(Action action)
        {
            var console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }
    }
}
