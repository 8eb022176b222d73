/*
 * Shows a timed reward as a count of whole hours, inserted into a text template that the icon
 * itself supplies.
 */
using System;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using SF.Common.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.SKUsIcons.IconsCustomizer.Skus
{
    public class CasinoGuardSkuWithDurationCustomizer : ICasinoGuardSkuCustomizer
    {
        public bool TryCustomize(SkuId skuId, SkuDataModelBase skuData, ICasinoGuardSkuIcon icon)
        {
            SkuDataDurationModel durationModel;
            if (skuData.TryAs<SkuDataDurationModel>(out durationModel))
            {
                if (icon.TrySetState(((int) skuId).ToString()))
                {
                    // The seconds are floored to whole hours: 5400 s is 1.5 h and shows as 1,
                    // while 86400 s shows as 24. A view whose template is empty, like the coins
                    // view, ends up with empty text.
                    icon.SetText(string.Format(icon.SkuTextTemplate, Math.Floor(TimeSpan.FromSeconds(durationModel.DurationSec).TotalHours)));
                    return true;
                }
            }

            return false;
        }

    }
}
