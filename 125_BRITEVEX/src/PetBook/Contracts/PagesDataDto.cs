/*
 * Serializes all pages as one "PagesData" entry holding each PageDataDto's dictionary, so the
 * result nests pages and then items.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class PagesDataDto : IFastSerializable
    {
        public PageDataDto[] PagesData;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"PagesData",PagesData.Select(f=>f.Serialize()).ToArray()}
            };
        }
    }
}
