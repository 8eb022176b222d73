/*
 * Fills the collect popup for LevelBoom rewards with a timer instead of an amount: the sku data
 * duration goes to MyDailyTreatTimeFormatter.TicksToTime with the view's TimerContainer and
 * TextResolver, and the result becomes the timer text.
 */
using SF.Common.Model;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.MyDailyTreat.Util;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer
{
    public class MyDailyTreatCollectLevelBoomCustomizer : IMyDailyTreatCollectCustomizer
    {
        public SkuId SkuId => SkuId.LevelBoom;

        public void Customize(IMyDailyTreatCollectRewardCustomizable view, UserBonusSkuDataDto skuData)
        {
            // LevelBoom returns timer value as duration.

            var timeText = MyDailyTreatTimeFormatter.TicksToTime(skuData.duration, view.TimerContainer, view.TextResolver);

            view.SetTimerText(timeText);
        }
    }
}
