/*
 * Serializes one page as its name plus an array of each item's dictionary, in item order; Items
 * must be non-null, or Select throws.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class PageDataDto : IFastSerializable
    {
        public string PageName;
        public PageItemDto[] Items;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"PageName",PageName},
                {"Items",Items.Select(f=>f.Serialize()).ToArray()}
            };
        }
    }
}
