/*
 * Serializes a reward GUID and an array of icon watermark values into a two-key dictionary; the
 * array reference is stored as is, not copied.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class IconWatermarksValuesDto : IFastSerializable
    {
        public string WatermarksRewardGuid;
        public int[] IconWatermarksValues;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>()
        {
            { "WatermarksRewardGuid", WatermarksRewardGuid },
            { "IconWatermarksValues", IconWatermarksValues }
        };
    }
}
