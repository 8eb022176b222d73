/*
 * Reads a watermark confirmation GUID and a client spin GUID from an event payload; both keys must
 * be present with string values, or the indexer or cast throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class ConfirmWatermarkByGuidDto : IFastDeserializable
    {
        public string confirmWatermarkGuid;
        public string clientSpinGuid;

        public void Deserialize(IDictionary<string, object> data)
        {
            confirmWatermarkGuid = (string)data["confirmWatermarkGuid"];
            clientSpinGuid = (string)data["clientSpinGuid"];
        }
    }
}
