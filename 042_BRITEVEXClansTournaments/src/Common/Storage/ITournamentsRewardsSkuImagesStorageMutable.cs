/*
 * Declares writes of SKU images: a flag for whether the images are already saved, and
 * SetSkuImages, which takes a Dictionary and returns a bool.
 */
using System.Collections.Generic;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface ITournamentsRewardsSkuImagesStorageMutable
    {
        bool IsSkuImagesAlreadySaved { get; }
        bool SetSkuImages(Dictionary<string, string> skuImages);
    }
}
