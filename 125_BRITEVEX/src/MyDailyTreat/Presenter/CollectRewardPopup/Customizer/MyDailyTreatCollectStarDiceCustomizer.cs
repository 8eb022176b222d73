/*
 * Fills the collect popup for StarDice rewards with timer text, converting the sku data duration
 * through MyDailyTreatTimeFormatter.TicksToTime with the view's TimerContainer and TextResolver,
 * the same path used for LevelBoom and MegaBonanza.
 */
using SF.Common.Model;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.MyDailyTreat.Util;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer
{
    public class MyDailyTreatCollectStarDiceCustomizer : IMyDailyTreatCollectCustomizer
    {
        public SkuId SkuId => SkuId.StarDice;

        public void Customize(IMyDailyTreatCollectRewardCustomizable view, UserBonusSkuDataDto skuData)
        {
            var timeText = MyDailyTreatTimeFormatter.TicksToTime(skuData.duration, view.TimerContainer, view.TextResolver);

            view.SetTimerText(timeText);
        }
    }
}
