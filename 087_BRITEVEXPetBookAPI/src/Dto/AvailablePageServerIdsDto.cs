/*
 * Packs two arrays of page server ids into a string-keyed dictionary under the fields' own names,
 * for the EventBus serialization interface. The arrays go in by reference, so later changes to
 * them show through the dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.API.Dto
{
    public class AvailablePageServerIdsDto : IFastSerializable
    {
        public string[] AvailablePageServerIds;
        public string[] PageServerIds;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                    {"AvailablePageServerIds", AvailablePageServerIds},
                    {"PageServerIds", PageServerIds}
            };
        }
    }
}
