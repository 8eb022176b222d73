namespace BRITEVEX.SkuHandler.API.Model.Data
{
    /// <summary>
    /// A card package's content, added to card items once the collectibles answer.
    /// </summary>
    public class SkuDataSlotoCardsInfoModel
    {
        public SkuDataSlotoCardsInfoModel(int count, int rareness, string packageId, SkuDataCardTypeModel[] cardTypes)
        {
            Count = count;
            Rareness = rareness;
            PackageId = packageId;
            CardTypes = cardTypes;
        }

        public int Count { get; }

        public int Rareness { get; }

        public string PackageId { get; }

        public SkuDataCardTypeModel[] CardTypes { get; }
    }
}
