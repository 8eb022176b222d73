/*
 * Customizes an icon for a card reward by setting its rareness and a state built from the numeric
 * SKU id and the card type.
 */
using SF.Common.Model;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.SKUsIcons.IconsCustomizer.Skus
{
    public class CasinoGuardSkuCardsCustomizer : ICasinoGuardSkuCustomizer
    {
        private const string CardStateTemplate = "{0}_{1}";

        public bool TryCustomize(SkuId skuId, SkuDataModelBase skuData, ICasinoGuardSkuIcon icon)
        {
            if (skuId != SkuId.Cards)
            {
                return false;
            }

            CasinoGuardCardRewardModel cardRewardModel;

            // Reward data that isn't a CasinoGuardCardRewardModel makes the call return false.
            if (skuData.TryAs<CasinoGuardCardRewardModel>(out cardRewardModel))
            {
                // The text is cleared even if the later rareness or state step fails.
                icon.SetText(string.Empty);

                // Rareness is set first and short-circuits the state step. With numeric id 43 and
                // Type SIMPLE, the suffix is 43_SIMPLE, which the card view looks up as
                // SKU_43_SIMPLE.
                return icon.TrySetRareness(cardRewardModel.Rareness) &&
                       icon.TrySetState(string.Format(CardStateTemplate, (int)skuId, cardRewardModel.Type));
            }

            return false;
        }
    }
}
