/*
 * Reads the completed set names; the value must already be a string array, since the direct cast
 * converts nothing else.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class LootBoxAdditionalInfoDto : IFastDeserializable
    {
        public string[] CompletedSets;

        public void Deserialize(IDictionary<string, object> data)
        {
            CompletedSets = (string[]) data["CompletedSets"];
        }
    }
}
