// Stand-in for UnityEngine.JsonUtility, and the serialized-field reading that the asset catalog
// (Addressables stand-in) shares with it: an object's public and [SerializeField] fields as JSON.
// An AssetReference is written as its key; a string read into an object field loads that asset,
// except that a component's field given as the field type's name is that component of the same object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine.AddressableAssets;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static string ToJson(object obj) => Write(obj)?.ToJsonString();
        public static T FromJson<T>(string json) => (T)Read(JsonDocument.Parse(json).RootElement, typeof(T));

        static JsonNode Write(object value) => value switch
        {
            null => null,
            AssetReference reference => reference.AssetGUID,
            string or Enum => value.ToString(),
            bool flag => JsonValue.Create(flag),
            int or float or double => JsonValue.Create(Convert.ToDouble(value)),
            IDictionary map => new JsonObject(map.Keys.Cast<object>().Select(k =>
                KeyValuePair.Create(k.ToString(), Write(map[k])))),
            IList list => new JsonArray(list.Cast<object>().Select(Write).ToArray()),
            _ => new JsonObject(SerializedFields(value.GetType()).Select(f =>
                KeyValuePair.Create(f.Name.StartsWith("<") ? f.Name[1..f.Name.IndexOf('>')] : f.Name, Write(f.GetValue(value)))))
        };

        static IEnumerable<FieldInfo> SerializedFields(Type type) => type.BaseType == null || type == typeof(Object)
            ? Enumerable.Empty<FieldInfo>()
            : SerializedFields(type.BaseType).Concat(type.GetFields(All)
                .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))));

        /// <summary>Reads a JSON value as the given type; a string for an Object type is the key of an asset.</summary>
        internal static object Read(JsonElement value, Type type)
        {
            if (value.ValueKind == JsonValueKind.Null)
                return null;
            if (type == typeof(AssetReference))
                return new AssetReference(value.GetString());
            if (type == typeof(string))
                return value.GetString();
            if (typeof(Object).IsAssignableFrom(type) && value.ValueKind == JsonValueKind.String)
                return Addressables.LoadAssetAsync<Object>(value.GetString()).Result;
            if (type.IsEnum)
                return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt32());
            if (type.IsPrimitive)
                return value.Deserialize(type);
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                var map = (IDictionary)Activator.CreateInstance(type);
                foreach (var item in value.EnumerateObject())
                    map[item.Name] = Read(item.Value, type.GetGenericArguments()[1]);
                return map;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in value.EnumerateArray())
                    list.Add(Read(item, type.GetGenericArguments()[0]));
                return list;
            }
            return Fill(Activator.CreateInstance(type, true), value);
        }

        /// <summary>Sets the fields (or auto-properties) named in a JSON object; reserved names are skipped.</summary>
        internal static object Fill(object target, JsonElement fields, params string[] skip)
        {
            foreach (var item in fields.EnumerateObject().Where(i => !skip.Contains(i.Name)))
            {
                var field = FindField(target.GetType(), item.Name)
                            ?? throw new MissingFieldException(target.GetType().Name, item.Name);
                var own = target is Component component && item.Value.ValueKind == JsonValueKind.String
                          && item.Value.GetString() == field.FieldType.Name
                    ? component.gameObject.GetComponents<Component>().FirstOrDefault(field.FieldType.IsInstanceOfType)
                    : null;
                field.SetValue(target, own ?? Read(item.Value, field.FieldType));
            }
            return target;
        }

        static FieldInfo FindField(Type type, string name) => type == null ? null
            : type.GetField(name, All) ?? type.GetField($"<{name}>k__BackingField", All) ?? FindField(type.BaseType, name);
    }
}
