/*
 * Reads two availability flags from an event payload dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.ModulesReferences.Dto
{
    public class AvailablePriceDto : IFastDeserializable
    {
        public bool ContainsAvailablePrice;
        public bool ContainsAvailableOfferByCurrency;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Required key. A missing key or a non-bool value throws.
            ContainsAvailablePrice = (bool) data["ContainsAvailablePrice"];
            // Optional key. When it is absent, the flag is false.
            ContainsAvailableOfferByCurrency = data.ContainsKey("ContainsAvailableOfferByCurrency") && (bool) data["ContainsAvailableOfferByCurrency"];
        }
    }
}
