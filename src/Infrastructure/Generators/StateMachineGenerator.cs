/*
 * Editor code generator that writes StateMachineAwakeInitializer.Generated.cs. The output adds a
 * Reset method to the partial StateMachineAwakeInitializer class, and that method sets its
 * Serializer from the component's UltEventHook.
 */
using System.Collections.Generic;
using System.Text;
using UnityCodeGen;
using UnityEditor;
using UnityEngine;

namespace Code.Infrastructure.Generators
{
    [Generator]
    public class StateMachineGenerator : ICodeGenerator
    {
        public void Execute(GeneratorContext context)
        {
            var guids = AssetDatabase.FindAssets("t:StateMachine Comics/Architecture/StateMachine StateMachines");
            var assetPaths = new List<string>();
            foreach (var guid in guids)
            {
                var path = AssetDatabase.GUIDToAssetPath(guid);
                assetPaths.Add(path);
            }
            var builder = new StringBuilder();
            builder.AppendLine("using Alchemy.Serialization;");
            builder.AppendLine("using Alchemy.Inspector;");
            builder.AppendLine("using System;");
            builder.AppendLine();
            builder.AppendLine("namespace Code.Infrastructure.StateMachine");
            builder.AppendLine("{");
            builder.AppendLine("    partial class StateMachineAwakeInitializer");
            builder.AppendLine("    {");
            builder.AppendLine("        private void Reset()");
            builder.AppendLine("        {");
            // Unity calls Reset in the editor when the component is added or reset, so Serializer
            // is filled then. The emitted code takes the second call (index 1) of the hook's first
            // event and casts its target to AlchemySerializer. A target of another type leaves
            // Serializer null.
            builder.AppendLine(
                "            Serializer = GetComponent<UltEvents.UltEventHook>().firstEvent.Calls[1].Target as AlchemySerializer;");
            builder.AppendLine("        }");
            builder.AppendLine("    }");
            builder.AppendLine("}");

            context.AddCode("StateMachineAwakeInitializer.Generated.cs", builder.ToString());
        }
    }
}
