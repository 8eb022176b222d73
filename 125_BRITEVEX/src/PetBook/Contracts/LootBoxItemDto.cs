/*
 * Describes one loot box item, read field by field from a payload dictionary. Each value is
 * unboxed with a direct cast, so Id must be boxed exactly as an int, not a long or double, and
 * each flag must be boxed as a bool.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.PetBook.Contracts
{
    public class LootBoxItemDto : IFastDeserializable
    {
        public int Id;
        public string CollectionSetName;
        public bool IsExtra;
        public bool IsNew;
        public bool IsDuplicate;
        public bool IsMissed;

        public void Deserialize(IDictionary<string, object> data)
        {
            Id = (int) data["Id"];
            CollectionSetName = (string) data["CollectionSetName"];
            IsExtra = (bool) data["IsExtra"];
            IsNew = (bool) data["IsNew"];
            IsDuplicate = (bool) data["IsDuplicate"];
            IsMissed = (bool) data["IsMissed"];
        }
    }
}
