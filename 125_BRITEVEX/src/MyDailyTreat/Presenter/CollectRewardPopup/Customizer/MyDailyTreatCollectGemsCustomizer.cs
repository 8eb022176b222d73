/*
 * Fills the collect popup for gem rewards by formatting the sku data amount with
 * ToCommaSeparatedString and setting it as the amount text; it matches the coin customizer except
 * for its SkuId.
 */
using Monosyne.Ext;
using SF.Common.Model;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer
{
    public class MyDailyTreatCollectGemsCustomizer : IMyDailyTreatCollectCustomizer
    {
        public SkuId SkuId => SkuId.Gems;

        public void Customize(IMyDailyTreatCollectRewardCustomizable view, UserBonusSkuDataDto skuData)
        {
            var amountText = skuData.amount.ToCommaSeparatedString();

            view.SetAmount(amountText);
        }
    }
}
