using System;

namespace BRITEVEX.DynamicAssets.API
{
    /// <summary>
    /// Whether a customization counts as done, from the number of assets requested and the number loaded
    /// (the strategy IDynamicAssetsCustomizationCommand takes).
    /// </summary>
    public static class DynamicAssetsCustomizationStrategy
    {
        /// <summary>Done whatever was loaded: the view keeps its own art for what is missing.</summary>
        public static readonly Func<int, int, bool> Optional = (requested, loaded) => true;

        /// <summary>Done when at least one asset was loaded.</summary>
        public static readonly Func<int, int, bool> AtLeastOne = (requested, loaded) => loaded > 0;

        /// <summary>Done when every asset requested was loaded.</summary>
        public static readonly Func<int, int, bool> All = (requested, loaded) => loaded >= requested;

        /// <summary>Done when at least the number given was loaded.</summary>
        public static Func<int, int, bool> AtLeast(int count) => (requested, loaded) => loaded >= count;
    }
}
