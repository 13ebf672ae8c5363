// Stand-ins for the smaller packages the game names: UnityCodeGen (the editor's code-generator hook),
// ObservableCollections (a plain dictionary, since nothing subscribes), Alchemy's inspector attributes,
// Unity Visual Scripting's DoNotSerialize, and the Kinematic Character Controller's outside parts.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityCodeGen
{
    [AttributeUsage(AttributeTargets.Class)]
    public class GeneratorAttribute : Attribute
    {
    }

    public interface ICodeGenerator
    {
        void Execute(GeneratorContext context);
    }

    /// <summary>Keeps the code a generator adds, by file name, for the caller to read or write out.</summary>
    public class GeneratorContext
    {
        public Dictionary<string, string> Code { get; } = new();
        public void AddCode(string fileName, string code) => Code[fileName] = code;
    }
}

namespace ObservableCollections
{
    public class ObservableDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        readonly Dictionary<TKey, TValue> _items = new();

        public TValue this[TKey key]
        {
            get => _items[key];
            set => _items[key] = value;
        }

        public int Count => _items.Count;
        public void Add(TKey key, TValue value) => _items.Add(key, value);
        public bool Remove(TKey key) => _items.Remove(key);
        public bool TryGetValue(TKey key, out TValue value) => _items.TryGetValue(key, out value);
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Alchemy.Inspector
{
    public class TabGroupAttribute : Attribute
    {
        public TabGroupAttribute(string tabName) { }
    }

    public class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition) { }
    }

    public class HideIfAttribute : Attribute
    {
        public HideIfAttribute(string condition) { }
    }
}

namespace Unity.VisualScripting
{
    public class DoNotSerializeAttribute : Attribute
    {
    }
}

namespace KinematicCharacterController
{
    public class KinematicCharacterMotor : MonoBehaviour
    {
    }

    public struct HitStabilityReport
    {
    }

    public struct CharacterTransientGroundingReport
    {
    }
}
