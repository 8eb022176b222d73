/*
 * Shows a reward's amount as comma-separated text, after switching the icon to the state named by
 * the SKU's numeric id.
 */
using SF.Common.Model;
using Monosyne.Ext;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.SKUsIcons.IconsCustomizer.Skus
{
    public class CasinoGuardSkuWithAmountCustomizer : ICasinoGuardSkuCustomizer
    {
        public bool TryCustomize(SkuId skuId, SkuDataModelBase skuData, ICasinoGuardSkuIcon icon)
        {
            SkuDataAmountModel amountModel;
            if (skuData.TryAs<SkuDataAmountModel>(out amountModel))
            {
                // Text is written only once the state exists. A missing state, or data that isn't
                // an amount, leaves the icon's text unchanged and returns false.
                if (icon.TrySetState(((int) skuId).ToString()))
                {
                    icon.SetText(amountModel.Amount.ToCommaSeparatedString());
                    return true;
                }
            }

            return false;
        }
    }
}
