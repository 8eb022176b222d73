/*
 * Builds a loot box purchase result from a payload. AdditionalInfo is read from its nested
 * dictionary first. Then each dictionary in the Contents array becomes a LootBoxItemDto, kept in
 * the same order.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class LootBoxPurchasedDto : IFastDeserializable
    {
        public LootBoxItemDto[] Contents;
        public LootBoxAdditionalInfoDto AdditionalInfo;

        public void Deserialize(IDictionary<string, object> data)
        {
            AdditionalInfo = new LootBoxAdditionalInfoDto();
            AdditionalInfo.Deserialize((IDictionary<string, object>) data["AdditionalInfo"]);

            // Contents must be an actual array of dictionaries. Three entries give Contents of
            // length 3 at indexes 0 to 2, and an empty array gives an empty Contents.
            var items = (IDictionary<string, object>[]) data["Contents"];

            Contents = new LootBoxItemDto[items.Length];

            for (var i = 0; i < items.Length; i++)
            {
                var dto = new LootBoxItemDto();
                dto.Deserialize(items[i]);

                Contents[i] = dto;
            }
        }
    }
}
