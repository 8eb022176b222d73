/*
 * Popup view for a won chest cycle, driven step by step by a presenter. The steps cover chest
 * upgrading and opening animations, clan points counting with sounds, the chest name and image,
 * the coin reward with or without bundles, and SKU items in its holders. It reports close and
 * open-chest clicks and animation milestones through events.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI
{
    public interface IChestCycleFinishWinPopup : IPresenterView
    {
        event Action CloseClicked;
        event Action OpenChestClicked;

        event Action NewChestShown;

        event Action PopupOpened;

        event Action StartShowItem;

        void ClosePopup();

        void StartChestUpgrading();

        void StartChestOpeningAnim();

        void ShowMultiChestClanPoints();

        void HideMultiChestClanPoints();

        void ShowReadyToOpenState();

        void ShowChestsNameText();

        void SetChestNameText(string name);

        void ShowCoinsAnim();

        void ShowCoinsWithBundlesAnim();

        void UpdateCoinsRewardText(double reward);

        void UpdateUserPoints(long points);

        void UpdateChestImage(string url);

        ChestSkuUnitView[] SkuHolders { get; }

        void ShowSkuItem();

        Action[] SoundUpgradingChest { get; }

        void SoundStartCountingClanPoints();

        void SoundEndCounting();
    }
}
