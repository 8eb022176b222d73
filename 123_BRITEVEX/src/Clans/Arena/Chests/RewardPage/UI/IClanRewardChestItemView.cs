/*
 * View for one chest item on the reward page: chest and benefit images, current and threshold
 * points, and a progress bar that can be hidden.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.UI
{
    public interface IClanRewardChestItemView : IPresenterView, IDisposable
    {
        void SetChestImage(string url);

        void SetBenefitImage(string url);

        void SetCurrentPoints(long balance);

        void SetThresholdPoints(long points);

        void HideProgressBar();

        void  UpdateProgressBar(float progress);
    }
}
