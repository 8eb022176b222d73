/*
 * Converts a watermark name and key pair to and from an event dictionary. Deserialize needs both
 * keys to be present with string values, and Serialize writes them back under the same names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class UpdateSlotoStoriesIconWatermarksDto : IFastDeserializable, IFastSerializable
    {
        public string WatermarkName;
        public string WatermarkKey;

        public void Deserialize(IDictionary<string, object> data)
        {
            WatermarkName = (string)data["WatermarkName"];
            WatermarkKey = (string)data["WatermarkKey"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "WatermarkName", WatermarkName },
                { "WatermarkKey", WatermarkKey }
            };
        }
    }
}
