/*
 * Fills the collect popup for dash point rewards by formatting the amount with
 * ToCommaSeparatedString, then passing it with the view's AmountDashPoints value to
 * TextHelpers.GetFormattedText before setting it on the view.
 */
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common.Model;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer
{
    public class MyDailyTreatCollectDashPointsCustomizer : IMyDailyTreatCollectCustomizer
    {
        public SkuId SkuId => SkuId.DashPoints;

        public void Customize(IMyDailyTreatCollectRewardCustomizable view, UserBonusSkuDataDto skuData)
        {
            var amountText = skuData.amount.ToCommaSeparatedString();
            var formattedAmountText = TextHelpers.GetFormattedText(view.AmountDashPoints, amountText);

            view.SetAmount(formattedAmountText);
        }
    }
}
