/*
 * Declares the win popup view on top of the content view, result, cancellation and disposal
 * contracts. It adds setters for coins text, clan name, podium rank and three image URLs. It also
 * has state switches for winners and others, a collect button event, and methods to close the
 * popup or disable that button.
 */
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne.Scene.V3;
using System;
namespace BRITEVEX.ClansTournaments.WinPopupShared.Popup.View
{
    public interface IClansTournamentsWinPopupView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        event Action CollectButtonClicked;

        /// <summary>
        /// Control node exposed as the container for a coins animation.
        /// </summary>
        ControlNode CoinsAnimationContainer { get; }

        void SetCoinsAmount(string coinsAmount);
        void SetClanName(string clanName);

        void ShowStateForWinners();

        void ShowStateForOthers();

        void ShowPodiumFromRank(int clanRank);

        void SetClanLogoImage(string url);
        void SetRewardCustomImage(string url);
        void SetRewardDefaultImage(string url);

        void ClosePopup();
        void DisableCollectButton();
    }
}
