/*
 * Serializes a page item's Id and State strings into the two-entry dictionary placed in
 * PageDataDto's Items array.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class PageItemDto : IFastSerializable
    {
        public string Id;
        public string State;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"Id",Id},
                {"State",State}
            };
        }
    }
}
