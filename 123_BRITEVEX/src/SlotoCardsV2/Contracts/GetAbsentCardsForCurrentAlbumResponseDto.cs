/*
 * Lists, for one album, the sets in NotFullSets along with the album's id and name. Serialization
 * nests each set's dictionary in an array, so a null array or entry throws.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class GetAbsentCardsForCurrentAlbumResponseDto : IFastSerializable
    {
        public int AlbumId;
        public string AlbumName;
        public AbsentCardsSetDto[] NotFullSets;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "AlbumId", AlbumId },
            { "AlbumName", AlbumName },
            {
                "NotFullSets",
                NotFullSets.Select(f => (IDictionary<string, object>)f.Serialize()).ToArray()
            },
        };
    }
}
