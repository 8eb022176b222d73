/*
 * Popup view for a lost chest cycle: it shows the coin reward, a progress bar and progress text,
 * and reports close clicks.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI
{
    public interface IChestCycleFinishLosePopup : IPresenterView
    {
        event Action CloseClicked;

        void ClosePopup();

        void UpdateCoinsRewardText(double reward);

        void UpdateProgressBar(float progress);

        void UpdateProgressText(string text);
    }
}
