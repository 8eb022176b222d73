/*
 * View contract for the store bonus content: it raises model-received and buy events, shows or
 * hides a coin reward amount, and displays a countdown passed in as text.
 */
using System;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;

namespace BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces
{
    public interface ISlotoStoreStoreBonusContentView : IPresenterView
    {
        event Action<SlotoStoreStoreBonusModel> OnStoreBonusModelReceive;
        event Action OnBuyButtonClicked;

        void ShowStoreBonus(double coinRewardAmount);

        void HideStoreBonus();

        void UpdateCountDownTimer(string timeToEndText);

        string TimerTextHoursMinutes
        {
            get;
        }
        string TimerTextHours
        {
            get;
        }
        string TimerTextMinutes
        {
            get;
        }
    }
}
