/*
 * Popup view for a reached chest: its title, description and chest image URL are set, and close
 * and reward clicks come back as events.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Chests.Progression.UI
{
    public interface IClanChestAchievedPopup : IPresenterView
    {
        event Action CloseClicked;
        event Action RewardClicked;

        void ClosePopup();

        void UpdateTitle(string text);

        void UpdateDescription(string text);

        void UpdateChestImageUrl(string url);
    }
}
