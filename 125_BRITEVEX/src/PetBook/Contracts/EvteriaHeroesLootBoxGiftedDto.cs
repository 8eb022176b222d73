/*
 * Reads the Collection name from a payload dictionary; a value that is not a string makes the cast
 * throw.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.PetBook.Contracts
{
    public class EvteriaHeroesLootBoxGiftedDto : IFastDeserializable
    {
        public string Collection;

        public void Deserialize(IDictionary<string, object> data)
        {
            Collection = (string) data["Collection"];
        }
    }
}
