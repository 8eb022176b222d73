/*
 * Reads per-channel unread counts from an array of dictionaries, building one ChannelToCountDto
 * per entry in the same order.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class WallGetUnreadCounterResponseDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            // The value must be an IDictionary<string, object> array; an empty array yields an
            // empty list.
            var arrayData = (IDictionary<string, object>[])data["ChannelsToCountList"];
            ChannelsToCountList = new ChannelToCountDto[arrayData.Length];
            for (int i = 0; i < arrayData.Length; ++i)
            {
                ChannelToCountDto item = new ChannelToCountDto();
                item.Deserialize(arrayData[i]);
                ChannelsToCountList[i] = item;
            }
        }

        public ChannelToCountDto[] ChannelsToCountList;
    }
}
