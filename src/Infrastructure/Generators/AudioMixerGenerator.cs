/*
 * Editor code generator that scans the project for AudioMixer assets whose path contains "Comics"
 * and gathers the names of each mixer's groups matching "Master".
 */
using System;
using System.Collections.Generic;
using UnityCodeGen;
using UnityEditor;
using UnityEngine;
using UnityEngine.Audio;

namespace Code.Infrastructure.Generators
{
    [Generator]
    public class AudioMixerGenerator : ICodeGenerator
    {
        public void Execute(GeneratorContext context)
        {
            // The "t:" prefix makes AssetDatabase.FindAssets filter by type name, here AudioMixer.
            var guids = AssetDatabase.FindAssets("t:" + nameof(AudioMixer));
            var assetPaths = new List<string>();
            foreach (var guid in guids)
            {
                var path = AssetDatabase.GUIDToAssetPath(guid);
                if (!path.Contains("Comics"))
                    continue;
                var mixerAsset = AssetDatabase.LoadAssetAtPath<AudioMixer>(path); 
                var groups = mixerAsset.FindMatchingGroups("Master");
                foreach (var group in groups)
                {
                    // Group names are collected rather than paths, so two mixers with a same-named
                    // group add the same string twice.
                    assetPaths.Add(group.name);
                }
                
            }
        }
    }
}
