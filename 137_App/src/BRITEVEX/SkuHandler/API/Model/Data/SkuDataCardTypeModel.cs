/*
 * A card type and its rareness inside a card package's CardTypes; it is not itself an item's data.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataCardTypeModel
    {
        public SkuDataCardTypeModel(string type, int rareness)
        {
            Type = type;
            Rareness = rareness;
        }

        public string Type { get; }

        public int Rareness { get; }
    }
}
