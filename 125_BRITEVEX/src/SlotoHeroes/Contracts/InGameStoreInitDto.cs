/*
 * Serializes a store id and an assets tag into a two-key dictionary for event payloads; null
 * fields stay null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class InGameStoreInitDto : IFastSerializable
    {
        public string StoreId;
        public string AssetsTag;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>()
        {
            { "StoreId", StoreId },
            { "AssetsTag", AssetsTag }
        };
    }
}
