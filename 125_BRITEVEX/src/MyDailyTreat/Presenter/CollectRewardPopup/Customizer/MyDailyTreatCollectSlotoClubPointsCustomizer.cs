/*
 * Fills the collect popup for club point rewards: the amount is formatted with
 * ToCommaSeparatedString, combined with the view's AmountSlotoClubPoints through
 * TextHelpers.GetFormattedText, and set as the amount text, as the dash point customizer does with
 * its own field.
 */
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common.Model;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer
{
    public class MyDailyTreatCollectSlotoClubPointsCustomizer : IMyDailyTreatCollectCustomizer
    {
        public SkuId SkuId => SkuId.SlotoClubPoints;

        public void Customize(IMyDailyTreatCollectRewardCustomizable view, UserBonusSkuDataDto skuData)
        {
            var amountText = skuData.amount.ToCommaSeparatedString();
            var formattedAmountText = TextHelpers.GetFormattedText(view.AmountSlotoClubPoints, amountText);

            view.SetAmount(formattedAmountText);
        }
    }
}
