// Stand-in for Unity's Input System (UnityEngine.InputSystem): an action asset in the .inputactions
// JSON shape (maps with named actions and their bindings). The device's part is Press/Release on an
// action, which fire performed/canceled only while the action's map is enabled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace UnityEngine.InputSystem
{
    public class InputActionAsset : ScriptableObject
    {
        readonly List<InputActionMap> _maps = new();

        public static InputActionAsset FromJson(string json)
        {
            var root = JsonNode.Parse(json);
            var asset = CreateInstance<InputActionAsset>();
            asset.name = (string)root["name"];
            foreach (var map in root["maps"].AsArray())
            {
                var actionMap = new InputActionMap { name = (string)map["name"], Bindings = map["bindings"]?.DeepClone() };
                foreach (var action in map["actions"].AsArray())
                    actionMap.Actions.Add(new InputAction
                        { name = (string)action["name"], type = (string)action["type"], actionMap = actionMap });
                asset._maps.Add(actionMap);
            }
            return asset;
        }

        public string ToJson() => new JsonObject
        {
            ["name"] = name,
            ["maps"] = new JsonArray(_maps.Select(m => (JsonNode)new JsonObject
            {
                ["name"] = m.name,
                ["actions"] = new JsonArray(m.Actions.Select(a => (JsonNode)new JsonObject
                    { ["name"] = a.name, ["type"] = a.type }).ToArray()),
                ["bindings"] = m.Bindings?.DeepClone() ?? new JsonArray()
            }).ToArray())
        }.ToJsonString();

        /// <summary>
        /// Matches the name exactly, whereas the Input System also accepts an id and ignores case.
        /// </summary>
        public InputActionMap FindActionMap(string nameOrId, bool throwIfNotFound = false) =>
            _maps.FirstOrDefault(m => m.name == nameOrId)
            ?? (throwIfNotFound ? throw new ArgumentException($"No action map '{nameOrId}'") : null);
    }

    public class InputActionMap
    {
        internal readonly List<InputAction> Actions = new();
        internal JsonNode Bindings;
        public string name { get; internal set; }
        public bool enabled { get; private set; }
        public void Enable() => enabled = true;
        public void Disable() => enabled = false;
        /// <summary>
        /// As in FindActionMap, only an exact name matches here, with no id lookup.
        /// </summary>
        public InputAction FindAction(string nameOrId, bool throwIfNotFound = false) =>
            Actions.FirstOrDefault(a => a.name == nameOrId)
            ?? (throwIfNotFound ? throw new ArgumentException($"No action '{nameOrId}'") : null);
    }

    public class InputAction
    {
        public string name { get; internal set; }
        public string type { get; internal set; }
        public InputActionMap actionMap { get; internal set; }
        public bool enabled => actionMap.enabled;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        /// <summary>The device's part: a control bound to this action is pressed.</summary>
        public void Press()
        {
            if (enabled)
                performed?.Invoke(new CallbackContext(this));
        }

        /// <summary>The device's part: the pressed control is released.</summary>
        public void Release()
        {
            if (enabled)
                canceled?.Invoke(new CallbackContext(this));
        }

        public readonly struct CallbackContext
        {
            public CallbackContext(InputAction action) => this.action = action;
            public InputAction action { get; }
        }
    }
}
