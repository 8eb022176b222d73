/*
 * Drives the expiration countdown on a bonus inbox item and turns off its buttons when the bonus
 * expires. The view must implement both the timer and the buttons interfaces. An expired bonus
 * gets the expired state at once, and a bonus 14 or more days from expiry shows no timer. Any
 * other bonus starts a timer whose callback reads the remaining time again on each call.
 */
using System;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxInnerBonusExpirationTimerPresenter : IInboxInnerPresenter
    {
        private const int MaxDaysShowingTimer = 14;
        private const int MinDaysShowingTimerTextAsDays = 3;
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
        {
            var timerView = view as IInboxTimerView;
            var buttonView = view as IInboxButtonsView;
            var bonus = viewModel.Data as InboxBonusInnerModel;

            if (timerView == null || buttonView == null || bonus == null)
            {
                return;
            }

            // Expiry is checked before the 14-day limit, so an expired bonus always shows as
            // expired.
            if (bonus.IsExpired)
            {
                SetTimerExpired(timerView, buttonView);
                return;
            }
            if (bonus.TimeToExpiration >= TimeSpan.FromDays(MaxDaysShowingTimer))
            {
                return;
            }
            StartTimer(timerView, buttonView, bonus);
        }

        private void SetTimerExpired(IInboxTimerView timerView, IInboxButtonsView buttonsView)
        {
            timerView.TimerExpired();
            buttonsView.SetPlayButtonState(false);
            buttonsView.SetCollectButtonState(false);
        }

        private void StartTimer(IInboxTimerView timerView, IInboxButtonsView buttonsView, InboxBonusInnerModel bonusModel)
        {
            timerView.StartTimer(() =>
            {
                // The remaining time is read inside the callback and not captured once, so the
                // display follows the model as it counts down.
                var ttl = bonusModel.TimeToExpiration;
                if (ttl <= TimeSpan.Zero)
                {
                    SetTimerExpired(timerView, buttonsView);
                    return;
                }
                // From 3 days up the text shows whole days rounded up, so 3 days 2 hours shows 4.
                if (ttl >= TimeSpan.FromDays(MinDaysShowingTimerTextAsDays))
                {
                    timerView.SetTimerDaysText((int)Math.Ceiling(ttl.TotalDays));
                    return;
                }
                // Below 3 days the hours are not folded into days: 2 days 2 h 5 min 9 s gives
                // TotalHours 50.09, which truncates to 50 and shows "50:05:09".
                timerView.SetTimerText((int)ttl.TotalHours + ttl.ToString(@"\:mm\:ss"));
            });
        }
    }
}
