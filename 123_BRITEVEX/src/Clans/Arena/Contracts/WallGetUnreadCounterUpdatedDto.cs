/*
 * Reads a counter update for one wall: the wall id plus per-channel counts, parsed the same way as
 * WallGetUnreadCounterResponseDto.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class WallGetUnreadCounterUpdatedDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            WallId = (string)data["WallId"];
            // Each entry becomes a new ChannelToCountDto at the same index; an empty array gives
            // an empty list and a missing key throws.
            var arrayData = (IDictionary<string, object>[])data["ChannelsToCountList"];
            ChannelsToCountList = new ChannelToCountDto[arrayData.Length];
            for (int i = 0; i < arrayData.Length; ++i)
            {
                ChannelToCountDto item = new ChannelToCountDto();
                item.Deserialize(arrayData[i]);
                ChannelsToCountList[i] = item;
            }
        }

        public string WallId;
        public ChannelToCountDto[] ChannelsToCountList;
    }
}
