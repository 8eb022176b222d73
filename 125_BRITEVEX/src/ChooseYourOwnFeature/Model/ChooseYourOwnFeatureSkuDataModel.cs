/*
 * SKU data holding a spins amount and multiplier text, both set once through the constructor and
 * exposed as public fields.
 */
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.ChooseYourOwnFeature.Model
{
    public class ChooseYourOwnFeatureSkuDataModel : SkuDataModelBase
    {
        public int SpinsAmount;
        public string Multiplier;

        public ChooseYourOwnFeatureSkuDataModel(int amount, string multipliers) : base(string.Empty)
        {
            SpinsAmount = amount;
            Multiplier = multipliers;
        }
    }
}
