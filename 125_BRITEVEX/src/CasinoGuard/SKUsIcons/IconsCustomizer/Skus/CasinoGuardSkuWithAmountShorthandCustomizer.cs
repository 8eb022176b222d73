/*
 * Works like the comma-separated amount customizer but renders the amount in shorthand form; the
 * map assigns it to Coins only.
 */
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using SF.Common.Model;
using SF.Common.Utils;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.SKUsIcons.IconsCustomizer.Skus
{
    public class CasinoGuardSkuWithAmountShorthandCustomizer : ICasinoGuardSkuCustomizer
    {
        public bool TryCustomize(SkuId skuId, SkuDataModelBase skuData, ICasinoGuardSkuIcon icon)
        {
            SkuDataAmountModel amountModel;
            if (skuData.TryAs<SkuDataAmountModel>(out amountModel))
            {
                // A failed state switch returns false before the text is touched, which sends the
                // factories into their dispose-and-fallback or error path.
                if (icon.TrySetState(((int) skuId).ToString()))
                {
                    icon.SetText(amountModel.Amount.ToShorthandStringWithFractional(4, 2));
                    return true;
                }
            }

            return false;
        }
    }
}
