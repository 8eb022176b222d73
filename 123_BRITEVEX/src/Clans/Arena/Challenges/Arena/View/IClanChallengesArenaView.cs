/*
 * View contract for the clan challenges arena popup. The presenter fills in images by URL, the
 * header, description and icon texts, the timer and the progress, and switches the timer and
 * progress areas between active, completed and expired states. It also controls a central button
 * and an info button, shows reward tooltips, a mid reward SKU tooltip and the final reward. The
 * view reports back through click events and ProgressReady. Localized strings are read from the
 * view's text properties, and the view takes part in SKU handling through ISkuOwner.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;
using System;
using System.Threading.Tasks;
using Monosyne.Scene;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.View
{
    public interface IClanChallengesArenaView : IPresenterView, ISkuOwner
    {
        event Action CloseClicked;
        event Action BackClicked;
        event Action CentralButtonClicked;
        event Action InfoButtonClicked;
        event Action ProgressReady;

        ContainerNode MainContainer { get; }
        AbstractNode[] ProgressFadeIgnoreObject { get; }
        ContainerNode ExtraRewardHolder { get; }
        ChallengeSkuUnitView[] SkuHolders { get; }

        ContainerNode TimerTextsNode { get; }
        ContainerNode MidPrizeAmountTextsNode { get; }

        IPluralTextResolver TimerTextResolver { get; }
        
        string YourRewardTxtWereAddedText { get; }
        string YourRewardTxtYourRewardText { get; }
        string MidPrizeAmountPackTitleText { get; }
        string MidPrizeAmountPackCollectedText { get; }
        string MidPrizeAmountHrCollectedText { get; }
        string NameBtnCollectText { get; }

        void ClosePopup();
        void ClosePopupWithCloseAll();
        void ClosePopupWithCloseClan();
        void SetBackgroundUrl(string url);
        void SetClanLogoUrl(string url);
        void SetChallengeLogoUrl(string url);
        void SetFinalRewardLogoUrl(string url);
        void SetHeader(string text);
        void SetDescriptionOne(string text);
        void SetDescriptionTwo(string text);
        void SetDescriptionThree(string text);
        void SetChallengeIconTextOne(string text);
        void SetChallengeIconTextTwo(string text);
        void SetTimerText(string text);
        /// <summary>
        /// Timer and progress each have their own three state setters: active, completed and
        /// expired.
        /// </summary>
        void TimerStateActive();
        void TimerStateCompleted();
        void TimerStateExpired();
        void ProgressStateActive();
        void ProgressStateCompleted();
        void ProgressStateExpired();
        void HideCentralButton();
        /// <summary>
        /// The central button can be hidden or shown at once, or faded in or out.
        /// </summary>
        void FadeInCentralButton();
        void FadeOutCentralButton();
        void ShowCentralButton();
        void SetCentralButtonText(string buttonText);
        void UpdateProgressBar(float progress);
        void UpdateProgressText(string progressText);
        void ShowInfoRewardTooltip();
        void ShowExtraInfoRewardTooltip();
        void HideInfoRewardTooltip();
        void SetChallengeReward(string challengeRewardText);
        /// <summary>
        /// The only awaitable member of this view; it takes an image URL, a SKU model and a
        /// description.
        /// </summary>
        Task ShowMidRewardTooltip(string imageUrl, SkuModel model, string description);
        void DisabledInfoButton();
        void EnabledInfoButton();
        void HideInfoButton();
        void ShowInfoButton();
        /// <summary>
        /// The final reward has two display modes, animated and static.
        /// </summary>
        void ShowFinalRewardAnimated();
        void ShowFinalRewardStatic();
        void SetFinalReceivedCoinsAmount(string formattedCoinsValue);
        void ShowPersonalEffortText(string personalEffortText);
        void SetYourRewardText(string rewardText);
    }
}
