/*
 * Popup view for chests eligibility. It shows eligibility and timer texts, enables the reward
 * button, starts and stops the clan points counting sound, and reports close, reward and
 * counting-start events. Timer wording comes from its two timer texts and its plural resolver.
 */
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Chests.ClanEligibility.UI
{
    public interface IClanChestsEligibilityPopup : IPresenterView
    {
        event Action CloseClicked;
        event Action RewardClicked;
        event Action StartCountingAnimation;

        void UpdateEligibleText(string text);
        void UpdateTimerText(string text);
        void ClosePopup();
        void EnableRewardButton();

        void StartCountingClanPointsSound();
        void StopCountingClanPointsSound();

        string TimerTxtClaimRewardNowText { get; }
        string TimerTxtClaimRewardInText { get; }

        IPluralTextResolver TimerTextResolver { get; }
    }
}
