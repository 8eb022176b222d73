/*
 * Lets a generic timer presenter drive the promotion view: each formatted timer string handed to
 * SetTimer is forwarded unchanged to the view's level rush timer text.
 */
using BRITEVEX.Promotions.Contracts.View;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Adapter
{
    #region LevelRushIndicationTimerAdapter
    public class LevelRushIndicationTimerAdapter : ITimerView
    {
        private readonly ILevelRushRallyPromotionView _view;

        public LevelRushIndicationTimerAdapter(ILevelRushRallyPromotionView view)
        {
            _view = view;
        }

        public void SetTimer(string timerStr)
        {
            _view.SetLevelRushRallyTimer(timerStr);
        }
    }
    #endregion
}
