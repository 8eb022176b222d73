/*
 * Minimal string-keyed pack map that also accepts a null key, which Dictionary forbids. The
 * null-key entry lives in a separate wrapper field, so a stored null pack can be told apart from
 * no entry: ContainsKey(null) becomes true once anything has been set, even null.
 */
using System.Collections.Generic;
using Monosyne.Ext;

namespace BRITEVEX.DynamicAssets.Model
{
    public class DynamicAssetsSupportNullKeyDictionary
    {
        private readonly Dictionary<string, DynamicAssetsPackModel> _dictionary = new Dictionary<string, DynamicAssetsPackModel>();
        private DynamicAssetsPackModelStorage _nullStorage;

        public bool ContainsKey(string key)
        {
            if (key == null)
            {
                return _nullStorage != null;
            }
            return _dictionary.ContainsKey(key);
        }

        public DynamicAssetsPackModel GetWithDefault(string key)
        {
            if (key == null) return _nullStorage?.Value;
            // A missing key returns null, the same as a key stored with a null pack.
            return _dictionary.GetWithDefault(key, null);
        }

        public DynamicAssetsPackModel this[string key]
        {
            set
            {
                if (key == null)
                {
                    _nullStorage = new DynamicAssetsPackModelStorage(value);
                }
                else
                {
                    _dictionary[key] = value;
                }

            }
        }

        private class DynamicAssetsPackModelStorage
        {
            public DynamicAssetsPackModel Value { get; }

            public DynamicAssetsPackModelStorage(DynamicAssetsPackModel value)
            {
                Value = value;
            }
        }
    }
}
