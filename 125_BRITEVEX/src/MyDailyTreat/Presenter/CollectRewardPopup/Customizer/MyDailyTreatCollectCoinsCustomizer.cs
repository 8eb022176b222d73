/*
 * Fills the collect popup for coin rewards: the sku data amount is formatted with
 * ToCommaSeparatedString and sent to the view as plain amount text, with no template around it.
 */
using Monosyne.Ext;
using SF.Common.Model;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer
{
    public class MyDailyTreatCollectCoinsCustomizer : IMyDailyTreatCollectCustomizer
    {
        public SkuId SkuId => SkuId.Coins;

        public void Customize(IMyDailyTreatCollectRewardCustomizable view, UserBonusSkuDataDto skuData)
        {
            var amountText = skuData.amount.ToCommaSeparatedString();

            view.SetAmount(amountText);
        }
    }
}
