/*
 * Rebuilds the duplicates list from the payload's "Duplicates" entry and hands each element's
 * parsing to DuplicateInfoDto.Deserialize.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.InGameStore.Api.EventBus.PetStore
{
    public class DuplicatesInfoDto : IFastDeserializable
    {
        /// <summary>
        /// Starts empty, so reading this field before Deserialize gives no items rather than null.
        /// </summary>
        public List<DuplicateInfoDto> Duplicates = new List<DuplicateInfoDto>();

        public void Deserialize(IDictionary<string, object> data)
        {
            var duplicatesList = new List<DuplicateInfoDto>();

            // The cast needs exactly List<IDictionary<string, object>>; a List<Dictionary<string,
            // object>> or an array fails, because generic lists are invariant.
            var listData = (List<IDictionary<string, object>>)data["Duplicates"];
            foreach (var duplicatePageData in listData)
            {
                var duplicate = new DuplicateInfoDto();
                duplicate.Deserialize(duplicatePageData);
                duplicatesList.Add(duplicate);
            }

            // The field is replaced only after every element has parsed, so an exception partway
            // through leaves the earlier list in place.
            Duplicates = duplicatesList;
        }
    }
}
