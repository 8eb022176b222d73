/*
 * Serializes a single collection name under the "Collection" key for event payloads.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class SlotoHeroesLootBoxGiftedDto : IFastSerializable
    {
        public string Collection;
        public IDictionary<string, object> Serialize() => new Dictionary<string, object>()
        {
            { "Collection", Collection }
        };
    }
}
