/*
 * Reads the list of sku-to-image pairs from a dictionary, turning each raw entry into a
 * SkuToUrlDto in the same order.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanSkuImagesDto : IFastDeserializable
    {
        public SkuToUrlDto[] SkuImagesList;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The value under SkuImagesList must be an array of dictionaries. An empty array gives
            // an empty list.
            IDictionary<string, object>[] skuImagesRaw = (IDictionary<string, object>[]) data[nameof(SkuImagesList)];

            SkuImagesList = new SkuToUrlDto[skuImagesRaw.Length];
            for (int i = 0; i < skuImagesRaw.Length; i++)
            {
                var skuImage = new SkuToUrlDto();
                skuImage.Deserialize(skuImagesRaw[i]);
                SkuImagesList[i] = skuImage;
            }
        }
    }
}
