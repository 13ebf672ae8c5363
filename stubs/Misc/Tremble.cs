// Stand-in for the Tremble map importer (TinyGoose.Tremble): the entity attributes, the map and
// entity types an import hands to the game, and the processor base class. The importer's own part,
// calling a processor or an import callback with an entity, is done by the host (tests, runs).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TinyGoose.Tremble
{
    public enum BrushType
    {
        Trigger
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PointEntityAttribute : Attribute
    {
        public PointEntityAttribute(string name = null, string category = null, string colour = null,
            string sprite = null, float size = 1f) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BrushEntityAttribute : Attribute
    {
        public BrushEntityAttribute() { }
        public BrushEntityAttribute(string name, string category, BrushType type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PrefabEntityAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class NoTrembleAttribute : Attribute
    {
    }

    public interface IOnImportFromMapEntity
    {
        void OnImportFromMapEntity(MapBsp mapBsp, BspEntity entity);
    }

    public class MapBsp
    {
    }

    public class BspEntity
    {
        public BspEntity(Dictionary<string, string> keyValues) => properties = new BspProperties(keyValues);
        public BspProperties properties { get; }
    }

    /// <summary>An entity's key/values as the map file gives them.</summary>
    public class BspProperties
    {
        readonly Dictionary<string, string> _values;
        public BspProperties(Dictionary<string, string> values) => _values = values;
        public string Get(string key) => _values.TryGetValue(key, out var value) ? value : null;
        public int GetInteger(string key) => int.TryParse(Get(key), out var value) ? value : 0;
    }

    public class Worldspawn : MonoBehaviour
    {
    }

    public class PointEntity : MonoBehaviour
    {
    }

    public abstract class MapProcessorBase
    {
        public virtual void ProcessWorldSpawnProperties(MapBsp mapBsp, BspEntity entity, GameObject rootGameObject) { }
        public virtual void ProcessPointEntity(MapBsp mapBsp, BspEntity entity, GameObject point) { }
        public virtual void ProcessBrushEntity(MapBsp mapBsp, BspEntity entity, GameObject brush) { }
    }
}
