namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors
{
    using System;
    using System.Collections.Generic;
    using Monosyne;
    using global::ReelsEngine;
    using Info;
    using global::BRITEVEX.Machines.Slots.Info;

    /// <summary>
    /// Provide common functionality for all detectors calculations.
    /// </summary>
    public static class IconWatermarksDetectorUtils
    {
        /// <summary>
        /// Gets symbol complex index to simple index map from all available <see cref="ReelEngine"/>s.
        /// </summary>
        /// <param name="iconWatermarksReelEngineProxy">Obtains reel engine related information.</param>
        /// <returns>Complex to simple indexes maps.</returns>
        public static Dictionary<int, int>[] GetSymbolComplexIndexToSimpleIndexMap(IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy)
        {
            Dictionary<int, int>[] symbolComplexIndexToIndexMap = new Dictionary<int, int>[iconWatermarksReelEngineProxy.ReelEngineCount];

            for (int reelEngineId = 0; reelEngineId < iconWatermarksReelEngineProxy.ReelEngineCount; reelEngineId++)
            {
                Dictionary<int, int> valuePairs = new Dictionary<int, int>();
                SlotParams paytable = iconWatermarksReelEngineProxy.GetSlotParams(reelEngineId);

                // An engine with no paytable still gets an empty map, so every index lookup is
                // valid and ids pass through.
                if (paytable != null)
                {
                    foreach (Symbol symbol in paytable.Symbols)
                    {
                        // Add throws if the paytable has two symbols with the same complex index.
                        valuePairs.Add(symbol.ComplexIndex, symbol.Index);
                    }
                }

                symbolComplexIndexToIndexMap[reelEngineId] = valuePairs;
            }

            return symbolComplexIndexToIndexMap;
        }
    }
}
