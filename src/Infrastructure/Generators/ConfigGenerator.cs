/*
 * Editor code generator that writes AssetLabels.Generated.cs: a partial AssetLabels class with one
 * static readonly string per distinct ScriptableObject type found under paths containing "Comics".
 * The text is assembled line by line in a StringBuilder and handed to the generator context under
 * a fixed file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityCodeGen;
using UnityEditor;
using UnityEngine;

namespace Code.Infrastructure.Generators
{
    [Generator]
    public class ConfigGenerator : ICodeGenerator
    {
        public void Execute(GeneratorContext context)
        {
            // The "t:" filter matches every ScriptableObject asset; the path check below narrows
            // the set to the project's own folders.
            var guids = AssetDatabase.FindAssets("t:" + nameof(ScriptableObject));
            var assetPaths = new List<string>();
            foreach (var guid in guids)
            {
                var path = AssetDatabase.GUIDToAssetPath(guid);
                if (!path.Contains("Comics"))
                    continue;
                assetPaths.Add(path);
            }
            // The field name uses the friendly name, but the value is the plain type name. For a
            // generic Foo<Bar> the line reads public static readonly string FooBar = "Foo`1"; for
            // a non-generic type both sides are equal. Distinct drops repeated lines when several
            // assets share a type.
            var typeNames = assetPaths
                .Select(AssetDatabase.LoadAssetAtPath<ScriptableObject>)
                .Select(scriptableObject => $"        public static readonly string {scriptableObject.GetType().GetFriendlyName()} = \"{scriptableObject.GetType().Name}\";")
                .Distinct();
            var builder = new StringBuilder();
        
            builder.AppendLine("using UnityEngine.AddressableAssets;");
            builder.AppendLine();
        
            builder.AppendLine("namespace Code.Infrastructure.Configs");
            builder.AppendLine("{");
            builder.AppendLine("    partial class AssetLabels");
            builder.AppendLine("    {");
            // Each field line already carries its eight-space indent, so it lines up inside the
            // class braces.
            foreach (var typeName in typeNames)
                builder.AppendLine(typeName);
            builder.AppendLine("    }");
            builder.AppendLine("}");

            context.AddCode("AssetLabels.Generated.cs", builder.ToString());
        }
    }
}
