using System.Collections.Generic;
using System.Linq;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Configs
{
    public partial class ConfigLocator
    {
        /// <summary>Single configs by type name: ConfigReferences' AssetReference fields.</summary>
        private readonly Dictionary<string, AssetReference> _configAssetReferences;

        /// <summary>Multiple configs by type name: ConfigReferences' string fields, each a label.</summary>
        private readonly Dictionary<string, string> _manyConfigLabels;

        public ConfigLocator(ConfigReferences configReferences)
        {
            var fields = typeof(ConfigReferences).GetFields();
            _configAssetReferences = fields.Where(f => f.FieldType == typeof(AssetReference))
                .ToDictionary(f => f.Name, f => (AssetReference)f.GetValue(configReferences));
            _manyConfigLabels = fields.Where(f => f.FieldType == typeof(string))
                .ToDictionary(f => f.Name, f => (string)f.GetValue(configReferences));
        }
    }
}
