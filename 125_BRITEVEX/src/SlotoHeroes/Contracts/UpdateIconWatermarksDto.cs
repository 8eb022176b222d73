/*
 * Serializes a watermark name and a watermark key into a two-key dictionary with matching key
 * names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class UpdateIconWatermarksDto : IFastSerializable
    {
        public string WatermarkName;
        public string WatermarkKey;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>()
        {
            { "WatermarkName", WatermarkName },
            { "WatermarkKey", WatermarkKey }
        };
    }
}
