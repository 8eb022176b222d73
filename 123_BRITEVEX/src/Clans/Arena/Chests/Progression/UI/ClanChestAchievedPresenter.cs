/*
 * Fills the achieved-chest popup from a ChestReachedPreparationModel and relays its clicks. The
 * constructor subscribes to the view's events first, then pushes the title, description and chest
 * image URL. A close click closes the popup directly. A reward click is re-raised as
 * GoToRewardClicked with this presenter, so whoever listens decides where to go. Both handlers are
 * detached when the view is disposed.
 */
using System;
using BRITEVEX.Clans.Arena.Chests.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Chests.Progression.UI
{
    public class ClanChestAchievedPresenter : PresenterBase<IClanChestAchievedPopup>
    {
        public event Action<ClanChestAchievedPresenter> GoToRewardClicked = a => { };

        public ClanChestAchievedPresenter(PresenterParameters parameters, ChestReachedPreparationModel chestReachedModel) : base(parameters)
        {
            Subscribe();
            View.UpdateTitle(chestReachedModel.Title);
            View.UpdateDescription(chestReachedModel.Description);
            View.UpdateChestImageUrl(chestReachedModel.ImageUrl);
        }

        public void ClosePopup() => View.ClosePopup();

        private void RewardClickedHandler() => GoToRewardClicked(this);

        private void Subscribe()
        {
            View.CloseClicked += ClosePopup;
            View.RewardClicked += RewardClickedHandler;
        }

        private void UnSubscribe()
        {
            View.CloseClicked -= ClosePopup;
            View.RewardClicked -= RewardClickedHandler;
        }

        protected override void OnViewDispose()
        {
            UnSubscribe();
            base.OnViewDispose();
        }
    }
}
