/*
 * Reward page view. It sets the current chest image, the coin prize and two header lines, and
 * exposes containers for the bottom chests and bundle images. It can reposition coins for bundles
 * and show the more-bundles and eligible fire animations, and close clicks come back as an event.
 */
using BRITEVEX.Presenters.Presenter;
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.UI
{
    public interface IClanRewardPageView : IPresenterView, IDisposable
    {
        event Action CloseClicked;

        void ClosePopup();

        void SetCurrentChestImage(string url);

        void CoinsPositionWithBundles();

        ControlNode BottomChestsContainer { get; }

        ContainerNode[] GetBundleImagesHolders();
       
        void ShowPlusMoreBundles();
        void ShowEligibleFireAnim();

        void SetCurrentCoinsPrize(double coins);
        void SetHeaderTextLineOne(string text);
        void SetHeaderTextLineTwo(string text);
    }
}
