// The clan assets' "skuImage" asset (BRITEVEX.Clans.Arena.Chests.Model.Config.SkuImagesDto, read by 123's
// ClanSkuImagesUrlProvider): a logo picture's URL for each SKU (its numeric id).
namespace BRITEVEX.Clans.Arena.Chests.Model.Config
{
    public class SkuImagesDto
    {
        public SkuItemDto[] skuItems = new SkuItemDto[0];

        public class SkuItemDto
        {
            public int skuId;
            public string logoUrl;
        }
    }
}
