/*
 * Reads the card package infos from the "SlotoCardsInfo" entry, which must be an array of
 * dictionaries. Each element becomes a SlotoCardInfoDto at the same index, and an empty array
 * yields an empty result.
 */
using System.Collections.Generic;
using EventBus.Events;
using EventBus.Events.Data;

namespace BRITEVEX.SkuHandler.Contracts
{
    public class SlotoCardsPackagesInfoDto: IFastDeserializable
    {
        public SlotoCardInfoDto[] SlotoCardsInfo;

        public void Deserialize(IDictionary<string, object> data)
        {
            var rawInfo = (IDictionary<string, object>[])data[nameof(SlotoCardsInfo)];
            SlotoCardsInfo = new SlotoCardInfoDto[rawInfo.Length];
            
            for (var i = 0; i < rawInfo.Length; i++)
            {
                var dto = new SlotoCardInfoDto();
                dto.Deserialize(rawInfo[i]);
                SlotoCardsInfo[i] = dto;
            }
        }
    }
}
