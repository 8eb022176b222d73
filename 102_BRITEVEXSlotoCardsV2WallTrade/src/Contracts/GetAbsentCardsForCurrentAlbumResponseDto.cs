/*
 * Reads the album id and name from a string-keyed map. It then turns the NotFullSets entry, an
 * array of maps, into one AbsentCardsSetDto per element, in the same order.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Contracts {
    public class GetAbsentCardsForCurrentAlbumResponseDto : IFastDeserializable {
        public int AlbumId;
        public string AlbumName;
        public AbsentCardsSetDto[] NotFullSets;

        public void Deserialize(IDictionary<string, object> data) {
            AlbumId = (int) data[nameof(AlbumId)];
            AlbumName = (string) data[nameof(AlbumName)];
            // The cast only accepts an array of maps; an empty array gives an empty NotFullSets,
            // while null or any other type throws here.
            var notFullSetsValue = (IDictionary<string, object>[]) data[nameof(NotFullSets)];
            NotFullSets = new AbsentCardsSetDto[notFullSetsValue.Length];
            for (var i = 0; i < notFullSetsValue.Length; i++) {
                var wallTradeCardsSetDto = new AbsentCardsSetDto();
                wallTradeCardsSetDto.Deserialize(notFullSetsValue[i]);
                NotFullSets[i] = wallTradeCardsSetDto;
            }
        }
    }
}
