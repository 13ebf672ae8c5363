/*
 * Runs the code generators against a GeneratorContext and checks the text they write, along with
 * the friendly type-name helper.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Code.Infrastructure.Generators;
using UnityCodeGen;
using UnityEngine.AddressableAssets;
using Xunit;

namespace Tests
{
    public class GeneratorTests
    {
        [Fact]
        public void ConfigGeneratorListsTheScriptableObjectsUnderComics()
        {
            // The catalog is read from the test output folder. The generator must list its
            // ScriptableObjects as string constants, each exactly once, and leave out the
            // AudioMixer.
            Addressables.LoadContentCatalogAsync(Path.Combine(System.AppContext.BaseDirectory, "OutsideComics.json"));
            var context = new GeneratorContext();
            new ConfigGenerator().Execute(context);
            var code = context.Code["AssetLabels.Generated.cs"];
            Assert.Contains("namespace Code.Infrastructure.Configs", code);
            Assert.Contains("partial class AssetLabels", code);
            Assert.Single(Regex.Matches(code, "public static readonly string GameCamera = \"GameCamera\";"));
            Assert.Single(Regex.Matches(code, "string SceneInfo = "));
            Assert.DoesNotContain("AudioMixer ", code);
        }

        [Fact]
        public void StateMachineAndMixerGenerators()
        {
            var context = new GeneratorContext();
            new AudioMixerGenerator().Execute(context);
            // The mixer generator writes no code in this setup.
            Assert.Empty(context.Code);
            new StateMachineGenerator().Execute(context);
            Assert.Contains("partial class StateMachineAwakeInitializer", context.Code["StateMachineAwakeInitializer.Generated.cs"]);
        }

        [Fact]
        public void FriendlyNameDropsTheArityAndAppendsArguments()
        {
            Assert.Equal("Int32", typeof(int).GetFriendlyName());
            // The generic arity suffix is dropped and type arguments are appended in order, nested
            // ones included: Dictionary, String, List, Int32.
            Assert.Equal("DictionaryStringListInt32", typeof(Dictionary<string, List<int>>).GetFriendlyName());
        }
    }
}
