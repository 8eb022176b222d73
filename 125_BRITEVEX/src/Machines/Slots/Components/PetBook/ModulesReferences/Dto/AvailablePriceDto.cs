/*
 * Reads the store's reply about whether a pet-store price or offer is available.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Slots.Components.PetBook.ModulesReferences.Dto
{
    public class AvailablePriceDto : IFastDeserializable
    {
        public bool ContainsAvailablePrice;
        public bool ContainsAvailableOfferByCurrency;

        public void Deserialize(IDictionary<string, object> data)
        {
            ContainsAvailablePrice = (bool)data["ContainsAvailablePrice"];
            // A missing offer key reads as false, while a missing ContainsAvailablePrice key makes
            // the indexer throw.
            ContainsAvailableOfferByCurrency = data.ContainsKey("ContainsAvailableOfferByCurrency") && (bool)data["ContainsAvailableOfferByCurrency"];
        }
    }
}
